// Stand-in for Unity's player loop. Not a Unity API: the start (example/) and the tests drive it.
// It keeps the one scene's root objects and runs frames: Start, FixedUpdate, Update, coroutines,
// delayed calls and LateUpdate, advancing Time by the frame time, never by the wall clock. It also runs
// the [RuntimeInitializeOnLoadMethod] methods when the start asks (RunInitializeOnLoadMethods).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Scheduled> scheduled = new List<Scheduled>();
        private static readonly HashSet<MethodInfo> initializedMethods = new HashSet<MethodInfo>();
        private static float fixedTimeAccumulator;

        /// <summary>Game time that one frame of Run takes.</summary>
        public static float FrameTime = 0.1f;

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        internal static void AddRoot(GameObject gameObject)
        {
            if (!roots.Contains(gameObject))
            {
                roots.Add(gameObject);
            }
        }

        internal static void RemoveRoot(GameObject gameObject)
        {
            roots.Remove(gameObject);
        }

        /// <summary>Makes a prefab asset: an object outside the scene that gets no frame calls until copied by Instantiate.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>Destroys the whole scene and sets the clocks back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                Lifecycle.Destroy(root);
            }
            roots.Clear();
            coroutines.Clear();
            scheduled.Clear();
            fixedTimeAccumulator = 0f;
            Time.Reset();
            Random.Reset();
        }

        /// <summary>Finds an active object by a path of names separated by '/', from a root.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in roots.ToArray())
            {
                if (root.name != parts[0] || !root.activeInHierarchy)
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return root;
                }
                Transform found = FindActive(root.transform, parts[1]);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        private static Transform FindActive(Transform from, string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (Transform child in from)
            {
                if (child.name != parts[0] || !child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return child;
                }
                Transform found = FindActive(child, parts[1]);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Quits the application: OnApplicationQuit goes to every active and enabled script, as Unity sends it.</summary>
        public static void Quit()
        {
            // Only sends the message and returns. The scene, the clocks and the queued work stay,
            // and Run and Step keep working, while Unity's Application.Quit ends the player.
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    Lifecycle.Send(behaviour, "OnApplicationQuit");
                }
            }
        }

        /// <summary>Runs frames of FrameTime until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time + 1e-4f < end)
            {
                Step(Mathf.Min(FrameTime, end - Time.time));
            }
        }

        /// <summary>Runs one frame that lasts deltaTime seconds of game time.</summary>
        public static void Step(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Lifecycle.Send(behaviour, "Start");
                }
            }
            fixedTimeAccumulator += deltaTime;
            while (fixedTimeAccumulator >= Time.fixedDeltaTime)
            {
                fixedTimeAccumulator -= Time.fixedDeltaTime;
                SendToEnabled(behaviours, "FixedUpdate");
            }
            SendToEnabled(behaviours, "Update");
            RunScheduled();
            AdvanceCoroutines();
            SendToEnabled(behaviours, "LateUpdate");
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                behaviours.AddRange(root.GetComponentsInChildren<MonoBehaviour>(false));
            }
            return behaviours;
        }

        private static void SendToEnabled(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Lifecycle.Send(behaviour, message);
                }
            }
        }

        internal static void Schedule(float at, Action action, MonoBehaviour owner = null)
        {
            scheduled.Add(new Scheduled { At = at, Action = action, Owner = owner });
        }

        internal static void CancelScheduled(MonoBehaviour owner)
        {
            scheduled.RemoveAll(item => ReferenceEquals(item.Owner, owner));
        }

        private static void RunScheduled()
        {
            foreach (Scheduled item in scheduled.ToArray())
            {
                if (item.At <= Time.time + 1e-4f && scheduled.Remove(item))
                {
                    Lifecycle.Guard(item.Action);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            if (!owner.isActiveAndEnabled)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                coroutine.Done = true;
                return coroutine;
            }
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.Done = true;
                coroutines.Remove(coroutine);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (ReferenceEquals(coroutine.Owner, owner) && coroutine.Routine == routine)
                {
                    StopCoroutine(coroutine);
                }
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (ReferenceEquals(coroutine.Owner, owner))
                {
                    StopCoroutine(coroutine);
                }
            }
        }

        private static void AdvanceCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.Done && coroutine.IsReady())
                {
                    Advance(coroutine);
                }
            }
        }

        private static void Advance(Coroutine coroutine)
        {
            bool more = false;
            Lifecycle.Guard(() => more = coroutine.MoveNext());
            if (!more)
            {
                coroutine.Done = true;
                coroutines.Remove(coroutine);
            }
        }

        /// <summary>
        /// Calls every static method marked [RuntimeInitializeOnLoadMethod] in the given assemblies, the
        /// BeforeSceneLoad ones first, as Unity does when the player starts. Each method runs at most once
        /// per process, however often this is called.
        /// </summary>
        public static void RunInitializeOnLoadMethods(params Assembly[] assemblies)
        {
            List<MethodInfo> before = new List<MethodInfo>();
            List<MethodInfo> after = new List<MethodInfo>();
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in LoadableTypes(assembly))
                {
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        RuntimeInitializeOnLoadMethodAttribute attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute == null || method.GetParameters().Length != 0 || method.ContainsGenericParameters)
                        {
                            continue;
                        }
                        (attribute.loadType == RuntimeInitializeLoadType.AfterSceneLoad ? after : before).Add(method);
                    }
                }
            }
            before.AddRange(after);
            foreach (MethodInfo method in before)
            {
                if (initializedMethods.Add(method))
                {
                    Lifecycle.Guard(() => method.Invoke(null, null));
                }
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                List<Type> loaded = new List<Type>();
                foreach (Type type in exception.Types)
                {
                    if (type != null)
                    {
                        loaded.Add(type);
                    }
                }
                return loaded;
            }
        }

        /// <summary>Reads a setting from the environment, with its default.</summary>
        public static string Setting(string variable, string defaultValue)
        {
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The folder under the temp folder that holds the settings' defaults.</summary>
        public static string DefaultFolder(string name)
        {
            return Path.Combine(Path.GetTempPath(), "GameSystems", name);
        }

        private class Scheduled
        {
            public float At;
            public Action Action;
            public MonoBehaviour Owner;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }

        /// <summary>
        /// Always the length of the current frame, also inside FixedUpdate, where Unity returns
        /// fixedDeltaTime instead.
        /// </summary>
        public static float deltaTime { get; private set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        internal static void BeginFrame(float delta)
        {
            deltaTime = delta;
            time += delta;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Coroutine.IsReady does not check for this type, so it acts as yield null and resumes at the
    /// next coroutine pass, which comes after Update and before LateUpdate, while Unity resumes it
    /// at the end of the frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Coroutine.IsReady does not check for this type either, so it resumes at the next coroutine
    /// pass after Update rather than right after a FixedUpdate as in Unity.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private volatile bool done;

        /// <summary>Set last by whatever finishes the operation, possibly on another thread.</summary>
        public bool isDone
        {
            get { return done; }
            protected internal set { done = value; }
        }

        /// <summary>Called when a coroutine that yielded this operation is about to resume: an operation
        /// that runs outside the frame loop (a web request) waits here, so results do not depend on the
        /// wall clock.</summary>
        internal virtual void WaitForCompletion()
        {
        }

        /// <summary>
        /// Jumps from 0 to 1 when isDone turns true, with none of the values in between that
        /// Unity's progress reports.
        /// </summary>
        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }

    /// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal bool Done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private float waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
            stack.Push(routine);
        }

        internal bool IsReady()
        {
            if (Owner == null || !Owner.gameObject.activeInHierarchy)
            {
                return false;
            }
            if (waitingFor is WaitForSeconds)
            {
                return Time.time + 1e-4f >= waitUntil;
            }
            if (waitingFor is Coroutine other)
            {
                return other.Done;
            }
            if (waitingFor is AsyncOperation operation)
            {
                if (!operation.isDone)
                {
                    operation.WaitForCompletion();
                }
                return operation.isDone;
            }
            return true;
        }

        internal bool MoveNext()
        {
            waitingFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    waitUntil = Time.time + wait.Seconds;
                }
                waitingFor = current;
                return true;
            }
            return false;
        }
    }
}
