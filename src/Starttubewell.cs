/*
 * On enable, moves the fuse over one second, shows the waterfall at one second and the second
 * cinematic at three, then deactivates the parent two seconds after that.
 */
using UnityEngine;

public class Starttubewell : MonoBehaviour {

	[SerializeField]
	Vector3 fuseDestPosition;
	[SerializeField]
	GameObject waterFall;
	[SerializeField]
	GameObject fuse;
	[SerializeField]
	GameObject cinematic2;

	void Start () {
	}
	
	void OnEnable () {
		iTween.MoveTo(fuse,fuseDestPosition,1f);
		Invoke("waterFallOn",1f);
		Invoke("cinematicOn",3f);
	}
	
	void waterFallOn()
	{
		waterFall.SetActive(true);
	}
	void setMySelfOff()
	{
		transform.parent.gameObject.SetActive(false);
	}
	void cinematicOn()
	{
		cinematic2.SetActive(true);
		Invoke("setMySelfOff",2f);
	}
	void Update () {
		
	}
}
