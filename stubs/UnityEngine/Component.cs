// Stand-in for UnityEngine.Component, Behaviour, MonoBehaviour, Coroutine and WaitForSeconds.
using System;
using System.Collections;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject go;
        internal bool awoken, started, compDead;

        public override string name => go.name;
        internal override bool IsDead => compDead || go == null || go.destroyed;
        public GameObject gameObject => go;
        public Transform transform => go.tf;
        public string tag => go.tag;
        public bool active { get => go.active; set => go.active = value; }

        public Animation animation => go.animation;
        public AudioSource audio => go.audio;
        public Camera camera => go.GetComponent<Camera>();
        public Collider collider => go.collider;
        public Renderer renderer => go.renderer;
        public Rigidbody rigidbody => go.GetComponent<Rigidbody>();
        public ParticleEmitter particleEmitter => go.GetComponent<ParticleEmitter>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component[] GetComponentsInChildren(Type type) => go.GetComponentsInChildren(type);
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);

        // Called once the whole prefab is built (after its inspector values are set).
        internal virtual void OnLoaded() { }
        // Called on a fresh MemberwiseClone so it can copy its own mutable containers.
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        Engine.Msgs msgs;
        internal Engine.Msgs Msgs => msgs ??= Engine.MsgsOf(GetType());

        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) {
            var m = Engine.Lookup(GetType(), methodName)[0];
            if (m == null) { Engine.Error("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name); return null; }
            return Engine.StartCoroutine(this, Engine.Call(this, m, null) as IEnumerator, methodName);
        }
        public void StopCoroutine(string methodName) {
            foreach (var c in Engine.coroutines)
                if (c.owner == this && c.method == methodName) c.done = true;
        }
    }

    public sealed class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal int resumeFrame;
        internal double resumeAt;
        internal long seq;
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
