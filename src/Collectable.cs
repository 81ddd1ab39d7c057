using UnityEngine;

public class Collectable : MonoBehaviour
{

	public int ObjectID;

	private bool isFinaleObject;

	protected GameManagerScript gameManager;


	// Use this for initialization
	void Start ()
	{
		// Needs a GameManagerScript on the manager-tagged object before any collection.
		gameManager = GameObject.FindGameObjectWithTag (Constant.TAG.MANAGER).GetComponent<GameManagerScript> ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Virtual so subclasses can replace the inventory add.
	/// </summary>
	public virtual void onCollection ()
	{
		gameManager.AddKeyToInventory (ObjectID);
	}
}
