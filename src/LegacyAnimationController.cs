/*
 * Plays the clips in order on a legacy Animation, waiting the length of the Animation's default
 * clip before each one, and starts again from the first clip when isLoop is set.
 */
using UnityEngine;
using System.Collections;

public class LegacyAnimationController : MonoBehaviour {
	public bool isLoop=false;
	
	public Animation myAnim;
	public AnimationClip[] clips;
	int indexer;
	// Use this for initialization
	void Start () {
		indexer = 0;
		StartCoroutine(playAnim());
	}
	
	IEnumerator playAnim()
	{
		yield return new WaitForSeconds(myAnim.clip.length);
		if(indexer<clips.Length){
			myAnim.Play(clips[indexer].name);
			indexer++;
		StartCoroutine(playAnim());
		}
		else{
			if(isLoop && indexer == clips.Length){
				indexer = 0;
				StartCoroutine(playAnim());
			}
		}
		
	}
}
