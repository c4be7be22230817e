// Replacement for DOTween (DG.Tweening): the members that the game calls to make and set up tweens
// (ShortcutExtensions, DOTweenModuleUI.DOFade, DOVirtual, TweenSettingsExtensions, TweenExtensions).
// Shortcuts target the component they are called on, so DOKill on it kills them. See README "Stand-ins".
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.position, value => target.position = value, endValue, duration, snapping).SetTarget(target);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.position.x, value => target.position = new Vector3(value, target.position.y, target.position.z), endValue, duration, snapping).SetTarget(target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.position.y, value => target.position = new Vector3(target.position.x, value, target.position.z), endValue, duration, snapping).SetTarget(target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.localPosition, value => target.localPosition = value, endValue, duration, snapping).SetTarget(target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.localPosition.x, value => target.localPosition = new Vector3(value, target.localPosition.y, target.localPosition.z), endValue, duration, snapping).SetTarget(target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Values(() => target.localPosition.y, value => target.localPosition = new Vector3(target.localPosition.x, value, target.localPosition.z), endValue, duration, snapping).SetTarget(target);
        }

        /// <summary>Turns the world rotation to the given Euler angles: the shortest way (Fast) or through every angle between (FastBeyond360).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            ValueTweener<Vector3> tween = DOTween.Values(() => target.eulerAngles, value => target.rotation = Quaternion.Euler(value), endValue, duration, false);
            if (mode == RotateMode.Fast)
            {
                tween.adjustEnd = (from, to) => new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
            }
            return tween.SetTarget(target);
        }

        private static float Shortest(float from, float to)
        {
            float difference = (to - from) % 360f;
            if (difference > 180f)
            {
                difference -= 360f;
            }
            else if (difference < -180f)
            {
                difference += 360f;
            }
            return from + difference;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Values(() => target.localScale, value => target.localScale = value, endValue, duration, false).SetTarget(target);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.Values(() => target.localScale.y, value => target.localScale = new Vector3(target.localScale.x, value, target.localScale.z), endValue, duration, false).SetTarget(target);
        }

        /// <summary>Shakes the local rotation by up to strength degrees a side, fading out, and ends at the start rotation.</summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return new ShakeRotationTweener(target, duration, strength, fadeOut);
        }

        /// <summary>Kills the running tweens whose target is this component (completing them first if asked); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Values(() => target.alpha, value => target.alpha = value, endValue, duration, false).SetTarget(target);
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back once the delay has passed (on the engine's clock, which has no time scale).</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence sequence = DOTween.Sequence();
            sequence.AddInterval(delay);
            sequence.onStepComplete = callback;
            return sequence;
        }

        /// <summary>Calls back each frame with the value tweened from from to to.</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float current = from;
            return DOTween.Values(() => current, value =>
            {
                current = value;
                onVirtualUpdate(value);
            }, to, duration, false);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>The end value is taken as an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.relative = true;
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.loops = loops < 0 && t.sequence == null ? -1 : System.Math.Max(1, loops);
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.loopType = loopType;
            }
            return t.SetLoops(loops);
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.delay = System.Math.Max(0f, delay);
            }
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null)
            {
                t.target = target;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>Adds the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Place(s.duration, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        /// <summary>Adds the tween at the start of the last tween or interval added.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Place(s.LastPlaced, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Place(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good, completing it first (running OnComplete) if asked.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.KillTween(complete);
            }
        }

        /// <summary>True until the tween is killed or, having completed, killed automatically.</summary>
        public static bool IsActive(this Tween t)
        {
            return t != null && !t.killed;
        }

        /// <summary>The duration without the delay, times the loops (infinite when looping forever) if asked.</summary>
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null)
            {
                return 0f;
            }
            if (!includeLoops)
            {
                return t.duration;
            }
            return t.loops < 0 ? float.PositiveInfinity : t.duration * t.loops;
        }
    }
}
