/*
 * Plays a random patrol clip at this object's position at random intervals, with the timer paused
 * while Target is within 2.5 units.
 */
using UnityEngine;

public class RandomSounds : MonoBehaviour
{
	public AudioClip[] duringPatroling;

    private int randomMusic;
    private float randomTime = 12f;
    private float timeCounter = 0;
    public GameObject Target;
    void Update()
    {
		// Returning here also skips the timeCounter increment, so the wait resumes where it
		// stopped.
		if(Vector3.Distance(gameObject.transform.position,  Target.transform.position) <= 2.5f) {
            return;
		}
        if (timeCounter > randomTime) {
            // Later intervals are drawn from 6 to 18 seconds; the first is a fixed 12.
            randomTime = UnityEngine.Random.Range(6f, 18f);
            timeCounter = 0;
            ChooseMusic();
        }
        timeCounter += Time.deltaTime;
    }
    private void ChooseMusic()
    {
        // The integer overload excludes its upper bound, so this yields 0 or 1.
        randomMusic = UnityEngine.Random.Range(0, 2);
        if (randomMusic == 0)
        {
            AudioSource.PlayClipAtPoint(duringPatroling[0], transform.position);
        }
        else if (randomMusic == 1)
        {
            AudioSource.PlayClipAtPoint(duringPatroling[1], transform.position);
        }
        else if (randomMusic == 2)
        {
            AudioSource.PlayClipAtPoint(duringPatroling[2], transform.position);
        }
    }
}
