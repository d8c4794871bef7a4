// Stand-in for UnityEngine.AndroidJavaClass/AndroidJavaObject: the Java side, an SMS billing service, is not rebuilt; it answers every request unpaid.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine {
    public class AndroidJavaObject {
        // The reply to a purchase request; only a test may set "sure" (Engine.Reset puts back "cancel").
        internal static string answer = "cancel";

        internal AndroidJavaObject() { }

        public FieldType GetStatic<FieldType>(string fieldName) =>
            typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject() : default;

        // "sendMessage"(n) asks for SMS purchase n; the reply reaches the scene's JSAndroidReceive next frame.
        public void Call(string methodName, params object[] args) {
            if (methodName != "sendMessage") return;
            Console.WriteLine("SMS request " + (args.Length > 0 ? args[0] : ""));
            Engine.NextFrame(() => {
                foreach (var g in Engine.scene.ToArray())
                    if (!g.destroyed && g.GetComponent("JSAndroidReceive") != null) Engine.Dispatch(g, "ReceiveMessgae", answer, true);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) { }
    }
}
