/*
 * Deactivates this trigger when a Player-tagged collider enters it, and sets Time.timeScale back
 * to 1 when any collider leaves it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RadarTutorial : MonoBehaviour
{
    void Start()
    {
        
    }
    
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player")) {
            gameObject.SetActive(false);
		}
    }

	void OnTriggerExit(Collider other)
	{
		Time.timeScale = 1;
	}
}
