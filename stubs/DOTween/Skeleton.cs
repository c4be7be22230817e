// TEMPORARY SKELETON
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Core;
namespace DG.Tweening
{
    public class DOTween
    {
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { throw new System.NotImplementedException(); }
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) { throw new System.NotImplementedException(); }
        public static Sequence Sequence() { throw new System.NotImplementedException(); }
    }
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) { throw new System.NotImplementedException(); }
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) { throw new System.NotImplementedException(); }
    }
    public enum Ease
    {
        Linear,
        InOutQuad,
        OutCubic,
        InQuart,
        InOutFlash,
    }
    public interface IDOTweenInit
    {
    }
    public enum LogBehaviour
    {
        ErrorsOnly,
    }
    public enum LoopType
    {
        Restart,
        Yoyo,
    }
    public enum RotateMode
    {
        Fast,
        FastBeyond360,
    }
    public sealed class Sequence : DG.Tweening.Tween
    {
    }
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { throw new System.NotImplementedException(); }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { throw new System.NotImplementedException(); }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration) { throw new System.NotImplementedException(); }
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true) { throw new System.NotImplementedException(); }
        public static int DOKill(this Component target, bool complete = false) { throw new System.NotImplementedException(); }
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) { throw new System.NotImplementedException(); }
    }
    public abstract class Tween
    {
    }
    // delegate TweenCallback
    // delegate TweenCallback<T>
    public abstract class Tweener : DG.Tweening.Tween
    {
    }
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { throw new System.NotImplementedException(); }
        public static bool IsActive(this Tween t) { throw new System.NotImplementedException(); }
        public static float Duration(this Tween t, bool includeLoops = true) { throw new System.NotImplementedException(); }
    }
    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetTarget<T>(this T t, object target) where T : Tween { throw new System.NotImplementedException(); }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { throw new System.NotImplementedException(); }
        public static Sequence Append(this Sequence s, Tween t) { throw new System.NotImplementedException(); }
        public static Sequence AppendInterval(this Sequence s, float interval) { throw new System.NotImplementedException(); }
        public static Sequence Join(this Sequence s, Tween t) { throw new System.NotImplementedException(); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { throw new System.NotImplementedException(); }
    }
}
namespace DG.Tweening.Core
{
    // delegate DOGetter<T>
    // delegate DOSetter<T>
}
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
}
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
