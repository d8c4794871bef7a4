// Stand-in for UnityEngine's animation, audio and rendering parts (Animation, AnimationState, AudioSource, AudioClip, Renderer, Material, Texture, Texture2D, Light, ParticleEmitter): they keep what is set, with clip times run by Time.time.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
    public class AnimationState {
        public float length { get; internal set; }
        public float speed { get; set; } = 1;
        public int layer { get; set; }
        internal float end;
        internal float Duration => speed == 0 ? float.PositiveInfinity : length / Math.Abs(speed);
        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    public class Animation : Behaviour {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        // The prefab's clip list, "walk:1,attack:1" (clip name:length in seconds).
        internal string clips {
            set {
                states.Clear();
                foreach (string c in value.Split(',', StringSplitOptions.RemoveEmptyEntries)) {
                    string[] p = c.Split(':');
                    string n = p[0].Trim();
                    states[n] = new AnimationState { length = p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 1 };
                }
            }
        }

        internal override void OnCloned() {
            var copy = new Dictionary<string, AnimationState>();
            foreach (var kv in states) copy[kv.Key] = kv.Value.Copy();
            states = copy;
        }

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        public bool isPlaying {
            get {
                foreach (AnimationState s in states.Values) if (s.end > Time.time) return true;
                return false;
            }
        }

        public bool Play(string name) {
            AnimationState s = this[name];
            if (s == null) return false;
            // Every clip is stopped whatever its layer, while Unity's Play by default stops only
            // the clips in the same layer.
            Stop();
            s.end = Time.time + s.Duration;
            return true;
        }

        /// <summary>
        /// There is no blending. The clip starts at once and the others stop, where Unity fades
        /// them over 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string name) => Play(name);

        // Starts when everything playing now has ended.
        public AnimationState PlayQueued(string name) {
            AnimationState s = this[name];
            if (s == null) return null;
            float start = Time.time;
            foreach (AnimationState o in states.Values) start = Math.Max(start, o.end);
            s.end = start + s.Duration;
            return s;
        }

        public AnimationState CrossFadeQueued(string name) => PlayQueued(name);

        public void Stop() {
            foreach (AnimationState s in states.Values) s.end = 0;
        }
    }

    public class AudioClip {
        internal string name;
        internal float length;

        // "name:seconds" (60 s when the length is left out).
        internal static AudioClip Parse(string s) {
            string[] p = s.Split(':');
            return new AudioClip { name = p[0], length = p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 60 };
        }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        bool playing;
        float start, oneShotEnd;

        // Playing from Play until the clip has run (a looping clip until Stop), or while a one-shot sounds.
        public bool isPlaying =>
            (playing && clip != null && (loop || Time.time < start + clip.length)) || Time.time < oneShotEnd;

        public void Play() {
            playing = true;
            start = Time.time;
        }

        public void Stop() {
            playing = false;
            oneShotEnd = 0;
        }

        public void PlayOneShot(AudioClip c) {
            if (c != null) oneShotEnd = Math.Max(oneShotEnd, Time.time + c.length);
        }
    }

    public class Texture {
        internal string name;
    }

    public class Texture2D : Texture {
        // A blank placeholder of the given name.
        internal static Texture2D Parse(string name) => new Texture2D { name = name };
    }

    public class Material {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }

        public Color color {
            get => colors.TryGetValue("_Color", out Color c) ? c : Color.white;
            set => colors["_Color"] = value;
        }

        public void SetColor(string name, Color c) => colors[name] = c;

        internal Material Copy() {
            var m = new Material { mainTexture = mainTexture, mainTextureOffset = mainTextureOffset };
            foreach (var kv in colors) m.colors[kv.Key] = kv.Value;
            return m;
        }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public Material material { get; private set; } = new Material();

        internal override void OnCloned() => material = material.Copy();
    }

    public class Light : Behaviour {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float range { get; set; } = 10;
    }

    public class ParticleEmitter : Component {
        public bool emit { get; set; } = true;
    }
}
