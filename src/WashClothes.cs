/*
 * Runs a timed washing sequence when the player camera enters the trigger. The dirty cloth is
 * shown and the door opened, the cloth is hidden after 0.5 s, the machine animates 1 s later, the
 * door closes after 2 s more, and 0.8 s after that the clean cloth and place object appear.
 */
using UnityEngine;

public class WashClothes : MonoBehaviour
{

    public GameObject door;
    public GameObject DirtyCloth;
    public GameObject CleanCloth;
    public GameObject Machine;
    public GameObject place;

	void OnTriggerEnter (Collider Other)
    {

        if (Other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
			DirtyCloth.SetActive(true);
            door.GetComponent<Animator> ().enabled = true;
			DirtyCloth.GetComponent<Animator>().enabled = true;
			Invoke ("put", .5f);
		}
    }

	void put()
    {
		DirtyCloth.SetActive(false);
		door.GetComponent<Animator>().SetInteger("Anim", 1);
		Invoke("wash", 1f);
	}

	void wash()
    {
		Machine.GetComponent<Animator> ().enabled = true;
		Invoke("done", 2);
	}

	void done()
    {
		door.GetComponent<Animator>().SetInteger("Anim", 0);
		Invoke("Finish",.8f);
	}

	void Finish()
    {
		CleanCloth.SetActive(true);
		CleanCloth.GetComponent<Animator>().enabled = true;
		place.SetActive(true);
		door.GetComponent<Animator>().enabled = false;
		DirtyCloth.SetActive(false);
	}
}
