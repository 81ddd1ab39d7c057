using UnityEngine;

public class BulletsDamage : MonoBehaviour
{
	[Range (1, 100)]
	public int Damage = 34;

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// The bullet destroys itself on its first collision with anything.
	/// </summary>
	void OnCollisionEnter (Collision other)
	{
		Destroy (gameObject);
	}
}
