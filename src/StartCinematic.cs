/*
 * Runs a timed cutscene when the player enters this trigger. It hides HUD controls and shows the
 * cinematic. It enables a camera after 0.9 seconds and swaps the mesh material at 4 seconds. It
 * then waits cinematicStartTime more seconds, hides itself and the cinematic, optionally moves the
 * player and shows the level win.
 */
using UnityEngine;


public class StartCinematic : MonoBehaviour
{
    
    public AudioSource donkeySound;
    public GameObject cinematic;
    public GameObject cam;
    public GameObject disableObj;
	public Transform playerChangedPos;
	public SkinnedMeshRenderer donkeyMesh;
	private HUD mhud;
	public Material zonkeyMaterial;
	public float cinematicStartTime = 4f;
	public bool shouldLevelComplete = true;

	/// <summary>
	/// Static, so it is shared by every instance; each Start resets it, limiting the sound to one
	/// play per reset.
	/// </summary>
	static bool isPlayed = false;

	// Start is called before the first frame update
	void Start()
    {
		isPlayed = false;
        cam.SetActive(false);
		mhud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER)
        {
            cinematic.SetActive(true);
			mhud.ShowObjectivebtn.SetActive(false);
			mhud.HUDITems.SetActive(false);
			Invoke("CamEnable", 0.9f );
			Invoke("ChangeTexture", 4f);
		}
    }


    void ChangeTexture()
	{
		if (donkeyMesh != null)
		{
			if (!isPlayed)
			{
				donkeySound.Play();
				isPlayed = true;
			}
			donkeyMesh.material = zonkeyMaterial;
		}


	}
    void CamEnable()
	{
		cam.SetActive(true);
		if (disableObj)
		{
			disableObj.SetActive(false);
		}

		// Counted from the camera switch, so Show runs 0.9 + 4 = 4.9 seconds after the trigger by
		// default.
		Invoke("Show", cinematicStartTime);
	}

    void Show()
	{
		gameObject.SetActive(false);
		cinematic.SetActive(false);
		if(playerChangedPos)
        {
			GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.position = playerChangedPos.position;
		}

		if (shouldLevelComplete)
        {
			mhud.ShowLevelWin();
		}
	}
}
