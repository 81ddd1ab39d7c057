/*
 * Pauses gameplay while this object is active: enabling it mutes every object tagged BGsound,
 * disables the DangerSound source, stops time and hides the HUD item. The home, retry and resume
 * handlers each leave the pause by their own route. OnDisable resets the time scale, so any
 * deactivation unpauses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;


public class PauseScreen : MonoBehaviour
{

    public GameObject hintModule;
    public GameObject hudItem;
    public GameObject waitBG;
    public GameObject joystick;
    public GameObject[] BGsound;

    private AudioSource[] allAudiosources;
    public float soundsOffTime;	

    void SoundsOff(){

    }

    void SoundOn(){
    	
    }


    void OnEnable()    {
        allAudiosources = GameObject.FindObjectsOfType<AudioSource>();
        Invoke ("SoundsOff", soundsOffTime);
        // Replaces any inspector-assigned array with the tagged objects found now; resume later
        // restores volume on exactly this set.
        BGsound = GameObject.FindGameObjectsWithTag("BGsound");
        for (int i = 0; i < BGsound.Length; i++)
        {
            BGsound[i].GetComponent<AudioSource>().volume = 0;
        }
        // Checked first so a scene without a DangerSound object is skipped instead of failing on
        // the component lookup.
        if (GameObject.FindGameObjectWithTag("DangerSound"))
            GameObject.FindGameObjectWithTag("DangerSound").GetComponent<AudioSource>().enabled = false;

        Time.timeScale = 0;
		hudItem.SetActive(false);
    }

    void OnDisable()
    {
        Time.timeScale = 1;
    }

    public void OnHomePressed()
    {
        // Invoke counts scaled time, so time must run again before the two-second delayed menu
        // load can fire.
        Time.timeScale = 1;
        Constant.LogDesignEvent("UserLeft:Level"+Constant.CurrLevel+":Instruction:"+FindObjectOfType<HUD>().hintmanager.instructionIndex);
        waitBG.SetActive(true);
        SoundOn();
        Invoke("LoadMenu", 2f);
    }

    void LoadMenu()
    {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

    public void OnRetryPressed()
    {
        SoundOn();

        Constant.ReplayLevel = LevelSpawner.currentLevel;
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
        gameObject.SetActive(false);
    }

    public void OnResumePressed()
    {

        if (GameObject.FindGameObjectWithTag(Constant.TAG.HINT) != null) {
            GameObject.FindGameObjectWithTag (Constant.TAG.HINT).GetComponent<HintManager> ().instructionBar.SetActive (true);
        }
        Time.timeScale = 1;
        // Volume goes back to 1 whatever it was before pausing.
        for (int i = 0; i < BGsound.Length; i++)
        {
            BGsound[i].GetComponent<AudioSource>().volume = 1f;
        }
        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(true);
        hintModule.SetActive(true);
        joystick.SetActive(true);
		hudItem.SetActive(true);
		SoundOn();
        gameObject.SetActive(false);
      
    }

}
