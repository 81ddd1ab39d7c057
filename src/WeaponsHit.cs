/*
 * On enable, points every listed weapon at the enemy and sends it toward the Charm.
 */
using UnityEngine;

public class WeaponsHit : MonoBehaviour {

    public GameObject[] weapons;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnEnable()
    {
        // An empty weapons array does nothing; the tag lookups run again for each weapon.
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].transform.LookAt(GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).transform.position);
            // Each weapon needs a NavMeshAgent, whose navigation target is the Charm's position.
            weapons[i].GetComponent<NavMeshAgent>().SetDestination(GameObject.FindGameObjectWithTag("Charm").transform.position);
        }
    }
}
