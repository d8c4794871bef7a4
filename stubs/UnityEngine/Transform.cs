// Stand-in for UnityEngine.Transform: the hierarchy and the local/world pose (position, rotation, scale).
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position {
            get => parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        // Rotation is ignored for the scale of a child under a rotated parent (enough for this game).
        public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

        public Vector3 forward => rotation * Vector3.forward;

        // Setting the parent keeps the world pose.
        public Transform parent {
            get => parentT;
            set {
                if (value == parentT) return;
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                localScl = value == null ? s : Div(s, value.lossyScale, s);
            }
        }

        public Vector3 TransformPoint(Vector3 p) {
            Vector3 v = localPos + localRot * Vector3.Scale(localScl, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p) {
            Vector3 v = parentT == null ? p : parentT.InverseTransformPoint(p);
            return Div(Quaternion.Inverse(localRot) * (v - localPos), localScl, Vector3.zero);
        }
        // a / b per axis; where b is 0, the axis of `zero` is used.
        static Vector3 Div(Vector3 a, Vector3 b, Vector3 zero) => new Vector3(
            b.x != 0 ? a.x / b.x : zero.x, b.y != 0 ? a.y / b.y : zero.y, b.z != 0 ? a.z / b.z : zero.z);

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        public void Translate(Vector3 v) => Translate(v, Space.Self);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(Vector3 v, Space relativeTo) => position += relativeTo == Space.World ? v : rotation * v;

        public void Rotate(Vector3 euler) => localRot = localRot * Quaternion.Euler(euler);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        // Direct children only, inactive ones too.
        internal Transform Find(string name) {
            // Only a plain name is matched here: a path such as "a/b" is compared whole against
            // each child's name and gives null, while Unity's Transform.Find follows such a path
            // down through the hierarchy.
            foreach (var c in children) if (!c.IsDead && c.go.objName == name) return c;
            return null;
        }
        public Transform FindChild(string name) => Find(name);
    }
}
