// The start program's part of the Unity player and the phone: it makes the scene's objects, runs the frame loop
// and turns typed commands into touches, keys and application events. The tests boot the game through it too.
using System;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class GameHost {
    public const float FRAME = 0.02f;

    // The scene holds a GameMain object and a JSAndroidReceive object for the Android side's replies. The game's
    // static fields go back to their start values first, as in a new process.
    public static void Boot(string dataDir, int seed) {
        Engine.Reset(dataDir, seed);
        foreach (Type t in typeof(GameMain).Assembly.GetTypes()) {
            if (t.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer == null) continue;
            // A type initializer that has run once is run again through a call of its own.
            DynamicMethod cctor = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
            ILGenerator il = cctor.GetILGenerator();
            il.Emit(OpCodes.Call, t.TypeInitializer);
            il.Emit(OpCodes.Ret);
            cctor.Invoke(null, null);
        }
        Engine.CreateObject("GameMain", typeof(GameMain));
        Engine.CreateObject("JSAndroidReceive", typeof(JSAndroidReceive));
    }

    public static void Step() {
        if (!Engine.quitRequested) Engine.Step();
    }

    public static void Wait(float seconds) {
        for (int i = (int)Math.Round(seconds / FRAME); i > 0 && !Engine.quitRequested; i--) Step();
    }

    static void Frame(TouchPhase phase, Vector2 pos) {
        Engine.touches.Clear();
        Engine.touches.Add(new Touch(0, pos, phase));
        Step();
        Engine.touches.Clear();
    }

    public static void Touch(float x, float y) {
        Frame(TouchPhase.Began, new Vector2(x, y));
        Frame(TouchPhase.Ended, new Vector2(x, y));
    }

    public static void Drag(float x1, float y1, float x2, float y2, float seconds) {
        Frame(TouchPhase.Began, new Vector2(x1, y1));
        Frame(TouchPhase.Moved, new Vector2(x2, y2));
        for (int i = (int)Math.Round(seconds / FRAME); i > 0; i--) Frame(TouchPhase.Stationary, new Vector2(x2, y2));
        Frame(TouchPhase.Ended, new Vector2(x2, y2));
    }

    // A touch over the centre of the active object's collider, seen through the GUI camera; the game's own
    // raycast decides what it hits.
    public static bool Tap(string name) {
        GameObject go = GameObject.Find(name);
        if (go == null || go.collider == null) {
            Console.WriteLine("tap: no active object with a collider named " + name);
            return false;
        }
        Camera cam = (Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera));
        Vector3 p = cam.WorldToScreenPoint(go.collider.bounds.center);
        Touch(p.x, p.y);
        return true;
    }

    public static void Key(KeyCode key) {
        Engine.key = key;
        Step();
        Engine.key = null;
    }

    // What the screen shows: each active text and each active button whose renderer is not switched off, in scene order.
    public static string Screen() {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject go in Engine.scene.ToArray()) {
            if (!go.active || go.renderer != null && !go.renderer.enabled) continue;
            SpriteText text = go.GetComponent<SpriteText>();
            // A colour code written into a text (a Color added to a string) colours what follows; it is not shown.
            if (text != null && !string.IsNullOrEmpty(text.Text)) sb.AppendLine("text " + go.name + ": " + Regex.Replace(text.Text, @"RGBA\([^)]*\)", ""));
            if (go.GetComponent(typeof(UIButton)) != null) sb.AppendLine("button " + go.name);
        }
        return sb.ToString();
    }

    public static string Prefs() {
        return PlayerPrefs.Dump();
    }

    // One command line; returns false when the run should end.
    public static bool Run(string line) {
        int hash = line.IndexOf('#');
        if (hash >= 0) line = line.Substring(0, hash);
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return !Engine.quitRequested;
        Func<int, float> f = i => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a[0]) {
        case "wait": Wait(f(1)); break;
        case "tap": Tap(a[1]); break;
        case "touch": Touch(f(1), f(2)); break;
        case "drag": Drag(f(1), f(2), f(3), f(4), f(5)); break;
        case "key": if (a[1] == "escape") Key(KeyCode.Escape); break;
        case "screen": Console.Write(Screen()); break;
        case "prefs": Console.Write(Prefs()); break;
        case "pause": Engine.Broadcast("OnApplicationPause", true, true); break;
        case "resume": Engine.Broadcast("OnApplicationPause", false, true); break;
        case "quit": Engine.quitRequested = true; break;
        default: Console.WriteLine("unknown command: " + a[0]); break;
        }
        return !Engine.quitRequested;
    }

    // Application.Quit and the quit command both end the run after OnApplicationQuit.
    public static void End() {
        Engine.Broadcast("OnApplicationQuit", null, false);
    }
}
