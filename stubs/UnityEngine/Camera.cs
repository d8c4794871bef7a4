// Stand-in for UnityEngine.Camera: maps screen pixels to world rays and back, orthographic or perspective, from its transform.
using System;

namespace UnityEngine {
    public class Camera : Behaviour {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        const float fieldOfView = 60;
        const float nearClipPlane = 0.3f;

        float Aspect => (float)Screen.width / Screen.height;
        float TanHalfFov => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // The ray starts on the near plane; an orthographic ray runs along the camera's forward.
        public Ray ScreenPointToRay(Vector3 p) {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            Quaternion rot = transform.rotation;
            if (orthographic) {
                Vector3 local = new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, nearClipPlane);
                return new Ray(transform.position + rot * local, rot * Vector3.forward);
            }
            Vector3 dir = new Vector3(nx * TanHalfFov * Aspect, ny * TanHalfFov, 1);
            return new Ray(transform.position + rot * (dir * nearClipPlane), rot * dir);
        }

        // Screen pixels (origin bottom left); z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 p) {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float nx, ny;
            if (orthographic) {
                nx = local.x / (orthographicSize * Aspect);
                ny = local.y / orthographicSize;
            } else {
                nx = local.x / (local.z * TanHalfFov * Aspect);
                ny = local.y / (local.z * TanHalfFov);
            }
            return new Vector3((nx + 1) * 0.5f * Screen.width, (ny + 1) * 0.5f * Screen.height, local.z);
        }
    }
}
