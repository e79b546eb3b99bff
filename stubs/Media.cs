// A plain stand-in for the Unity engine's media and UI components: they keep the state the game's
// scripts set and read; nothing is drawn, animated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Texture2D : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once set, because nothing ends playback here; in Unity it turns
        /// false when the clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Animator)base.CopyTo(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class RawImage : Graphic
    {
        public Texture2D texture;
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>Kept between 0 and 1, as the slider clamps it.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, 1);
        }
    }
}
