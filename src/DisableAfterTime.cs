/*
 * While this object is enabled it hides the camera-follow object, the objective button and the HUD
 * items. After disableTime seconds it shows them again and deactivates itself.
 */
using UnityEngine;

public class DisableAfterTime : MonoBehaviour
{
    [SerializeField]
    float disableTime = 1;
    private void OnEnable()
    {
        FindObjectOfType<PlayerController>().myCameraFollowExample.gameObject.SetActive(false);

        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(false);
        FindObjectOfType<HUD>().HUDITems.SetActive(false);
        // Invoke finds DisableMySelf by its name, so renaming that method would stop the restore
        // from running.
        Invoke("DisableMySelf", disableTime);
    }

    void DisableMySelf()
    {
        FindObjectOfType<PlayerController>().myCameraFollowExample.gameObject.SetActive(true);
        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(true);
        FindObjectOfType<HUD>().HUDITems.SetActive(true);

        gameObject.SetActive(false);
    }
}
