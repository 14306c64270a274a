// Stand-in for the Unity engine's sound, animation, effects and drawing (UnityEngine). There is no
// sound card and no renderer: an AudioSource keeps its state and remembers its last one-shot clip,
// an Animator keeps its parameters, and GUI.DrawTexture records what it drew (Host.LastDrawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>Not Unity API: the clip PlayOneShot played last.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public float speed { get; set; } = 1;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class ParticleSystem : Component { }

    public class Texture : Object { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset { get; set; }
    }

    public class TextMesh : Component { }

    public static class GUI
    {
        public static Color color { get; set; } = new Color(1, 1, 1, 1);

        public static void DrawTexture(Rect position, Texture image) => Host.LastDrawn = (position, image, color);
    }

    /// <summary>The alpha of a UI graphic, moved toward a target over game time by
    /// CrossFadeAlpha.</summary>
    public class CanvasRenderer
    {
        float from = 1, to = 1, start, duration;

        public float GetAlpha() =>
            duration <= 0 ? to : from + (to - from) * Mathf.Clamp((Time.time - start) / duration, 0, 1);

        internal void Fade(float alpha, float seconds)
        {
            from = GetAlpha();
            to = alpha;
            start = Time.time;
            duration = seconds;
        }
    }
}
