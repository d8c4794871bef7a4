// Stand-in for UnityEngine.GameObject: components, Unity 3 per-object `active`, tags, Find, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal int layer, bornFrame;
        internal bool activeSelf = true, destroyed, inScene;

        internal GameObject(string name) {
            objName = name;
            AddComponent(typeof(Transform));
        }
        // A clone's shell: CORE adds the copied components.
        internal GameObject() { }

        internal override bool IsDead => destroyed;
        internal Transform tf => (Transform)components[0];
        public string tag { get; internal set; } = "Untagged";
        public GameObject gameObject => this;
        public Transform transform => tf;

        // Unity 3: the object's own flag; no inheritance from the parent.
        public bool active { get => activeSelf; set => SetActive(value, false); }
        public void SetActiveRecursively(bool state) => SetActive(state, true);

        void SetActive(bool v, bool recursive) {
            var all = new List<GameObject>();
            Collect(all, recursive);
            var was = new bool[all.Count];
            for (int i = 0; i < all.Count; i++) { was[i] = all[i].activeSelf; all[i].activeSelf = v; }
            for (int i = 0; i < all.Count; i++) {
                var g = all[i];
                if (!g.inScene || g.destroyed || was[i] == v) continue;
                if (v) Engine.AwakeAll(g); else Engine.StopCoroutines(g, null);
            }
        }

        internal void Collect(List<GameObject> all, bool recursive) {
            all.Add(this);
            if (recursive) foreach (var c in tf.children) c.go.Collect(all, true);
        }

        internal Component AddComponent(Type t) {
            if (t == typeof(Transform) && components.Count > 0) return tf;
            var c = (Component)Activator.CreateInstance(t);
            c.go = this;
            components.Add(c);
            return c;
        }

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();

        public Component GetComponent(Type type) {
            foreach (var c in components) if (!c.compDead && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type) {
            foreach (var c in components) if (!c.compDead && c.GetType().Name == type) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // Self and every active descendant.
        public Component[] GetComponentsInChildren(Type type) => InChildren(type).ToArray();
        public T[] GetComponentsInChildren<T>() where T : Component => InChildren(typeof(T)).ConvertAll(c => (T)c).ToArray();
        List<Component> InChildren(Type type) {
            var all = new List<GameObject>();
            Collect(all, true);
            var r = new List<Component>();
            foreach (var g in all)
                if (g == this || g.activeSelf)
                    foreach (var c in g.components) if (!c.compDead && type.IsInstanceOfType(c)) r.Add(c);
            return r;
        }

        public void SendMessage(string methodName) => Send(methodName, null, false);
        public void SendMessage(string methodName, object value) => Send(methodName, value, true);
        void Send(string method, object arg, bool hasArg) {
            if (!Engine.Dispatch(this, method, arg, hasArg))
                Engine.Error("SendMessage " + method + " has no receiver! (" + name + ")");
        }

        // This object and its active descendants.
        public void BroadcastMessage(string methodName) {
            var all = new List<GameObject>();
            Collect(all, true);
            bool any = false;
            foreach (var g in all) any |= Engine.Dispatch(g, methodName, null, false);
            if (!any) Engine.Error("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
        }

        // Active scene objects only.
        public static GameObject Find(string name) {
            foreach (var g in Engine.scene) if (g.activeSelf && !g.destroyed && g.objName == name) return g;
            return null;
        }
        /// <summary>
        /// Gives an empty array for a tag no object carries, even one never defined, whereas Unity
        /// throws for a tag missing from its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.FindAll(g => g.activeSelf && !g.destroyed && g.tag == tag).ToArray();
    }
}
