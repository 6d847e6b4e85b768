// Stand-in for the Unity engine: AudioSource and AudioClip as data holders (no sound is made).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; }
        public int frequency { get; set; }
    }

    // Play sets isPlaying, Stop and Pause clear it; a clip never ends by itself.
    public class AudioSource : Behaviour
    {
        private float volumeValue = 1f;

        public AudioSource()
        {
            pitch = 1f;
            playOnAwake = true;
            spatialBlend = 0f;
            panLevel = 1f;
        }

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; }
        public bool playOnAwake { get; set; }
        public float time { get; set; }
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public int priority { get; set; }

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

        public void Play(ulong delay)
        {
            isPlaying = true;
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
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

        public void UnPause()
        {
            isPlaying = true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }
}
