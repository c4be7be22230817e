// Replacement for DOTween (DG.Tweening): tweens, sequences and the updater that drives them. A tween
// moves its target's value from start to end over its duration on the engine stand-in's clock
// (Time.deltaTime of the frame loop), applying its ease, then runs OnComplete. The start value is read
// when the tween starts (after its delay). An updater component on a hidden object named "[DOTween]",
// made on first use, advances every running tween in the frame loop's Update. Tweens whose target has
// been destroyed, or that throw, are killed, as DOTween's safe mode does. See README "Stand-ins".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    /// <summary>InOutFlash is approximated by InOutQuad: it starts and ends where DOTween's does.</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InOutFlash
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    public interface IDOTweenInit
    {
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool relative;
        internal TweenCallback onComplete;
        internal TweenCallback onStepComplete;
        internal bool killed;
        internal bool complete;
        internal bool started;
        internal float elapsed;
        internal Sequence sequence;
        private int lastLoop;

        internal Tween()
        {
            DOTween.Add(this);
        }

        /// <summary>Delay plus every loop; infinite when the tween loops forever.</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        /// <summary>Reads the start values.</summary>
        internal abstract void Startup();

        /// <summary>Applies the value at an eased position of one loop (0 start, 1 end).</summary>
        internal abstract void Render(float position);

        /// <summary>Moves the tween to a time since it began (its delay included) and runs its callbacks.</summary>
        internal void Goto(float time)
        {
            if (time < delay)
            {
                if (started)
                {
                    Render(Eased(0f));
                }
                complete = false;
                lastLoop = 0;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            bool end = time + 1e-4f >= FullDuration;
            int loop = loops < 0 ? 0 : loops - 1;
            float position = 1f;
            if (!end && duration > 0f)
            {
                float inTween = time - delay;
                loop = (int)Math.Floor(inTween / duration);
                position = (inTween - loop * duration) / duration;
            }
            if (loop > lastLoop)
            {
                // The end of the loop that was left is shown first, so nothing skips its last values.
                Render(Eased(LoopPosition(lastLoop, 1f)));
            }
            lastLoop = loop;
            Render(Eased(LoopPosition(loop, position)));
            if (end && !complete)
            {
                complete = true;
                DOTween.Call(onStepComplete);
                DOTween.Call(onComplete);
            }
            else if (!end)
            {
                complete = false;
            }
        }

        private float LoopPosition(int loop, float position)
        {
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - position : position;
        }

        private float Eased(float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.InQuad:
                    return EaseIn(p, 2);
                case Ease.InCubic:
                    return EaseIn(p, 3);
                case Ease.InQuart:
                    return EaseIn(p, 4);
                case Ease.OutCubic:
                    return 1f - EaseIn(1f - p, 3);
                case Ease.OutQuart:
                    return 1f - EaseIn(1f - p, 4);
                case Ease.InOutQuad:
                case Ease.InOutFlash:
                    return EaseInOut(p, 2);
                case Ease.InOutCubic:
                    return EaseInOut(p, 3);
                case Ease.InOutQuart:
                    return EaseInOut(p, 4);
                default:
                    return 1f - EaseIn(1f - p, 2);
            }
        }

        private static float EaseIn(float p, int power)
        {
            return (float)Math.Pow(p, power);
        }

        private static float EaseInOut(float p, int power)
        {
            return p < 0.5f ? 0.5f * EaseIn(2f * p, power) : 1f - 0.5f * EaseIn(2f - 2f * p, power);
        }

        /// <summary>Kills the tween (and, for a sequence, its parts), completing it first if asked.</summary>
        internal void KillTween(bool completeFirst)
        {
            if (killed)
            {
                return;
            }
            if (completeFirst && loops >= 0 && !complete)
            {
                Goto(FullDuration);
            }
            killed = true;
            DOTween.Remove(this);
            if (this is Sequence parts)
            {
                parts.KillParts();
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>A tween of one value, read by a getter and written by a setter.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<T, T, T> add;
        private T from;
        private T to;

        /// <summary>Adjusts the end value once the start is known (from, to): the shortest way round for DORotate.</summary>
        internal Func<T, T, T> adjustEnd;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
        }

        internal override void Startup()
        {
            from = getter();
            to = relative ? add(from, endValue) : endValue;
            if (adjustEnd != null)
            {
                to = adjustEnd(from, to);
            }
        }

        internal override void Render(float position)
        {
            setter(lerp(from, to, position));
        }
    }

    /// <summary>DOShakeRotation: a random offset from the start rotation that fades out and ends at the start.</summary>
    internal sealed class ShakeRotationTweener : Tweener
    {
        private readonly Transform transform;
        private readonly Vector3 strength;
        private readonly bool fadeOut;
        private Vector3 start;

        internal ShakeRotationTweener(Transform transform, float duration, Vector3 strength, bool fadeOut)
        {
            this.transform = transform;
            this.duration = duration;
            this.strength = strength;
            this.fadeOut = fadeOut;
            target = transform;
        }

        internal override void Startup()
        {
            start = transform.localEulerAngles;
        }

        internal override void Render(float position)
        {
            if (position <= 0f || position >= 1f)
            {
                transform.localRotation = Quaternion.Euler(start);
                return;
            }
            float scale = fadeOut ? 1f - position : 1f;
            Vector3 offset = new Vector3(UnityEngine.Random.Range(-1f, 1f) * strength.x, UnityEngine.Random.Range(-1f, 1f) * strength.y, UnityEngine.Random.Range(-1f, 1f) * strength.z);
            transform.localRotation = Quaternion.Euler(start + offset * scale);
        }
    }

    /// <summary>Tweens and intervals placed on a timeline, played in order.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> parts = new List<KeyValuePair<float, Tween>>();
        private float lastPlaced;
        private float lastTime;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void Place(float at, Tween tween)
        {
            if (tween == null || tween == this || started)
            {
                return;
            }
            DOTween.Remove(tween);
            tween.sequence = this;
            if (tween.loops < 0)
            {
                tween.loops = 1;
            }
            parts.Add(new KeyValuePair<float, Tween>(at, tween));
            lastPlaced = at;
            duration = Math.Max(duration, at + tween.FullDuration);
        }

        internal void AddInterval(float interval)
        {
            if (started)
            {
                return;
            }
            lastPlaced = duration;
            duration += Math.Max(0f, interval);
        }

        internal float LastPlaced
        {
            get { return lastPlaced; }
        }

        internal override void Startup()
        {
        }

        internal override void Render(float position)
        {
            float time = position * duration;
            bool backwards = time < lastTime;
            lastTime = time;
            for (int i = 0; i < parts.Count; i++)
            {
                KeyValuePair<float, Tween> part = parts[backwards ? parts.Count - 1 - i : i];
                if (!part.Value.killed)
                {
                    part.Value.Goto(time - part.Key);
                }
            }
        }

        internal void KillParts()
        {
            foreach (KeyValuePair<float, Tween> part in parts)
            {
                part.Value.KillTween(false);
            }
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static Updater updater;

        /// <summary>Makes the updater; DOTween's options do not change what the replacement does.</summary>
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            return EnsureUpdater();
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Values(getter, setter, endValue, duration, false);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static ValueTweener<Vector3> Values(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping)
        {
            return new ValueTweener<Vector3>(getter, setter, endValue, duration, (a, b, t) => Snap(Vector3.LerpUnclamped(a, b, t), snapping), (a, b) => a + b);
        }

        internal static ValueTweener<float> Values(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
        {
            return new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => Snap(a + (b - a) * t, snapping), (a, b) => a + b);
        }

        private static Vector3 Snap(Vector3 value, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z)) : value;
        }

        private static float Snap(float value, bool snapping)
        {
            return snapping ? Mathf.Round(value) : value;
        }

        internal static void Add(Tween tween)
        {
            EnsureUpdater();
            running.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            running.Remove(tween);
        }

        /// <summary>Kills the running tweens whose target is the given object; returns how many.</summary>
        internal static int KillTarget(object target, bool complete)
        {
            int killed = 0;
            foreach (Tween tween in running.ToArray())
            {
                if (!tween.killed && ReferenceEquals(tween.target, target))
                {
                    tween.KillTween(complete);
                    killed++;
                }
            }
            return killed;
        }

        internal static void Call(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        private static Updater EnsureUpdater()
        {
            if (updater != null && !IsRoot(updater.gameObject))
            {
                // Left out of the scene when the engine was reset while it was being made.
                UnityEngine.Object.Destroy(updater.gameObject);
            }
            if (updater == null)
            {
                GameObject host = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(host);
                updater = host.AddComponent<Updater>();
            }
            return updater;
        }

        private static bool IsRoot(GameObject gameObject)
        {
            foreach (GameObject root in Engine.Roots)
            {
                if (ReferenceEquals(root, gameObject))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Advances every running tween by one frame; the tweens made meanwhile start next frame.</summary>
        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                if (tween.killed)
                {
                    continue;
                }
                if (tween.target is UnityEngine.Object unityObject && unityObject == null)
                {
                    tween.KillTween(false);
                    continue;
                }
                tween.elapsed += deltaTime;
                try
                {
                    tween.Goto(tween.elapsed);
                }
                catch (Exception exception)
                {
                    Debug.LogWarning("DOTween: a tween failed and was killed: " + exception.Message);
                    tween.complete = true;
                }
                if (tween.complete)
                {
                    tween.KillTween(false);
                }
            }
        }

        /// <summary>The updater's object was destroyed (the engine's scene was reset): its tweens go with it.</summary>
        private static void Forget(Updater gone)
        {
            if (!ReferenceEquals(updater, gone))
            {
                return;
            }
            updater = null;
            foreach (Tween tween in running.ToArray())
            {
                tween.killed = true;
            }
            running.Clear();
        }

        internal sealed class Updater : MonoBehaviour, IDOTweenInit
        {
            private void Update()
            {
                DOTween.Update(Time.deltaTime);
            }

            private void OnDestroy()
            {
                Forget(this);
            }
        }
    }
}
