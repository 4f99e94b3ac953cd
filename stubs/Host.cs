// Stand-in for the Unity player: what the player does for the game's scripts, called by the start
// (example/) and the tests. It keeps the build list, loads scenes, runs frames of 1/60 s of simulated
// time and passes on the player's input. Scenes and art are not written: an object that a scene never
// had is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60;
        const double Epsilon = 1e-6;

        sealed class Scene
        {
            public string name;
            public Func<GameObject> build;
        }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double resumeAt;
        }

        static readonly List<Scene> buildList = new List<Scene>();
        static readonly List<GameObject> world = new List<GameObject>();
        static readonly HashSet<string> had = new HashSet<string>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject root;
        static int frame;
        static int? pendingLoad;
        static bool escapeNext;
        internal static bool escapeDown;
        internal static int loadedLevel;

        static double time => frame * (double)FrameTime;

        /// <summary>The build list: each scene's name, in build order, and what builds it; the build returns the scene's root object.</summary>
        public static void Register(params (string name, Func<GameObject> build)[] scenes)
        {
            buildList.Clear();
            buildList.AddRange(scenes.Select(s => new Scene { name = s.name, build = s.build }));
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene and fills its
        /// scripts' public fields as the scene would.
        /// </summary>
        public static void Load(int index)
        {
            pendingLoad = null;
            foreach (var gone in world.Where(o => !o.kept).ToList())
                Destroy(gone);
            invokes.RemoveAll(i => !i.owner.alive);
            routines.RemoveAll(r => !r.owner.alive);
            had.Clear();
            had.UnionWith(world.Select(o => o.name));
            loadedLevel = index;
            int kept = world.Count;
            root = buildList[index].build();
            foreach (var script in world.Skip(kept).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                Fill(script);
            Console.WriteLine($"scene {index} {buildList[index].name} loaded");
        }

        /// <summary>One frame: Start, Update, due Invokes, coroutines, then a scene load asked for.</summary>
        public static void Frame()
        {
            frame++;
            escapeDown = escapeNext;
            escapeNext = false;
            foreach (var script in Scripts())
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (var script in Scripts())
                if (script.started && Runs(script))
                    script.Call("Update");
            foreach (var due in invokes.ToList())
                if (due.due <= time + Epsilon && Runs(due.owner))
                {
                    invokes.Remove(due);
                    due.owner.Call(due.method);
                }
            foreach (var routine in routines.ToList())
                if (routine.frame < frame && routine.resumeAt <= time + Epsilon && Runs(routine.owner))
                    Advance(routine);
            escapeDown = false;
            if (pendingLoad is int index)
                Load(index);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        /// <summary>The player's click on the object's button, wired to send the message to the scene's root.</summary>
        public static string Tap(string name, string message)
        {
            var button = Lookup(name).GetComponent<tk2dButton>();
            button.targetObject = root;
            button.messageName = message;
            return button.Click();
        }

        /// <summary>Pointer down on a hold control: the message goes to the scene's root while the control is active.</summary>
        public static void Press(string name, string message) => Hold(name, message);

        /// <summary>Pointer up on a hold control, as Press.</summary>
        public static void Release(string name, string message) => Hold(name, message);

        static void Hold(string name, string message)
        {
            if (Lookup(name).activeSelf)
                root.SendMessage(message);
        }

        /// <summary>
        /// Pointer down on the object, moved onto the target, up again. They touch only where
        /// something on the object follows the pointer.
        /// </summary>
        public static void Drag(string name, string target)
        {
            GameObject part = Lookup(name), onto = Lookup(target);
            if (!Pointable(part))
                return;
            Input.mousePosition = part.transform.position;
            part.SendMessage("OnMouseDown");
            Input.mousePosition = onto.transform.position;
            part.SendMessage("OnMouseDrag");
            if (part.components.OfType<MonoBehaviour>().Any(s => Method(s.GetType(), "OnMouseDrag") != null))
                Touch(part, onto);
            if (Pointable(part))
                part.SendMessage("OnMouseUp");
        }

        /// <summary>The physics reports that the two met.</summary>
        public static void Touch(string a, string b) => Touch(Lookup(a), Lookup(b));

        static void Touch(GameObject a, GameObject b)
        {
            if (!Pointable(a) || !Pointable(b))
                return;
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca.isTrigger || cb.isTrigger)
            {
                a.SendMessage("OnTriggerEnter", cb);
                b.SendMessage("OnTriggerEnter", ca);
            }
            else
            {
                a.SendMessage("OnCollisionEnter", new Collision(b));
                b.SendMessage("OnCollisionEnter", new Collision(a));
            }
        }

        /// <summary>Escape is down during the next frame.</summary>
        public static void KeyEscape() => escapeNext = true;

        /// <summary>The object of that name, active or not; a blank one where the scene never had one.</summary>
        public static GameObject Lookup(string name) =>
            Find(name) ?? world.Find(o => o.name == name);

        internal static void Add(GameObject created)
        {
            world.Add(created);
            had.Add(created.name);
        }

        internal static GameObject Find(string name) =>
            world.Find(o => o.activeSelf && o.name == name) ?? (had.Contains(name) ? null : new GameObject(name));

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject gone)
            {
                world.Remove(gone);
                foreach (var part in gone.components)
                    part.alive = false;
            }
            else if (obj is Component part)
            {
                part.alive = false;
                part.gameObject.components.Remove(part);
            }
        }

        internal static int SceneIndex(string name) => buildList.FindIndex(s => s.name == name);

        internal static void RequestLoad(int index) => pendingLoad = index;

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay });

        /// <summary>Runs to the first yield now, as Unity does.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return method;
        }

        static List<MonoBehaviour> Scripts() =>
            world.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour script) => script.alive && script.enabled && script.gameObject.activeSelf;

        static bool Pointable(GameObject o) => o.activeSelf && o.GetComponent<Collider>().enabled;

        /// <summary>
        /// What a Unity scene fills in: a GameObject field gets the object of the field's name, a
        /// component field that object's component, an array eight blank entries.
        /// </summary>
        static void Fill(MonoBehaviour script)
        {
            if (script.GetType().Assembly == typeof(Host).Assembly)
                return;
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = field.FieldType;
                if (field.GetValue(script) != null || type.IsValueType)
                    continue;
                if (type == typeof(Vector3[]))
                    field.SetValue(script, new Vector3[8]);
                else if (type.IsArray && IsPart(type.GetElementType()))
                {
                    var entries = Array.CreateInstance(type.GetElementType(), 8);
                    for (int i = 0; i < entries.Length; i++)
                        entries.SetValue(Part(new GameObject($"{field.Name} ({i})"), type.GetElementType()), i);
                    field.SetValue(script, entries);
                }
                else if (IsPart(type))
                    field.SetValue(script, Part(Find(field.Name), type));
            }
        }

        static bool IsPart(Type type) => type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);

        static object Part(GameObject o, Type type) => type == typeof(GameObject) ? o : o.GetComponent(type);
    }
}
