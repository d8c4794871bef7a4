// Stand-in for UnityEngine.Resources and AsyncOperation, the prefab file reader and Instantiate's deep copy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {
    public sealed class AsyncOperation { }

    public static class Resources {
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

        // Resources/<path>.prefab beside the program; null when there is no such file.
        public static Object Load(string path) {
            if (cache.TryGetValue(path, out var g)) return g;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            try { return Prefab.Parse(path, File.ReadAllLines(file)); }
            catch { cache.Remove(path); throw; }
        }

        /// <summary>
        /// Nothing is freed here, and the returned operation carries nothing, where Unity unloads
        /// assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    internal static class Prefab {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Dictionary<Type, FieldInfo[]> refFields = new Dictionary<Type, FieldInfo[]>();

        // Format: `Name [tag=T] [layer=N] [active=false] [pos=x,y,z] [rot=x,y,z] [scale=x,y,z] : Comp ... [Comp.member=value] ...`,
        // two spaces of indent per child level, `#` comment lines.
        internal static GameObject Parse(string path, string[] lines) {
            var stack = new List<GameObject>();
            var byName = new Dictionary<string, GameObject>();
            var sets = new List<(Component c, string member, string value, int line)>();
            GameObject root = null;
            for (int ln = 0; ln < lines.Length; ln++) {
                string line = lines[ln].TrimEnd();
                string body = line.TrimStart();
                if (body.Length == 0 || body[0] == '#') continue;
                int depth = (line.Length - body.Length) / 2;
                var tok = Tokens(body);
                var g = new GameObject(tok[0]);
                int i = 1;
                for (; i < tok.Count && tok[i] != ":"; i++) {
                    string k = Key(tok[i], out string v);
                    switch (k) {
                        case "tag": g.tag = v; break;
                        case "layer": g.layer = int.Parse(v, CultureInfo.InvariantCulture); break;
                        case "active": g.activeSelf = bool.Parse(v); break;
                        case "pos": g.tf.localPos = (Vector3)Value(v, typeof(Vector3), null); break;
                        case "rot": g.tf.localRot = (Quaternion)Value(v, typeof(Quaternion), null); break;
                        case "scale": g.tf.localScl = (Vector3)Value(v, typeof(Vector3), null); break;
                        default: throw Bad(path, ln, "unknown attribute " + tok[i]);
                    }
                }
                for (i++; i < tok.Count; i++) {
                    string t = tok[i];
                    int eq = t.IndexOf('='), dot = t.IndexOf('.');
                    if (eq < 0) { g.AddComponent(TypeOf(t) ?? throw Bad(path, ln, "unknown component " + t)); continue; }
                    if (dot < 0 || dot > eq) throw Bad(path, ln, "bad member " + t);
                    var c = g.GetComponent(t.Substring(0, dot)) ?? throw Bad(path, ln, "no component for " + t);
                    sets.Add((c, t.Substring(dot + 1, eq - dot - 1), t.Substring(eq + 1), ln));
                }
                if (depth > stack.Count || depth > 0 && root == null) throw Bad(path, ln, "bad indent");
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth == 0) {
                    if (root != null) throw Bad(path, ln, "second root");
                    root = g;
                    Resources.cache[path] = g;
                } else {
                    g.tf.parentT = stack[depth - 1].tf;
                    stack[depth - 1].tf.children.Add(g.tf);
                }
                stack.Add(g);
                byName.TryAdd(g.objName, g);
            }
            if (root == null) throw Bad(path, 0, "empty prefab");
            foreach (var (c, member, value, ln) in sets) {
                try { Set(c, member, value, byName); }
                catch (Exception ex) when (!(ex is FormatException && ex.Message.StartsWith("prefab"))) {
                    throw Bad(path, ln, c.GetType().Name + "." + member + "=" + value + ": " + ex.Message);
                }
            }
            var all = new List<GameObject>();
            root.Collect(all, true);
            foreach (var g in all) foreach (var c in g.components.ToArray()) c.OnLoaded();
            return root;
        }

        static Exception Bad(string path, int ln, string msg) => new FormatException("prefab " + path + ":" + (ln + 1) + ": " + msg);

        static string Key(string t, out string v) {
            int eq = t.IndexOf('=');
            v = eq < 0 ? "" : t.Substring(eq + 1);
            return eq < 0 ? t : t.Substring(0, eq);
        }

        // Splits on spaces; double quotes group a value with spaces (the quotes are dropped).
        static List<string> Tokens(string s) {
            var r = new List<string>();
            var b = new StringBuilder();
            bool q = false, has = false;
            foreach (char ch in s) {
                if (ch == '"') { q = !q; has = true; }
                else if (char.IsWhiteSpace(ch) && !q) { if (has) r.Add(b.ToString()); b.Clear(); has = false; }
                else { b.Append(ch); has = true; }
            }
            if (has) r.Add(b.ToString());
            return r;
        }

        // Component class by simple name, in the stand-ins and the assemblies that use them.
        static Type TypeOf(string name) {
            if (types.TryGetValue(name, out var t)) return t;
            string stubs = typeof(Component).Assembly.GetName().Name;
            foreach (var a in Assemblies()) {
                if (a.GetName().Name != stubs && !a.GetReferencedAssemblies().Any(n => n.Name == stubs)) continue;
                t = a.GetTypes().FirstOrDefault(x => x.Name == name && !x.IsNested && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            return types[name] = t;
        }

        // The loaded assemblies and, transitively, the non-framework assemblies they reference (the game may not be loaded yet).
        static IEnumerable<Assembly> Assemblies() {
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0) {
                var a = queue.Dequeue();
                if (!seen.Add(a.GetName().Name)) continue;
                yield return a;
                foreach (var n in a.GetReferencedAssemblies()) {
                    if (seen.Contains(n.Name) || n.Name.StartsWith("System") || n.Name.StartsWith("Microsoft") || n.Name == "netstandard" || n.Name == "mscorlib") continue;
                    Assembly r = null;
                    try { r = Assembly.Load(n); } catch (Exception) { }
                    if (r != null) queue.Enqueue(r);
                }
            }
        }

        static void Set(Component c, string member, string value, Dictionary<string, GameObject> byName) {
            for (var t = c.GetType(); t != null; t = t.BaseType) {
                var f = t.GetField(member, All);
                if (f != null) { f.SetValue(c, Value(value, f.FieldType, byName)); return; }
                var p = t.GetProperty(member, All);
                if (p != null && p.SetMethod != null) { p.SetValue(c, Value(value, p.PropertyType, byName)); return; }
            }
            throw new MissingMemberException("no such field or property");
        }

        static object Value(string s, Type t, Dictionary<string, GameObject> byName) {
            if (s.StartsWith("@") && byName != null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) {
                var g = byName[s.Substring(1)];
                return t == typeof(GameObject) ? g : g.GetComponent(t);
            }
            if (t == typeof(string)) return s;
            if (t.IsArray) {
                var parts = s.Split(';', StringSplitOptions.RemoveEmptyEntries);
                var a = Array.CreateInstance(t.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Value(parts[i], t.GetElementType(), byName), i);
                return a;
            }
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(bool)) return bool.Parse(s);
            if (t.IsPrimitive) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color)) {
                float[] f = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                if (t == typeof(Vector2)) return new Vector2(f[0], f[1]);
                if (t == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
                if (t == typeof(Color)) return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
                return Quaternion.Euler(f[0], f[1], f[2]);
            }
            var parse = t.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                null, new[] { typeof(string) }, null);
            if (parse == null) throw new FormatException("no conversion to " + t.Name);
            return parse.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { s }, null);
        }

        // ---- Instantiate: deep copy of the tree, references into it remapped, registered, then Awake ----
        internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot) {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<Object, Object>();
            var all = new List<GameObject>();
            var root = Copy(src, null, map, all);
            root.objName = src.objName + "(Clone)";
            if (place) { root.tf.localPos = pos; root.tf.localRot = rot; }
            foreach (var g in all) foreach (var c in g.components) Remap(c, map);
            foreach (var g in all) foreach (var c in g.components.ToArray()) c.OnCloned();
            foreach (var g in all) { g.inScene = true; g.bornFrame = Engine.frame; Engine.scene.Add(g); }
            foreach (var g in all) if (g.activeSelf) Engine.AwakeAll(g);
            return original is Component oc ? map[oc] : root;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> all) {
            var g = new GameObject { objName = src.objName, tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
            map[src] = g;
            all.Add(g);
            foreach (var c in src.components) {
                if (c.compDead) continue;
                var k = (Component)c.ShallowCopy();
                k.go = g; k.awoken = k.started = false;
                g.components.Add(k);
                map[c] = k;
                if (k is Transform t) {
                    t.children = new List<Transform>();
                    t.parentT = parent;
                    parent?.children.Add(t);
                }
            }
            foreach (var ch in src.tf.children.ToArray()) if (!ch.go.destroyed) Copy(ch.go, g.tf, map, all);
            return g;
        }

        // Fields holding a GameObject or a component of the copied tree point to the copy; arrays are copied.
        static void Remap(Component c, Dictionary<Object, Object> map) {
            if (c is Transform) return;
            foreach (var f in RefFields(c.GetType())) {
                object v = f.GetValue(c);
                // Only array fields and single GameObject or component fields are remapped. A List
                // of objects is not among the fields gathered, so it keeps pointing at the
                // originals, where Unity's Instantiate remaps serialized lists too.
                if (v is Array a) {
                    a = (Array)a.Clone();
                    if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object o && map.TryGetValue(o, out var n)) a.SetValue(n, i);
                    f.SetValue(c, a);
                } else if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
            }
        }

        static FieldInfo[] RefFields(Type type) {
            if (refFields.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(All))
                    if (!f.IsInitOnly && (f.FieldType.IsArray || f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
                        list.Add(f);
            return refFields[type] = list.ToArray();
        }
    }
}
