// Stand-in for the Unity engine (not the engine itself): the part that drives the scripts, that is
// the scenes at their build indices, the frame loop, the box triggers and the messages. See README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Seconds a frame, for Time.deltaTime and Time.fixedDeltaTime alike: one fixed step a frame.
        /// </summary>
        public static float frameTime = 0.1f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneName;
        internal static int nextScene = -1;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();

        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = (name, build);
        }

        /// <summary>
        /// Drops the old scene's objects and builds the one at this build index at once; its scripts
        /// wake once the host has set their fields.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            nextScene = -1;
            sceneName = scenes[buildIndex].name;
            scenes[buildIndex].build();
            Wake(objects);
        }

        /// <summary>
        /// Takes an object and its children out of the scene, as a prefab asset.
        /// </summary>
        public static GameObject Asset(GameObject asset)
        {
            objects.Remove(asset);
            foreach (Transform child in asset.transform.children)
                Asset(child.gameObject);
            return asset;
        }

        /// <summary>
        /// Runs one frame with these axes held and these keys pressed; true when a scene loaded at its
        /// end.
        /// </summary>
        public static bool Frame(Vector2 axes = default, params KeyCode[] keys)
        {
            Input.axes = axes;
            Input.keys = keys;
            Wake(objects);
            foreach (MonoBehaviour script in Components<MonoBehaviour>(objects))
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            Each("FixedUpdate");
            Triggers();
            Each("Update");
            foreach (GameObject g in destroyed)
                Asset(g);
            destroyed.Clear();
            if (nextScene < 0)
                return false;
            LoadScene(nextScene);
            return true;
        }

        internal static void Wake(List<GameObject> from)
        {
            foreach (MonoBehaviour script in Components<MonoBehaviour>(from))
                if (!script.awoke)
                {
                    script.awoke = true;
                    Call(script, "Awake");
                }
        }

        internal static void Send(GameObject g, string method, params object[] args)
        {
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
                if (Live(script))
                    Call(script, method, args);
        }

        static List<T> Components<T>(List<GameObject> from)
        {
            return from.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static bool Live(Behaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy && objects.Contains(script.gameObject);
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour script in Components<MonoBehaviour>(objects))
                if (script.started && Live(script))
                    Call(script, method);
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Every pair of overlapping boxes on two objects gets OnTriggerStay2D; a pair that overlapped
        /// in the last frame and no longer does gets OnTriggerExit2D.
        /// </summary>
        static void Triggers()
        {
            List<BoxCollider2D> boxes = Components<BoxCollider2D>(objects).FindAll(b => b.enabled);
            List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                        Send(boxes[i].gameObject, "OnTriggerStay2D", boxes[j]);
                        Send(boxes[j].gameObject, "OnTriggerStay2D", boxes[i]);
                    }
            foreach ((Collider2D a, Collider2D b) in touching)
                if (!now.Contains((a, b)))
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame, as the engine does it.
    /// </summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.sceneName };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.nextScene = sceneBuildIndex;
        }
    }
}
