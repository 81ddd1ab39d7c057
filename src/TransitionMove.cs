/*
 * Drives UI tweens: Easing turns an elapsed time, a duration and start and end values into an
 * interpolated value for each axis, and TransitionMove steps that time each frame to move a
 * RectTransform's anchoredPosition between from and to. A tween starts either in Start when
 * runOnStart is set, or through start, playForward or playReverse, which pick a TransitionParams
 * set, place t_ at one end and set the direction. startTransition then arms isRunning_ at once or
 * after a delay, and Update does nothing until it is armed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

/// <summary>
/// Serializable so arrays of these show in the inspector; start takes a reference to an entry, not
/// a copy, into currentParam_.
/// </summary>
[Serializable]
public class TransitionParams {
    public float duration;
    public float delay;
    public EaseType easing;
}

/// <summary>
/// Empty shared base type of TransitionMove and TransitionScale.
/// </summary>
public class BaseTween : MonoBehaviour {

}

public enum EaseType { Linear, EaseInQuad, EaseOutQuad }

public enum TweenType { Once, Loop, PingPong }

public static class Easing {
    /// <summary>
    /// Routes to the formula named by type with change dv = to - from; an unlisted type yields 0.
    /// </summary>
    public static float changeValue( float from, float to, float t, float d, EaseType type ) {
        var dv = to - from;

        switch( type ) {
            case EaseType.Linear:
                return Linear( t, from, dv, d );
            case EaseType.EaseInQuad:
                return EaseInQuad( t, from, dv, d );
            case EaseType.EaseOutQuad:
                return EaseOutQuad( t, from, dv, d );
        }

        return 0;
    }

    /// <summary>
    /// Eases x and y independently with the same curve; an unlisted type gives the zero vector.
    /// </summary>
    public static Vector2 changeVector2( Vector2 from, Vector2 to, float t, float d, EaseType type ) {

        var dx = to.x - from.x;
        var dy = to.y - from.y;

        float x, y;

        switch( type ) {
            case EaseType.Linear:
                x = Linear( t, from.x, dx, d );
                y = Linear( t, from.y, dy, d );
            break;
            case EaseType.EaseInQuad:
                x = EaseInQuad( t, from.x, dx, d );
                y = EaseInQuad( t, from.y, dy, d );
                break;
            case EaseType.EaseOutQuad:
                x = EaseOutQuad( t, from.x, dx, d );
                y = EaseOutQuad( t, from.y, dy, d );
                break;
            default:
                x = 0;
                y = 0;
                break;
        }

        return new Vector2( x, y );
    }

    public static Vector3 changeVector3( Vector3 from, Vector3 to, float t, float d, EaseType type ) {

        var dx = to.x - from.x;
        var dy = to.y - from.y;
        var dz = to.z - from.z;

        float x, y, z;

        switch( type ) {
            case EaseType.Linear:
                x = Linear( t, from.x, dx, d );
                y = Linear( t, from.y, dy, d );
                z = Linear( t, from.z, dz, d );
                break;
            case EaseType.EaseInQuad:
                x = EaseInQuad( t, from.x, dx, d );
                y = EaseInQuad( t, from.y, dy, d );
                z = EaseInQuad( t, from.z, dz, d );
                break;
            case EaseType.EaseOutQuad:
                x = EaseOutQuad( t, from.x, dx, d );
                y = EaseOutQuad( t, from.y, dy, d );
                z = EaseOutQuad( t, from.z, dz, d );
                break;
            default:
                x = 0;
                y = 0;
                z = 0;
                break;
        }

        return new Vector3( x, y, z );
    }

    /// <summary>
    /// Linears easing
    /// </summary>
    /// <param name="t">current time</param>
    /// <param name="b">start value</param>
    /// <param name="c">change value</param>
    /// <param name="d">duration</param>
    /// <returns>current value</returns>
    public static float Linear( float t, float b, float c, float d ) {
        // Example: b=0, c=10, d=2, t=1 gives 5; d must be nonzero.
        return c * t / d + b;
    }

    /// <summary>
    /// t is first normalised to a fraction of the duration; with b=0, c=10, d=2, t=1 this gives
    /// 10*0.25 = 2.5, slow at the start.
    /// </summary>
    public static float EaseInQuad( float t, float b, float c, float d ) {
        t /= d;

        return c * t * t + b;
    }

    /// <summary>
    /// Same normalisation; with b=0, c=10, d=2, t=1 this gives -10*0.5*(-1.5) = 7.5, fast at the
    /// start and slowing to b+c at t=d.
    /// </summary>
    public static float EaseOutQuad( float t, float b, float c, float d ) {
        t /= d;

        return -c * t * ( t - 2 ) + b;
    }
}

[RequireComponent( typeof( RectTransform ) )]
public class TransitionMove : BaseTween {
    public Vector2 from;
    public Vector2 to;
    public float delay;
    public float duration = 1;
    public TweenType type;
    public EaseType easing;
    public bool runOnStart = true;
    public bool oneTime = true;

    public UnityEvent completeAction;

    public TransitionParams[] transitionParams;

    /// <summary>
    /// Gates Update; set only by startTransition or delayStart, after currentParam_ has been
    /// assigned.
    /// </summary>
    bool isRunning_;

    RectTransform rectTransform_;

    /// <summary>
    /// dir_ is +1 forward or -1 reverse; t_ is elapsed time between 0 and the current duration.
    /// </summary>
    int dir_ = 1;
    float t_;

    TransitionParams currentParam_;

    void Awake() {
        rectTransform_ = GetComponent<RectTransform>();
    }

    void Start() {
        if( runOnStart ) {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;

            startTransition();
        }
    }

    void Update() {
        if( !isRunning_ ) return;

        // Time runs backwards in reverse, so the same curve is sampled from its end toward 0.
        t_ += Time.deltaTime * dir_;

        rectTransform_.anchoredPosition = Easing.changeVector2( from, to, t_, currentParam_.duration, currentParam_.easing );

        // t_ can overshoot the end by part of a frame, so the position is snapped to the exact
        // endpoint before the type is handled.
        if( dir_ == 1 && t_ >= currentParam_.duration ||
            dir_ == -1 && t_ <= 0 ) {
            rectTransform_.anchoredPosition = dir_ == 1 ? to : from;

            switch( type ) {
                // 한 번만 실행
                case TweenType.Once:
                    isRunning_ = false;
                    completeAction.Invoke();
                    // Listeners are dropped after firing, so a later replay of a Once tween fires
                    // none unless they are added again.
                    completeAction.RemoveAllListeners();
                    break;
                // 초기 위치로 옮겨 종료 될 때 처럼 계속 반복
                case TweenType.Loop:
                    t_ = dir_ == 1 ? 0 : currentParam_.duration;
                    rectTransform_.anchoredPosition = dir_ == 1 ? from : to;
                    completeAction.Invoke();
                    break;
                // 초기 위치로 옮겨 종료 될 때 자신이 가야 할 다음 위치로 이동하는 반복
                case TweenType.PingPong:
                    // t_ is pinned to the end just reached and the direction flips, so the next
                    // frame plays back the other way.
                    t_ = dir_ == 1 ? currentParam_.duration : 0;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }

            // Removes this component after the first end of any type, so with the default oneTime
            // a Loop or PingPong runs one cycle only.
            if( oneTime ) {
                Destroy( this );
            }
        }
    }

    void delayStart() {
        isRunning_ = true;
    }

    void startTransition() {
        if( currentParam_.delay <= 0 ) {
            currentParam_.delay = 0;
            isRunning_ = true;
        }
        else {
            // Invoke finds the method by its name string, so renaming delayStart breaks delayed
            // starts.
            Invoke( "delayStart", currentParam_.delay );
        }
    }

    public void playForward() {
        start( true );
    }

    public void playReverse() {
        start( false );
    }

    public void start( bool forward = true, int trIndex = -1 ) {
        // trIndex -1, or an index past the array, falls back to the inspector fields duration,
        // delay and easing.
        if( trIndex == -1 ||
            trIndex >= transitionParams.Length ) {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else {
            currentParam_ = transitionParams[trIndex];
        }

        // Reverse starts at the end of the duration so Update counts down to 0.
        t_ = forward ? 0 : currentParam_.duration;

        dir_ = forward ? 1 : -1;

        startTransition();
    }

    public void resetPositionToBegin() {
        rectTransform_.anchoredPosition = from;
    }

    public void resetPositionToEnd() {
        rectTransform_.anchoredPosition = to;
    }
}
