// Stand-in for the engine's player loop: frames, lifecycle messages, coroutines, SendMessage dispatch, deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        const double Eps = 1e-5;
        public static readonly List<Touch> touches = new List<Touch>();
        public static KeyCode? key;
        public static bool quitRequested;
        // Every live scene object, active or not (the host reads it for what the screen shows).
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static event Action<float> Tick;
        internal static int frame;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly List<(Object obj, double at)> timed = new List<(Object, double)>();
        static readonly List<Object> doomed = new List<Object>();
        static double fixedAcc;
        static long seq;

        public static void Reset(string dataDir, int seed) {
            foreach (var g in scene) g.destroyed = true;
            scene.Clear();
            frame = 0; fixedAcc = 0;
            Time.now = 0; Time.timeScale = 1; Time.deltaTime = 0;
            touches.Clear(); key = null; quitRequested = false;
            nextFrame.Clear(); coroutines.Clear(); timed.Clear(); doomed.Clear();
            Tick = null;
            Physics.Reset();
            AndroidJavaObject.answer = "cancel";
            RenderSettings.ambientLight = RenderSettings.defaultAmbient;
            Resources.cache.Clear();
            PlayerPrefs.Load(dataDir);
            Random.Seed(seed);
        }

        public static void Step() {
            frame++;
            double ddt = 0.02 * Time.timeScale;
            float dt = (float)ddt;
            Time.deltaTime = dt;
            Time.now += ddt;
            var actions = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var a in actions) Guard(a);

            var objs = scene.ToArray();
            for (fixedAcc += ddt; fixedAcc >= 0.02 - Eps; fixedAcc -= 0.02) Run(objs, m => m.fixedUpdate);
            foreach (var g in objs) {
                if (!Live(g)) continue;
                for (int i = 0; i < g.components.Count; i++)
                    if (g.components[i] is MonoBehaviour mb && !mb.started && mb.awoken && mb.enabled && g.activeSelf && !mb.IsDead) {
                        mb.started = true;
                        var s = mb.Msgs.start;
                        if (s != null && Call(mb, s, null) is IEnumerator e) StartCoroutine(mb, e, null);
                    }
            }
            Run(objs, m => m.update);
            // Due coroutines resume in the order their waits began (a coroutine started inside another waits first).
            var due = coroutines.FindAll(c => !c.done && frame >= c.resumeFrame && Time.now + Eps >= c.resumeAt);
            due.Sort((a, b) => a.seq.CompareTo(b.seq));
            foreach (var c in due) if (!c.done) Advance(c);
            coroutines.RemoveAll(c => c.done);
            Run(objs, m => m.lateUpdate);
            try { Tick?.Invoke(dt); } catch (Exception ex) { Error(ex.ToString()); }
            // Physics advances once per frame after LateUpdate by the whole frame delta, unlike
            // Unity, which simulates right after each FixedUpdate in fixed steps.
            Guard(() => Physics.Step(dt));

            for (int i = 0; i < timed.Count; i++)
                if (Time.now + Eps >= timed[i].at) { doomed.Add(timed[i].obj); timed.RemoveAt(i--); }
            for (int i = 0; i < doomed.Count; i++) DestroyNow(doomed[i]);
            doomed.Clear();
            scene.RemoveAll(g => g.destroyed);
        }

        static bool Live(GameObject g) => g.activeSelf && !g.destroyed && g.bornFrame < frame;

        static void Run(GameObject[] objs, Func<Msgs, MethodInfo> pick) {
            foreach (var g in objs) {
                if (!Live(g)) continue;
                for (int i = 0; i < g.components.Count && g.activeSelf; i++)
                    if (g.components[i] is MonoBehaviour mb && mb.started && mb.enabled && !mb.compDead) {
                        var m = pick(mb.Msgs);
                        if (m != null) Call(mb, m, null);
                    }
            }
        }

        // A scene object made by the host (the objects the scene itself holds), with these components; Awake runs at once.
        public static GameObject CreateObject(string name, params Type[] components) {
            var g = new GameObject(name) { inScene = true, bornFrame = frame };
            foreach (var t in components) g.AddComponent(t);
            scene.Add(g);
            AwakeAll(g);
            return g;
        }

        // Dispatches to every active scene object (the host's pause/resume/quit).
        public static void Broadcast(string method, object arg, bool hasArg) {
            foreach (var g in scene.ToArray()) Dispatch(g, method, arg, hasArg);
        }

        internal static void NextFrame(Action a) => nextFrame.Add(a);

        static void Guard(Action a) {
            try { a(); } catch (Exception ex) { Error(ex.ToString()); }
        }

        internal static void Error(string msg) => Console.Error.WriteLine(msg);

        internal static object Call(Component target, MethodInfo m, object[] args) {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception ex) { Error(ex.ToString()); return null; }
        }

        // ---- message methods, looked up by name on the runtime type and cached ----
        internal sealed class Msgs { internal MethodInfo awake, start, update, fixedUpdate, lateUpdate, onDestroy; }
        static readonly Dictionary<Type, Msgs> msgs = new Dictionary<Type, Msgs>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        internal static Msgs MsgsOf(Type t) {
            if (!msgs.TryGetValue(t, out var m))
                msgs[t] = m = new Msgs {
                    awake = Lookup(t, "Awake")[0], start = Lookup(t, "Start")[0], update = Lookup(t, "Update")[0],
                    fixedUpdate = Lookup(t, "FixedUpdate")[0], lateUpdate = Lookup(t, "LateUpdate")[0], onDestroy = Lookup(t, "OnDestroy")[0]
                };
            return m;
        }

        // [the 0-parameter method, the 1-parameter method] of that exact name, public or not, inherited too.
        internal static MethodInfo[] Lookup(Type t, string name) {
            if (methods.TryGetValue((t, name), out var r)) return r;
            r = new MethodInfo[2];
            for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
                foreach (var m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n <= 1 && r[n] == null) r[n] = m;
                }
            return methods[(t, name)] = r;
        }

        internal static bool Dispatch(GameObject go, string method, object arg, bool hasArg) {
            if (!go || !go.activeSelf) return false;
            bool any = false;
            foreach (var c in go.components.ToArray()) {
                if (!(c is MonoBehaviour mb) || mb.IsDead) continue;
                var r = Lookup(c.GetType(), method);
                var m = hasArg ? r[1] ?? r[0] : r[0] ?? r[1];
                if (m == null) continue;
                any = true;
                object[] args = null;
                if (m.GetParameters().Length == 1) {
                    if (!hasArg) { Error("Failed to call function " + method + " of class " + c.GetType().Name + ": it requires 1 parameter"); continue; }
                    args = new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
                }
                if (Call(mb, m, args) is IEnumerator e) StartCoroutine(mb, e, null);
            }
            return any;
        }

        // A sent value of another numeric or enum type is converted to the parameter's type.
        static object Convert(object a, Type t) {
            if (a == null || t.IsInstanceOfType(a) || !(a is IConvertible)) return a;
            if (t.IsEnum) return Enum.ToObject(t, System.Convert.ToInt64(a, CultureInfo.InvariantCulture));
            if (t == typeof(int)) return (int)System.Convert.ToDouble(a, CultureInfo.InvariantCulture);
            if (t.IsPrimitive) return System.Convert.ChangeType(a, t, CultureInfo.InvariantCulture);
            return a;
        }

        // ---- lifecycle ----
        internal static void AwakeAll(GameObject g) {
            for (int i = 0; i < g.components.Count && g.activeSelf && !g.destroyed; i++)
                if (g.components[i] is MonoBehaviour mb && !mb.awoken) {
                    mb.awoken = true;
                    var a = mb.Msgs.awake;
                    if (a != null) Call(mb, a, null);
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method) {
            if (routine == null) return null;
            if (!owner || !owner.gameObject.activeSelf) {
                Error("Coroutine couldn't be started because the game object '" + owner.go.objName + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c) {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { Error(ex.ToString()); more = false; }
            if (!more) { c.done = true; return; }
            c.resumeFrame = frame + 1;
            c.seq = ++seq;
            // Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame, whereas Unity holds a coroutine that yields another coroutine until that
            // one finishes.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }

        // Stops the coroutines owned by the components of g (or by the one component `only`).
        internal static void StopCoroutines(GameObject g, Component only) {
            foreach (var c in coroutines)
                if ((object)only != null ? ReferenceEquals(c.owner, only) : ReferenceEquals(c.owner.go, g)) c.done = true;
        }

        internal static void Destroy(Object obj, float t) {
            if (!obj) return;
            // A prefab, a component of one, or a Transform is silently ignored here, whereas Unity
            // logs an error for destroying an asset or a Transform.
            if (obj is GameObject g && !g.inScene || obj is Component c && (!c.go.inScene || c is Transform)) return;
            if (t > 0) timed.Add((obj, Time.now + t));
            else if (!doomed.Contains(obj)) doomed.Add(obj);
        }

        static void DestroyNow(Object obj) {
            if (!obj) return;
            if (obj is Component c) {
                if (c is MonoBehaviour mb && mb.awoken && mb.Msgs.onDestroy != null) Call(mb, mb.Msgs.onDestroy, null);
                StopCoroutines(null, c);
                c.go.components.Remove(c);
                c.compDead = true;
                return;
            }
            var g = (GameObject)obj;
            foreach (var x in g.components.ToArray())
                if (x is MonoBehaviour mb && mb.awoken && !mb.compDead && mb.Msgs.onDestroy != null) Call(mb, mb.Msgs.onDestroy, null);
            foreach (var ch in g.tf.children.ToArray()) DestroyNow(ch.go);
            StopCoroutines(g, null);
            g.destroyed = true;
            if (g.tf.parentT != null && !g.tf.parentT.go.destroyed) g.tf.parentT.children.Remove(g.tf);
        }
    }
}
