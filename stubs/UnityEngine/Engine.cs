// A plain stand-in for the Unity engine, not the engine: the calls by which the host registers and
// loads scenes, steps one frame and reads back what was drawn and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Drawn
    {
        public string kind, text;
        public Rect rect;
        public float alpha = 1;
        public override string ToString() => $"{kind} {rect} \"{text}\"" + (alpha < 1 ? $" alpha {alpha:F2}" : "");
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static readonly List<string> log = new List<string>();
        public static Action<string> onLog;
        public static bool quit;
        public static int loads;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static bool loading;
        internal static int pendingLoad = -1, frame;
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double resume;
        }

        public static void Reset()
        {
            Load(-1);
            scenes.Clear();
            log.Clear();
            drawn.Clear();
            PlayerPrefs.Open(null);
            Time.timeScale = 1;
            Time.now = 0;
            AudioListener.pause = quit = false;
            QualitySettings.SetQualityLevel(5);
            Input.Clear();
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        // Ends the current scene's objects, builds the scene with its fields in place, then wakes it.
        static void Load(int index)
        {
            foreach (var go in objects) go.Remove();
            objects.Clear();
            routines.Clear();
            destroyed.Clear();
            if (index < 0) return;
            loads++;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            loading = true;
            scenes[index].build();
            loading = false;
            Wake();
        }

        public static GameObject Find(string name) => objects.LastOrDefault(go => go.name == name);
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        internal static List<GameObject> Active() => objects.Where(go => go.activeInHierarchy).ToList();
        static List<MonoBehaviour> Scripts() => Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour mb) => mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.dead;

        internal static void Wake()
        {
            if (loading) return;
            foreach (var mb in Scripts())
                if (!mb.awoken) Awake(mb);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Invoke(mb, "Awake");
        }

        public static void Step(Action during = null)
        {
            drawn.Clear();
            foreach (var mb in Scripts())
                if (!mb.started && mb.enabled)
                {
                    mb.started = true;
                    Invoke(mb, "Start");
                }
            Phase("Update");
            // Unity runs FixedUpdate before Update, zero or more times a frame. This stub runs it
            // exactly once, after Update.
            Phase("FixedUpdate");
            // Messages sent here, such as the host's trigger calls, arrive after Update and
            // FixedUpdate. Unity sends trigger messages during its physics step, before Update.
            during?.Invoke();
            foreach (var r in routines.ToList())
                if (r.owner.dead) routines.Remove(r);
                else if (r.owner.gameObject.activeInHierarchy && frame > r.frame && Time.now + 1e-6 >= r.resume) Advance(r);
            Phase("LateUpdate");
            GUI.pressUsed = false;
            foreach (var mb in Scripts().Where(Runs))
            {
                GUI.skin = null;
                GUI.color = Color.white;
                // OnGUI runs once a frame here. Unity calls it at least twice a frame, for layout
                // and repaint, and again for each input event.
                Invoke(mb, "OnGUI");
            }
            foreach (var go in objects.Where(Doomed).ToList())
            {
                go.Remove();
                objects.Remove(go);
            }
            destroyed.Clear();
            Time.now += Time.deltaTime;
            frame++;
            Input.NextFrame();
            int next = pendingLoad;
            pendingLoad = -1;
            if (next >= 0) Load(next);
        }

        static bool Doomed(GameObject go) => (object)go != null && (destroyed.Contains(go) || Doomed(go.transform.parent?.gameObject));

        static void Phase(string name)
        {
            foreach (var mb in Scripts())
                if (Runs(mb)) Invoke(mb, name);
        }

        static void Invoke(MonoBehaviour mb, string name)
        {
            var method = mb.GetType().GetMethod(name, Any, null, Type.EmptyTypes, null);
            if (method != null) Call(mb, method, null);
        }

        // An exception that a script throws is logged with its stack, and the frame goes on.
        internal static void Call(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            try { method.Invoke(mb, args); }
            catch (TargetInvocationException e) { Exception(e.InnerException); }
        }

        static void Exception(Exception e) => Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            try
            {
                if (r.steps.MoveNext())
                {
                    r.frame = frame;
                    r.resume = Time.now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                    return;
                }
            }
            catch (Exception e) { Exception(e); }
            routines.Remove(r);
        }

        internal static void Write(string line)
        {
            log.Add(line);
            onLog?.Invoke(line);
        }
    }
}
