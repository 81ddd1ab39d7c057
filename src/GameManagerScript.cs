/*
 * Handles the player's hiding. A hide button toggles the shared static AlertComponent.hidePlayer
 * flag, stops or restores player movement and the joystick, and tells the neighbor's
 * AlertComponent to stop or resume searching. GetPosition supplies the hiding spot for the camera.
 * HidePlayer clears ActionCompleted, and Update then eases the camera toward that spot or back to
 * the saved position until it is within 0.3 units. The class also keeps a key inventory, sends
 * Escape to the HUD pause, and tracks a current and previous GameState through ChangeState.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour
{
    public GameObject door;
    public GameObject player;
    public GameObject neighbor;
    public GameObject camObject;
    public GameObject HUD;
    public GameObject insideComponent;
   
    private bool open;
    private bool timeControl;

    public GameObject[] hidePoints;

    float timer = 7.0f;
    int rand;
    /// <summary>
    /// True when no camera move is running. HidePlayer ignores new toggles while this is false.
    /// </summary>
    public bool ActionCompleted = true;

    public enum GameState { HIDE, UNHIDE };

    private GameState previousGameState;
    private GameState currentGameState;

    private Vector3 previousPosition;
    private bool clicked = false;

    private bool hideState = false;
    private Vector3 movingPosition;
  
    public Sprite hide, unHide;

    public Image hideBtn;
    public GameObject joyStick;

    private  bool tutorialBasedHide = false;
    public GameObject hideMode;
  
    public AudioSource bgSound;
    public SoundManager soundMgr;

    public Animator bobbing;
    public GameObject HintMod;
    /// <summary>
    /// Only whether a key id is present counts, since hasKey checks ContainsKey and never reads the
    /// stored bool.
    /// </summary>
    public Dictionary<int, bool> DoorKeys = new Dictionary<int, bool>();
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("MainCamera"))
        {
            // Uses the camera's parent, so moving camObject carries the camera with it.
            camObject = GameObject.FindGameObjectWithTag("MainCamera").transform.parent.gameObject;
        }
        soundMgr = FindObjectOfType<SoundManager>();
        AlertComponent.hidePlayer = false;
        // Key 0 is present from the start, so hasKey(0) returns true in every level.
        DoorKeys.Add(0, true); // adding front door key to the inventory by default
    }

    public bool hasKey(int keyId)
    {
        return DoorKeys.ContainsKey(keyId);
    }

    public void AddKeyToInventory(int keyId)
    {
        // Preventing duplicate keys from getting added into DoorKeys dict
        if (DoorKeys.ContainsKey(keyId) == false)
        {
            // The ContainsKey check matters because Dictionary.Add throws on a key that already
            // exists.
            DoorKeys.Add(keyId, true);
        }
    }

    

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (HUD != null && HUD.GetComponent<HUD>() != null)
            {
                HUD.GetComponent<HUD>().OnPausePressed();
            }
        }


        if (camObject == null)
        {
            // This fallback stores the camera object itself, not its parent as Start does.
            camObject = GameObject.FindGameObjectWithTag("MainCamera");
        }

        if (!ActionCompleted)
        {
            if (AlertComponent.hidePlayer == true)
            {
                // Lerp closes a fraction of the remaining gap each frame (about 3.3% at 60 fps,
                // since 2 * 1/60 ≈ 0.033), so it never lands exactly. The 0.3 threshold lets the
                // move snap and finish.
                if (Vector3.Distance(camObject.transform.position, movingPosition) > 0.3)
                {
                    camObject.transform.position = Vector3.Lerp(camObject.transform.position, movingPosition, 2 * Time.deltaTime);
                }
                else
                {
                    camObject.transform.position = movingPosition;

                    ActionCompleted = true;
                }
            }

            // The return trip needs clicked, which HidePlayer and ChangeState(HIDE) set.
            if (AlertComponent.hidePlayer == false && clicked == true)
            {
                if (Vector3.Distance(camObject.transform.position, previousPosition) > 0.3)
                {
                    // Half the hiding speed, about 1.7% of the gap per frame at 60 fps.
                    camObject.transform.position = Vector3.Lerp(camObject.transform.position, previousPosition, 1 * Time.deltaTime);
                }
                else
                {
                    ActionCompleted = true;
                    // On arrival the camera goes to a fixed local offset of (0, 2, 0), not to
                    // previousPosition.
                    camObject.transform.localPosition = new Vector3(0, 2, 0);
                    joyStick.SetActive(true);
                    camObject.GetComponent<Collider>().enabled = true;
                    clicked = false;
                    // Gives back the speed that HidePlayer set to zero.
                    player.GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 2.0f;
                }
            }
            
        }
    }

    void CinematicEnd()
    {
        HUD.SetActive(true);
        joyStick.SetActive(true);
        HintMod.SetActive(true);
    }
    /// <summary>
    /// Must be called before hiding. Otherwise the camera heads to whatever movingPosition last
    /// held, which is Vector3.zero if it was never set.
    /// </summary>
    public void GetPosition(Vector3 position)
    {
        movingPosition = position;
    }

    public void OpenDoor()
    {
    }

    public void HidePlayer()
    {
        // The joystick is hidden even when the call returns early because a move is still running.
        joyStick.SetActive(false);
        if (!ActionCompleted)
            return;

        if (AlertComponent.hidePlayer == false)
        {
            soundMgr.PlaySound(SoundManager.SoundEfect.HIDE);
            HUD.GetComponent<AudioSource>().enabled = true;
            // Saved so Update can ease the camera back here when unhiding.
            previousPosition = camObject.transform.position;
            HUD.GetComponent<AudioSource>().enabled = true;
            player.GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 0.0f;
            camObject.GetComponent<BoxCollider>().enabled = false;

            ActionCompleted = false;
            clicked = true;

            AlertComponent.hidePlayer = true;
            hideBtn.sprite = unHide;
            joyStick.SetActive(false);
            neighbor.GetComponent<AlertComponent>().StopLookingForTarget();

            // The hide tutorial panel is closed only on level 6, and only while the stored
            // tutorial value is 0.
            if (PreferenceManager.getHideTutorialPlayed() == 0 && Constant.CurrLevel == 6) {
                HUD.GetComponent<HUD>().DisableHideTutorialPanel();
            }
            Debug.Log("Player Has been in hide state");

        }
        else
        {
            HUD.GetComponent<AudioSource>().enabled = false;
            HUD.GetComponent<AudioSource>().enabled = false;
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().joyStick.SetActive(true);
            // A hideTutorialValue of 1 sends the unhide through the tutorial path, which also ends
            // the level.
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().hideTutorialValue == 1)
            {
                tutorialBasedHide = true;
                HUD.GetComponent<HUD>().DisableUnHideTutorialPanel();
                UnHideTutorial();
            }
            else
            {
                // With hidePlayer false and clicked still true from hiding, this starts Update's
                // return trip.
                ActionCompleted = false;
                hideBtn.sprite = hide;
                AlertComponent.hidePlayer = false;
                neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
                Debug.Log("Alert Component Value is " + AlertComponent.hidePlayer);
            }
            
        }



    }

    /// <summary>
    /// Does the normal unhide, resets the player's tutorial value, logs a design event, then calls
    /// FinishLevel after 2 seconds. Invoke finds FinishLevel by its string name, so renaming
    /// FinishLevel breaks the call.
    /// </summary>
    void UnHideTutorial()
    {
        ActionCompleted = false;
        hideBtn.sprite = hide;
        AlertComponent.hidePlayer = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().hideTutorialValue = 0;
        neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
        Debug.Log("Alert Component Value is " + AlertComponent.hidePlayer);

        Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":UnHideTutorial:End");
        Invoke("FinishLevel", 2.0f);
    }

    private void FinishLevel(){
        PreferenceManager.setHideTutorialPlayed(0);
        GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().ShowLevelWin();
    }
    public GameState GetCurrentGameState()
    {
        return this.currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return this.previousGameState;
    }

    public void SetPreviousGameState(GameState state)
    {
        this.previousGameState = state;
    }

    /// <summary>
    /// The old current state always becomes the previous one, even when the state does not change.
    /// </summary>
    private void SetGameState(GameState state)
    {
        this.previousGameState = this.currentGameState;
        this.currentGameState = state;
    }

    /// <summary>
    /// Applies the hide or unhide effects at once. It neither moves the camera nor touches
    /// ActionCompleted or player speed.
    /// </summary>
    public void ChangeState(GameState state)
    {
        Debug.Log("ChangeState:: " + state);
        SetGameState(state);

        switch (this.currentGameState)
        {
            case GameState.HIDE:
                AlertComponent.hidePlayer = true;
                hideBtn.sprite = unHide;
                clicked = true;
                joyStick.SetActive(false);
                neighbor.GetComponent<AlertComponent>().StopLookingForTarget();
                break;
            case GameState.UNHIDE:
                hideBtn.sprite = hide;
                AlertComponent.hidePlayer = false;

                clicked = false;
                joyStick.SetActive(true);
                neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
                break;
        }
    }

    void UNHIDE()
    {
        // Clearing clicked keeps Update from starting the camera return trip.
        clicked = false;
    }
}
