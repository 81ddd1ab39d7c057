/*
 * Marks a hiding spot. A Player entering the trigger shows the hide button and passes this spot's
 * position to the Manager's GameManagerScript, and leaving hides the button. Above level 6 the
 * button starts hidden.
 */
using UnityEngine;

public class PlayerCheck : MonoBehaviour {

	private bool hideCheck;

	public GameObject hideBtn;
	public Transform hidePos;
	public GameObject TutorialPanel;

	private bool checker = false;

	// Use this for initialization
	void Start () {       
		if(Constant.CurrLevel > 6) {
			hideBtn.SetActive(false);
			hideCheck = false;
		}
	}

	// Update is called once per frame
	void Update () {
        
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == Constant.TAG.PLAYER) {
			// On level 6 the button stays hidden until the hide-tutorial preference becomes
			// nonzero.
			if(PreferenceManager.getHideTutorialPlayed() != 0 || Constant.CurrLevel != 6) {
				hideBtn.SetActive(true);
			}
			GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManagerScript>().GetPosition(hidePos.position);
			Debug.Log ("Hiding position is " + hidePos.position);
		}
	}

	void HideTutorialExit() 
	{
		HideTutorialPanel();
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == Constant.TAG.PLAYER) {
			hideBtn.SetActive(false);
		}
	}

	#region Hide Tutorial

	void ShowTutorialPanel()
	{
		// A timeScale of zero pauses time-scaled gameplay while the panel is open, and
		// HideTutorialPanel restores it.
		Time.timeScale = 0;
		this.TutorialPanel.SetActive( true );
	}

	public void HideTutorialPanel()
	{
		Time.timeScale = 1;
		this.TutorialPanel.SetActive( false );
	}
	#endregion
}
