/*
 * Adds a tractor scene to waypoint movement. Start hides the player controls and three HUD parts
 * and starts the tractor sound after a second, and each enable plays the son's line. PerformAction
 * shows the dad and pans the camera focus to him and back. At six seconds it restores the same
 * controls and HUD parts, shows the level parts and turns the cinematic off.
 */
using UnityEngine;

public class TractorWayPointMovement : GenericWayPointMovement
{

    public AudioSource SonDialogue;
    public GameObject camFocusPoint, myDad, myDadFocusPoint, cameraResetPoint;
    public GameObject Cinematic, LevelParts;
    public AudioSource tractorSound;
    public override void OnEnable()
    {
        base.OnEnable();
        Invoke("sonDialoguePlay",1.5f);
    }

    void sonDialoguePlay()
    {
        SonDialogue.Play();
    }
   
    void Start()
    {
        Invoke("TractorSoundPlay", 1f);
        FindObjectOfType<PlayerController>().myCNControl.SetActive(false);
        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(false);
        FindObjectOfType<HUD>().HUDITems.SetActive(false);
        FindObjectOfType<HUD>().Hintbar.SetActive(false);
    }

    public override void PerformAction()
    {
        base.PerformAction();
        myDad.SetActive(true);
        iTween.MoveTo(camFocusPoint, myDadFocusPoint.transform.position, 1f);
        // The reset pan starts at five seconds and lasts three, so it is still running when
        // CinematicOff fires at six.
        Invoke("ResetPoint", 5f);
        Invoke("CinematicOff", 6f);


    }
    void ResetPoint()
    {
        iTween.MoveTo(camFocusPoint, cameraResetPoint.transform.position, 3f);
    }
    void CinematicOff()
    {
        FindObjectOfType<PlayerController>().myCNControl.SetActive(true);
        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(true);
        FindObjectOfType<HUD>().Hintbar.SetActive(true);
        FindObjectOfType<HUD>().HUDITems.SetActive(true);
        LevelParts.SetActive(true);
        Cinematic.SetActive(false);
    }

    void TractorSoundPlay()
    {
        if (tractorSound)
            tractorSound.Play();
    }

}
