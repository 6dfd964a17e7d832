// Stand-in for the Unity engine: audio that lasts its clip's length in game time, and the UI components.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Only the name and the length in seconds are kept. channels and stream are ignored and
        /// the clip holds no sample data, unlike Unity's.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class AudioSource : Behaviour
    {
        List<float> shots = new List<float>();
        float clipEnd;
        bool playing;
        float pausedAt = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        /// <summary>The last clip started by Play or PlayOneShot.</summary>
        public AudioClip lastPlayed { get; private set; }

        public bool isPlaying => isActiveAndEnabled && pausedAt < 0f
            && (playing && (loop || Time.time < clipEnd) || shots.Any(end => Time.time < end));

        public void Play()
        {
            pausedAt = -1f;
            playing = clip != null;
            clipEnd = Time.time + (clip?.length ?? 0f);
            lastPlayed = clip;
        }

        /// <summary>
        /// volumeScale is ignored here, unlike Unity, where it scales the shot's loudness.
        /// </summary>
        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
            if (shot == null) return;
            shots.Add(Time.time + shot.length);
            lastPlayed = shot;
        }

        public void Stop()
        {
            playing = false;
            shots.Clear();
            pausedAt = -1f;
        }

        public void Pause()
        {
            if (pausedAt < 0f) pausedAt = Time.time;
        }

        public void UnPause()
        {
            if (pausedAt < 0f) return;
            float paused = Time.time - pausedAt;
            clipEnd += paused;
            shots = shots.Select(end => end + paused).ToList();
            pausedAt = -1f;
        }

        internal override Component Clone()
        {
            AudioSource copy = (AudioSource)base.Clone();
            copy.shots = new List<float>();
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public bool isFocused { get; private set; }
        public void ActivateInputField() => isFocused = true;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
    }
}
