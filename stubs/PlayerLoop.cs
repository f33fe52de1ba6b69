// Stand-in for the Unity player loop (UnityEngine): MonoBehaviour messages, coroutines, tweens and
// end-of-frame Destroy, on frame time that the caller gives, not the wall clock.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        /// <summary>
        /// This returns nothing here, whereas Unity returns a Coroutine that StopCoroutine can
        /// take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(new PlayerLoop.Routine { owner = this, routine = routine });
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            // OnEnable is sent even when the behaviour's enabled field is false, whereas Unity
            // sends it only to enabled scripts.
            if (!enabledCalled && gameObject.activeInHierarchy)
            {
                enabledCalled = true;
                Send("OnEnable");
            }
        }

        internal void Disable()
        {
            if (enabledCalled)
            {
                enabledCalled = false;
                Send("OnDisable");
            }
        }

        public void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
            public int frame;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static bool loaded;
        static int frame;

        public static IReadOnlyList<GameObject> Roots => roots;

        public static void Clear()
        {
            roots.Clear();
            pending.Clear();
            routines.Clear();
            DOTween.tweens.Clear();
            PlayerPrefs.loadedFile = null;
            loaded = false;
            Time.time = 0;
        }

        public static void Load()
        {
            loaded = true;
            ActivateAll(true);
        }

        public static void Unload()
        {
            ActivateAll(false);
            loaded = false;
        }

        static void ActivateAll(bool on)
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (root.activeSelf)
                {
                    Activate(root, on);
                }
            }
        }

        internal static void Activate(GameObject go, bool on)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                {
                    behaviour.Enable();
                }
                else
                {
                    behaviour.Disable();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root, list);
            }
            return list;
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeSelf)
            {
                return;
            }
            list.AddRange(go.components.OfType<MonoBehaviour>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Send(message, arg);
            }
        }

        /// <summary>
        /// Only Start and Update are sent each frame, whereas Unity also sends LateUpdate and
        /// FixedUpdate.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && Time.time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            DOTween.Tick(deltaTime);
            // Destroyed objects get OnDisable through SetActive but never OnDestroy, whereas Unity
            // sends OnDestroy to their scripts.
            foreach (GameObject go in pending.ToArray())
            {
                go.SetActive(false);
                go.transform.parent = null;
                roots.Remove(go);
                MarkDestroyed(go);
            }
            pending.Clear();
        }

        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            routine.frame = frame;
            if (routine.routine.MoveNext())
            {
                routine.resumeAt = routine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
                routines.Add(routine);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
