/*
 * Destroys its own GameObject selfDestroyTime seconds after Start runs.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {

    /// <summary>
    /// Delay in seconds, set in the Inspector.
    /// </summary>
    [SerializeField]
    float selfDestroyTime;

	// Use this for initialization
	void Start () {
        Invoke("destriyMySelf", selfDestroyTime);
	}

    void destriyMySelf(){
        Destroy(gameObject);
    }
}
