// Stand-in for the part of Unity that runs a scene: the frame loop (Awake, Start, Update, Invokes,
// coroutines, Destroys and OnDestroy) and a new empty scene. The host and the tests call it; scripts
// do not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly List<Object> to_destroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The scene's top objects, for the host's show.
        public static List<Transform> Roots => roots.ToList();

        public static void NewScene()
        {
            foreach (Transform root in roots.ToList()) destroy_now(root.gameObject);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            to_destroy.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.reset();
        }

        // One frame of dt seconds.
        public static void RunFrame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.next_frame();
            start_new();
            foreach (Component c in active_components())
            {
                // Update runs on every started component of an active object with no check of
                // enabled, while Unity skips Update on a disabled behaviour.
                if (c.started && c && c.gameObject.activeInHierarchy) call(c, "Update");
            }
            run_invokes();
            run_coroutines();
            foreach (Object obj in to_destroy.ToList()) destroy_now(obj);
            to_destroy.Clear();
        }

        static void start_new()
        {
            while (true)
            {
                List<Component> fresh = active_components().Where(c => !c.started).ToList();
                if (fresh.Count == 0) return;
                foreach (Component c in fresh.Where(c => !c.awoken))
                {
                    c.awoken = true;
                    call(c, "Awake");
                }
                foreach (Component c in fresh)
                {
                    if (!c || !c.gameObject.activeInHierarchy) continue;
                    c.started = true;
                    call(c, "Start");
                }
            }
        }

        static List<Component> active_components()
        {
            var list = new List<Component>();
            foreach (Transform root in roots.ToList()) collect(root, list);
            return list;
        }

        static void collect(Transform t, List<Component> list)
        {
            if (!t.gameObject.activeSelf) return;
            list.AddRange(t.gameObject.components);
            foreach (Transform child in t.children.ToList()) collect(child, list);
        }

        internal static IEnumerable<GameObject> walk(Transform t)
        {
            yield return t.gameObject;
            foreach (Transform child in t.children.ToList())
            {
                foreach (GameObject go in walk(child)) yield return go;
            }
        }

        internal static string path(GameObject go)
        {
            return go.transform.parent_t is null ? go.name : path(go.transform.parent_t.gameObject) + "/" + go.name;
        }

        // A method of any visibility declared on the type or a base; parameters -1 takes any count.
        internal static MethodInfo find_method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters));
            }
            methods[(type, name, parameters)] = found;
            return found;
        }

        static void call(Component c, string method)
        {
            MethodInfo m = find_method(c.GetType(), method, 0);
            if (m != null) call(c, m, null);
        }

        // Runs a script's method; what it throws is printed as Unity's console does and the frame goes on.
        internal static void call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                report(e.InnerException, c.GetType().Name + "." + m.Name);
            }
        }

        static void report(Exception e, string where)
        {
            Console.WriteLine("error: " + where + ": " + e.Message);
        }

        internal static void invoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, rate = rate });
        }

        internal static void cancel_invoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);
        }

        static void run_invokes()
        {
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (!i.target)
                {
                    invokes.Remove(i);
                    continue;
                }
                if (i.rate < 0) invokes.Remove(i);
                else i.due += i.rate;
                MethodInfo m = find_method(i.target.GetType(), i.method, 0);
                if (m != null) call(i.target, m, null);
            }
        }

        internal static void start_coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (step(owner, routine)) coroutines.Add((owner, routine));
        }

        static void run_coroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                // Whatever a routine yields, it resumes on the next frame: a WaitForSeconds or a
                // yielded routine does not hold it back, as it would in Unity.
                if (!co.owner || !co.owner.gameObject.activeInHierarchy || !step(co.owner, co.routine)) coroutines.Remove(co);
            }
        }

        static bool step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                report(e, owner.GetType().Name + ".StartCoroutine");
                return false;
            }
        }

        internal static void destroy_later(Object obj)
        {
            if (!to_destroy.Contains(obj)) to_destroy.Add(obj);
        }

        static void destroy_now(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed) return;
                Transform parent = go.transform.parent_t;
                if (parent is null) roots.Remove(go.transform);
                else parent.children.Remove(go.transform);
                mark(go);
            }
            else if (obj is Component c && c.owner != null)
            {
                // A component destroyed on its own gets no OnDestroy here, while Unity calls it on
                // a destroyed MonoBehaviour that had awoken.
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void mark(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                if (c.awoken) call(c, "OnDestroy");
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children) mark(child.gameObject);
        }
    }
}
