/*
 * Each time the object is enabled, it starts an endless ping-pong scale pulse of 0.4 seconds with
 * sine easing.
 */
using UnityEngine;

public class ScaleAnim : MonoBehaviour
{
    void OnEnable()
    {
        // The object named Play pulses to 1.05 and any other object pulses to 1.2, with Z held at
        // 1.
        if(gameObject.name.Equals("Play")) {
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.05f, 1.05f, 1f), "time", 0.4f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine));
        }
        else {
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 0.4f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine));
        }

    }
}
