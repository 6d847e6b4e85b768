// Stand-in for the Unity engine: rendering-side data holders (Sprite, Material, Shader, Renderer,
// Camera, ParticleSystem, Animator). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A blank sprite is 100 x 100 units.
    public class Sprite : Object
    {
        public Sprite()
        {
            rect = new Rect(0f, 0f, 100f, 100f);
        }

        public Rect rect { get; private set; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
    }

    public class Renderer : Component
    {
        private Material materialValue;

        // Like Unity, the first read gives this renderer its own material instance.
        public Material material
        {
            get
            {
                if (materialValue == null)
                {
                    materialValue = new Material();
                }
                return materialValue;
            }
        }
    }

    public class Camera : Behaviour
    {
        public Camera()
        {
            orthographicSize = 5f;
        }

        // The first enabled active camera tagged MainCamera, else any enabled active camera.
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (!c.enabled)
                    {
                        continue;
                    }
                    if (c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                    if (any == null)
                    {
                        any = c;
                    }
                }
                return any;
            }
        }

        public float orthographicSize { get; set; }
        public float fieldOfView { get; set; }
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }
    }

    // Play/Stop/Pause set the playing state; particles are not simulated.
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission { get; set; }

        public bool IsAlive(bool withChildren)
        {
            return isPlaying;
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            isPlaying = true;
            ForChildren(withChildren, p => p.Play(false));
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            isPlaying = false;
            ForChildren(withChildren, p => p.Stop(false));
        }

        private void ForChildren(bool withChildren, Action<ParticleSystem> action)
        {
            if (!withChildren)
            {
                return;
            }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this))
                {
                    action(p);
                }
            }
        }
    }

    // Parameters and Play are accepted and not kept (nothing reads them back); no state machine runs.
    public class Animator : Behaviour
    {
        public float speed { get; set; }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
        }

        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
    }
}
