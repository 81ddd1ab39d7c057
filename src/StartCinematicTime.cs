/*
 * Runs a cutscene on scene start. It deactivates the active objects tagged Enemy and hides HUD
 * items. It enables mom after 0.5 seconds. After time seconds it enables the scary child, the hint
 * and pause controls, and destroys itself.
 */
using UnityEngine;

public class StartCinematicTime : MonoBehaviour
{
    GameObject[] enenmies;
    public GameObject mom;
    public float time=5f;
    // Start is called before the first frame update
    void Start()
    {
        enenmies = GameObject.FindGameObjectsWithTag ("Enemy");
        foreach(GameObject obj in enenmies)
        {
            obj.SetActive(false);
        }
        FindObjectOfType<HUD>().HUDITems.SetActive(false);
        FindObjectOfType<HUD>().ShowObjectivebtn.SetActive(false);
        Invoke("EnableMom", 0.5f);
        Invoke("CloseCin", time);

    }

    void EnableMom()
    {
        mom.SetActive(true);
    }

    void CloseCin()
    {
        FindObjectOfType<LevelSpawner>().EnableScaryChild();
        FindObjectOfType<HUD>().EnableHint();
        FindObjectOfType<HUD>().EnablePauseBtn();
        Destroy(gameObject);
    }
}
