/*
 * Enemy interaction that plays a vandalize sound, then a dialogue a second later, and after
 * Anim_time seconds shows the level win through the HUD cached at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

public class VandalizeReaction : EnemyInteraction
{
    HUD mHud;
    public AudioSource vandalizeReact;
    public static event BasicCallBack fearAnimation;
    GameObject Temp;
    public AudioSource dialogue;
    bool once;
    public float Anim_time = 8f;
    // Use this for initialization
    void Start()
    {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
    }

    public override void OnInteraction()
    {
        if (!once)
        {

                     
            vandalizeReact.Play();
            Invoke("DialogueCall", 1f);

            // The once flag limits the sound, dialogue, control lock, camera resize and angry
            // animation to the first interaction; later calls skip straight to scheduling the win.
            once = true;
            // Player controls are disabled only on level 2.
            if (Constant.CurrLevel == 2)
            {
                GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().DisablePlayerControls();
            }
            if (GameObject.FindGameObjectWithTag ("SecondaryCamera")) {
                GameObject.FindGameObjectWithTag ("SecondaryCamera").GetComponent<SecondaryCam> ().resize ();
            }
            if(gameObject.GetComponent<AngryAnimation>() != null)
            {
                gameObject.GetComponent<AngryAnimation>().enabled = true;
            }

        }
        Invoke("LevelComplete", Anim_time);

    }

    void DialogueCall()
    {
        dialogue.Play();
    }

    void LevelComplete(){
        
        mHud.ShowLevelWin();
    }

}
