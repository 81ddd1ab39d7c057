/*
 * Buys episode 2 and, when GameManager.onLevelUnlocked fires, logs the event, sets the current
 * episode to 2, shows the waiting background and loads gameplay. The handler is subscribed only
 * while this object is enabled, so a callback arriving while it is disabled starts nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
using System.Xml.Schema;

public class UnlockLevels : MonoBehaviour
{

    public GameObject waitingBG;

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {
        GameManager.onLevelUnlocked += InAppSuccess;
    }
    void OnDisable()
    {
        GameManager.onLevelUnlocked -= InAppSuccess;
    }
    void Update()
    {

    }



    public void InAppLevels()
    {
        GameManager.BuyEpisode2();
    }

    public void InAppCall()
    {
        gameObject.SetActive(false);
    }

    void InAppSuccess()
    {
        Constant.LogDesignEvent("MainMenu:Episode2");
        Constant.CurrEP = 2;
        waitingBG.SetActive(true);
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
    }
}
