// Stand-in for UnityEngine.Object: the name, Unity null (a destroyed object equals null and is false), Destroy and Instantiate.
using System;

namespace UnityEngine {
    public class Object {
        internal string objName;
        public virtual string name => objName;
        internal virtual bool IsDead => false;

        public static bool operator ==(Object a, Object b) {
            bool an = (object)a == null || a.IsDead, bn = (object)b == null || b.IsDead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => (object)o != null && !o.IsDead;

        // Deferred to the end of the frame; with t > 0, after t seconds of scaled time.
        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        public static Object Instantiate(Object original) => Prefab.Clone(original, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Prefab.Clone(original, true, position, rotation);

        internal Object ShallowCopy() => (Object)MemberwiseClone();
    }
}
