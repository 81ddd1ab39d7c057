// Stand-in for the iTween asset (not in the repository): RotateTo, RotateBy, MoveTo and ScaleTo
// ease the object from where it is to the target over the time, in scaled time. A new tween
// of the same kind replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine }
    public enum LoopType { none, loop, pingPong }
    enum Kind { Move, Rotate, Scale }

    Kind kind;
    bool isLocal;
    Vector3 from, to;
    float time, elapsed;
    EaseType easeType;
    LoopType loopType;

    // Keys are case-insensitive.
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool b && b;
        var from = local ? target.transform.localEulerAngles : target.transform.eulerAngles;
        // A Transform given as "rotation" is ignored in this stub and the current angles are kept,
        // unlike iTween, which takes the Transform's angles as the target.
        var to = args["rotation"] is Vector3 r ? r : new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        // Each angle turns the short way round.
        to = from + new Vector3(Shortest(to.x - from.x), Shortest(to.y - from.y), Shortest(to.z - from.z));
        Begin(target, Kind.Rotate, local, from, to, args);
    }

    // "x", "y" and "z" count whole turns.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        var from = target.transform.localEulerAngles;
        Begin(target, Kind.Rotate, true, from, from + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)) * 360, args);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        Begin(target, Kind.Move, false, target.transform.position, position, Hash("time", time));

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Begin(target, Kind.Scale, true, target.transform.localScale, (Vector3)args["scale"], args);

    static float Get(Hashtable args, string key, float otherwise) => args[key] != null ? Convert.ToSingle(args[key]) : otherwise;

    static float Shortest(float angle)
    {
        angle %= 360;
        return angle > 180 ? angle - 360 : angle < -180 ? angle + 360 : angle;
    }

    static void Begin(GameObject target, Kind kind, bool local, Vector3 from, Vector3 to, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
            if (running.kind == kind)
            {
                running.enabled = false;
                Destroy(running);
            }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.isLocal = local;
        tween.from = from;
        tween.to = to;
        tween.time = Get(args, "time", 1);
        // Without an easetype this stub eases in and out on a sine, and only linear or that curve
        // exist, while iTween's default is easeOutExpo.
        tween.easeType = args["easetype"] is EaseType e ? e : EaseType.easeInOutSine;
        tween.loopType = args["looptype"] is LoopType l ? l : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float p = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
        float eased = easeType == EaseType.linear ? p : (float)(1 - Math.Cos(Math.PI * p)) / 2;
        var value = Vector3.Lerp(from, to, eased);
        if (kind == Kind.Move) transform.position = value;
        else if (kind == Kind.Scale) transform.localScale = value;
        else if (isLocal) transform.localEulerAngles = value;
        else transform.eulerAngles = value;
        if (p < 1) return;
        elapsed = 0;
        if (loopType == LoopType.none) Destroy(this);
        else if (loopType == LoopType.pingPong) (from, to) = (to, from);
    }
}
