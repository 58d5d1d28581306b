// Stands in for the Unity engine: the player loop, with the physics step, that the host drives a frame at a time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>(), doomed = new List<GameObject>();
        internal static object activity;
        internal static bool stopped;
        static bool hasTable;
        static float top, xMin, xMax, zMin, zMax;

        /// <summary>What the last frame painted: a texture's name or a text, and its rect in the GUI's units.</summary>
        public static readonly List<(string what, Rect rect)> painted = new List<(string, Rect)>();

        public static IReadOnlyList<GameObject> objects => scene;

        /// <summary>True once the application has quit.</summary>
        public static bool Stopped => stopped;

        /// <summary>An empty scene on a new screen; activity is the Android activity, or null off Android.</summary>
        public static void Reset(int width, int height, RuntimePlatform platform, string prefsPath, object androidActivity)
        {
            scene.Clear(); doomed.Clear(); painted.Clear();
            Input.frameTouches.Clear(); Input.down.Clear(); Input.up.Clear(); Input.mouseDown = false;
            Time.time = Time.deltaTime = 0; Time.frameCount = 0;
            Screen.width = width; Screen.height = height;
            Application.platform = platform;
            PlayerPrefs.path = prefsPath;
            activity = androidActivity;
            stopped = hasTable = false;
            Input.mousePosition = Vector3.zero;
        }

        /// <summary>A prefab: made outside the scene, so Find doesn't see it and nothing runs on it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>The table that bodies rest on: its top and its extent in x and z.</summary>
        public static void Table(float topY, float minX, float maxX, float minZ, float maxZ)
        {
            hasTable = true; top = topY; xMin = minX; xMax = maxX; zMin = minZ; zMax = maxZ;
        }

        /// <summary>A touch of the next frame, in screen pixels from the bottom-left.</summary>
        public static void Touch(TouchPhase phase, float x, float y) =>
            Input.frameTouches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

        /// <summary>A mouse click of the next frame, in screen pixels from the bottom-left.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
        }

        /// <summary>A key pressed in the next frame and released in the one after.</summary>
        public static void Key(KeyCode key) => Input.down.Add(key);

        /// <summary>Every body resting on the table moves; one that leaves the table falls off.</summary>
        public static void Push(float dx, float dz)
        {
            foreach (Rigidbody body in Bodies().Where(b => b.resting))
                body.transform.Translate(dx, 0, dz);
        }

        public static void Pause(bool pause)
        {
            SendAll("OnApplicationPause", pause);
            if (pause) PlayerPrefs.Save();
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Time.frameCount++;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken)) Awake(b);
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
            SendAll("Update");
            Physics(dt);

            foreach (Touch t in Input.frameTouches.Where(t => t.phase == TouchPhase.Began))
                Gui(new Event { point = new Vector2(t.position.x, Screen.height - t.position.y) });
            if (Input.mouseDown)
                Gui(new Event { point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) });
            foreach (KeyCode k in Input.down) Gui(new Event { isKey = true });
            painted.Clear();
            Gui(new Event { paint = true });

            foreach (GameObject go in doomed) Remove(go.transform);
            doomed.Clear();
            Input.frameTouches.Clear();
            Input.mouseDown = false;
            Input.up.Clear();
            Input.up.UnionWith(Input.down);
            Input.down.Clear();
        }

        internal static void Awake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) Awake(b);
            foreach (Transform child in go.transform.children) Awake(child.gameObject);
        }

        static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            b.Send("Awake");
        }

        internal static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) b.Send(message, args);
        }

        static List<MonoBehaviour> Behaviours() => scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        static IEnumerable<Rigidbody> Bodies() => scene.Select(go => go.GetComponent<Rigidbody>()).Where(b => b != null).ToList();

        static void Gui(Event e)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                Event.current = e;
                GUI.matrix = Matrix4x4.identity;
                b.Send("OnGUI");
            }
        }

        static bool OnTable(Vector3 p) => hasTable && p.x >= xMin && p.x <= xMax && p.z >= zMin && p.z <= zMax;

        /// <summary>Bodies fall under gravity; one that falls onto the table rests on its top.</summary>
        static void Physics(float dt)
        {
            foreach (Rigidbody body in Bodies())
            {
                Transform t = body.transform;
                if (body.resting && OnTable(t.position)) continue;
                body.resting = false;
                body.velocity = body.velocity + new Vector3(0, -9.81f * dt, 0);
                float before = t.position.y;
                t.position = t.position + body.velocity * dt;
                if (before >= top && t.position.y <= top && OnTable(t.position))
                {
                    t.position.y = top;
                    body.velocity = Vector3.zero;
                    body.resting = true;
                }
            }
        }

        static void Remove(Transform t)
        {
            scene.Remove(t.gameObject);
            foreach (Transform child in t.children) Remove(child);
        }
    }
}
