// Stand-in for the LeanTween asset (not in the repository): scale, with ping-pong loops and a
// tween that goes on while Time.timeScale is 0.
using UnityEngine;

public static class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        var tween = gameObject.AddComponent<LTDescr>();
        tween.from = gameObject.transform.localScale;
        tween.to = to;
        tween.time = time;
        return tween;
    }
}

public class LTDescr : MonoBehaviour
{
    internal Vector3 from, to;
    internal float time;
    float elapsed;
    int legs = 1;
    bool ignoreTimeScale;

    // Each loop goes there and back.
    public LTDescr setLoopPingPong(int loops)
    {
        legs = loops * 2;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        ignoreTimeScale = useUnScaledTime;
        return this;
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float p = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
        transform.localScale = Vector3.Lerp(from, to, p);
        if (p < 1) return;
        elapsed = 0;
        (from, to) = (to, from);
        if (--legs <= 0) Destroy(this);
    }
}
