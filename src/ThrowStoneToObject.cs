/*
 * Spawns a random stone prefab at startPoint and flings it toward targetObj.
 */
using UnityEngine;

public class ThrowStoneToObject : MonoBehaviour {
	public Transform startPoint;
	public Transform targetObj;
	public GameObject[] stonesPrefab;
	public float forceMaginitude=5f;
	GameObject stone;
	
	public void ThrowStone()
	{
		stone = Instantiate(stonesPrefab[Random.Range(0,stonesPrefab.Length)]);
		stone.name="Stone";
		stone.transform.position=startPoint.position;
		// The direction is not normalized, so a target 2 units away with magnitude 5 gets an
		// impulse of 10.
		stone.GetComponent<Rigidbody>().AddForce((targetObj.position-startPoint.position)*forceMaginitude,ForceMode.Impulse);
	}
	
}
