using UnityEngine;

/// <summary>
/// Scares the enemy when a weapon touches this trigger, then redirects it so the charm can be
/// picked up.
/// </summary>
public class DropSummonCharm : MonoBehaviour {

	public WayPoint Redirect_Pos;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Weapon") {
			// trigger the enemy scared animation while the weapon is present
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Scared);

            //redirect the enenmy to another place and collect the summoning charm
            Invoke("Redirect",2);

			//collect the summoning charm
			GameObject.FindGameObjectWithTag("SumCharm").transform.GetChild (0).gameObject.SetActive (true);
			// This object is disabled immediately, but the Invoke still runs because it is on an
			// active MonoBehaviour; SetActive(false) does not cancel pending Invokes.
			gameObject.SetActive (false);
		}
	}

	void Redirect() {
		// redirect the enemy to the specific location so that player(bok) can collect the summoning charm 
        GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<WayPointMovement>().RedirectPath(Redirect_Pos); 
		foreach (var weapon in GameObject.FindGameObjectsWithTag("Weapon")) {
			// deactivate the weapon
			weapon.SetActive (false);
		}
		// Free the available summoning charm
		if (GameObject.FindGameObjectWithTag("SumCharm").transform.GetChild(0).gameObject.activeSelf) {
			// Turning off gravity and making the collider a trigger keeps the charm floating so it
			// can be collected by touch.
			GameObject.FindGameObjectWithTag("SumCharm").transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<Rigidbody>().useGravity = false;
			GameObject.FindGameObjectWithTag("SumCharm").transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<BoxCollider>().isTrigger = true;
		}

	}
}
