using UnityEngine;

public class ActionOnVisible : MonoBehaviour
{
	bool performed;

	// Sent when a camera first sees the object; the action runs once.
	void OnBecameVisible()
	{
		if (!performed) {
			performed = true;
			PerformAction ();
		}
	}

	public virtual void PerformAction()
	{
	}
}
