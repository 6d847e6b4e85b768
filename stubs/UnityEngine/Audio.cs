// Stand-in for the Unity engine: AudioSource and AudioClip as data holders (no sound is made).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    // Play sets isPlaying, Stop and Pause clear it; a clip never ends by itself.
    public class AudioSource : Behaviour
    {
        private float volumeValue = 1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }

        // Unity 4's name for the 2D/3D blend.
        public float panLevel { get; set; }

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Mathf.Clamp01(value); }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }
}
