// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: the touches and key the host sets for the next frame.
namespace UnityEngine {
    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum KeyCode { Escape = 27 }

    public struct Touch {
        // The host makes the frame's touches.
        public Touch(int fingerId, Vector2 position, TouchPhase phase) {
            this.fingerId = fingerId; this.position = position; this.phase = phase;
        }
        public int fingerId { get; }
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    public static class Input {
        public static int touchCount => Engine.touches.Count;
        public static Touch[] touches => Engine.touches.ToArray();
        public static Touch GetTouch(int index) => Engine.touches[index];
        public static bool GetKey(KeyCode key) => Engine.key == key;
    }
}
