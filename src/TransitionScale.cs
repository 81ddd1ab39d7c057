/*
 * Tweens a RectTransform's localScale between from and to with the Easing curves, each axis eased
 * separately. It follows the same cycle as the anchoredPosition tween: Start or start sets
 * currentParam_, t_ and dir_, startTransition arms isRunning_ now or after the delay, and Update
 * advances t_, samples the curve and applies the Once, Loop or PingPong end rule.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TransitionScale : BaseTween {
    public Vector3 from;
    public Vector3 to;
    public float delay;
    public float duration = 1;
    public TweenType type;
    public EaseType easing;
    public bool runOnStart = true;
    public bool oneTime = true;

    public UnityEvent completeAction;

    public TransitionParams[] transitionParams;

    bool isRunning_;

    RectTransform transform_;

    int dir_ = 1;
    float t_;

    TransitionParams currentParam_;

    void Awake() {
        transform_ = transform.GetComponent<RectTransform>();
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

        t_ += Time.deltaTime * dir_;

        // Example: from (1,1,1) to (2,2,2), Linear, duration 1 and t_ 0.5 give (1.5,1.5,1.5).
        transform_.localScale = Easing.changeVector3( from, to, t_, currentParam_.duration, currentParam_.easing );

        if( dir_ == 1 && t_ >= currentParam_.duration ||
            dir_ == -1 && t_ <= 0 ) {
            transform_.localScale = dir_ == 1 ? to : from;

            switch( type ) {
                // 한 번만 실행
                case TweenType.Once:
                    isRunning_ = false;
                    completeAction.Invoke();
                    completeAction.RemoveAllListeners();
                    break;
                // 초기 위치로 옮겨 종료 될 때 처럼 계속 반복
                case TweenType.Loop:
                    // Loop restarts from the same end each cycle, so scale jumps back to from (or
                    // to, in reverse) rather than easing back.
                    t_ = dir_ == 1 ? 0 : currentParam_.duration;
                    transform_.localScale = dir_ == 1 ? from : to;
                    completeAction.Invoke();
                    break;
                // 초기 위치로 옮겨 종료 될 때 자신이 가야 할 다음 위치로 이동하는 반복
                case TweenType.PingPong:
                    t_ = dir_ == 1 ? currentParam_.duration : 0;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }

            // Destroy removes only this component, not the GameObject; the scale stays at the
            // snapped endpoint.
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
            // The delay is measured by Invoke in scaled game time, and the name string must match
            // delayStart.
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
        // Any index other than -1 inside the array selects that preset, shared by reference with
        // transitionParams.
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

        t_ = forward ? 0 : currentParam_.duration;

        dir_ = forward ? 1 : -1;

        startTransition();
    }

    public void resetPositionToBegin() {
        transform_.localScale = from;
    }

    public void resetPositionToEnd() {
        transform_.localScale = to;
    }
}
