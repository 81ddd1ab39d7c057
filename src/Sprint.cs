/*
 * Runs a hold-to-sprint button backed by an energy bar. onDown speeds up the shared controller and
 * flags it as sprinting while energy remains, and onUp restores walking. FixedUpdate drains the
 * bar during a sprint and refills it otherwise. PlayerSprint is a separate timed toggle whose
 * state pauses bar updates.
 */
using System.Collections;
using System.Collections.Generic;
using JoyStickNew;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Sprint : MonoBehaviour
{
    public bool onSprint;

    public float waitTime = 5f;

    public float runningSpeed = 10f;
    public float walkingSpeed = 3f;
    public Controller3DExample controller;

    public AlertComponent alert = null;

    public Image eneryFiller;

    private SoundManager soundObject;

    public Animator cameraController;

    public bool isSprintTutorial;

    // Start is called before the first frame update
    void Start()
    {
        controller.isSprint = false;
        soundObject = FindObjectOfType<SoundManager>();

    }

    private void FixedUpdate()
    {
        // A new coroutine starts on every physics step, so many wait in parallel and each later
        // applies one change.
        StartCoroutine(FillBar());
    }

    public void PlayerSprint()
    {
        if (!onSprint)
        {
            controller.movementSpeed = runningSpeed;
            onSprint = true;
            // Calls itself after waitTime seconds, which takes the else branch and restores
            // walking speed.
            Invoke("PlayerSprint", waitTime);
        }
        else
        {
            controller.movementSpeed = walkingSpeed;
            onSprint = false;
        }
    }

    public void onDown()
    {
        Time.timeScale = 1;

        if (!isSprintTutorial)
        {
            // A sprint only starts with energy left; a press on an empty bar does nothing.
            if (eneryFiller.GetComponent<Image>().fillAmount > 0)
            {
                cameraController.SetBool("Sprint", true);
                FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.RUNNING);
                GetComponent<AudioSource>().enabled = true;

                controller.isSprint = true;
                // These fixed speeds are separate from runningSpeed and walkingSpeed, which only
                // PlayerSprint uses.
                controller.movementSpeed = 9;
            }
        }
        else
        {

            // In tutorial mode the press only re-activates the first child object.
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    private void DisableTutorial() {
        

        
    }

    public void onUp()
    {
        if (!isSprintTutorial)
        {
            cameraController.SetBool("Sprint", false);
            soundObject.StopSound(SoundManager.SoundEfect.RUNNING);
            GetComponent<AudioSource>().enabled = false;

            controller.isSprint = false;
            controller.movementSpeed = 3;
        }
        else {
          
        }


    }

    IEnumerator FillBar()
    {
        if (!onSprint)
        {
            yield return new WaitForSeconds(0.2f);

            if (!controller.isSprint)
            {
                // Example: 200 refill steps of 0.005 fill an empty bar, and 143 drain steps of
                // 0.007 empty a full one.
                eneryFiller.GetComponent<Image>().fillAmount += 0.005f;
            }
            else
            {
                eneryFiller.GetComponent<Image>().fillAmount -= 0.007f;
            }

            // fillAmount is clamped to 0..1, so draining lands on exactly 0 and clears the sprint
            // flag.
            if (eneryFiller.GetComponent<Image>().fillAmount == 0)
            {
                controller.isSprint = false;
            }
        }
    }
}
