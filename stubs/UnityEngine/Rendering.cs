// Stand-in for the Unity engine: rendering-side data holders (Sprite, Texture, Material, Shader,
// Renderer, SpriteRenderer, Camera, ParticleSystem, Animator, Animation). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D() : this(2, 2)
        {
        }

        public bool LoadImage(byte[] data)
        {
            return data != null && data.Length > 0;
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }

    public class RenderTexture : Texture
    {
    }

    // A blank sprite is 100 x 100 units.
    public class Sprite : Object
    {
        public Sprite()
        {
            rect = new Rect(0f, 0f, 100f, 100f);
            pivot = new Vector2(50f, 50f);
            pixelsPerUnit = 100f;
        }

        public Rect rect { get; set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; set; }
        public float pixelsPerUnit { get; set; }
        public Texture2D texture { get; set; }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }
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
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material()
        {
            color = Color.white;
        }

        public Material(Shader shader) : this()
        {
            this.shader = shader;
        }

        public Material(Material source) : this()
        {
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
        }

        public Shader shader { get; set; }
        public Color color { get; set; }
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; }

        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetInt(string name, int value) { properties[name] = value; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }

        public Color GetColor(string name)
        {
            object v;
            return properties.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white;
        }

        public float GetFloat(string name)
        {
            object v;
            return properties.TryGetValue(name, out v) && v is float ? (float)v : 0f;
        }

        public bool HasProperty(string name)
        {
            return properties.ContainsKey(name);
        }
    }

    public class Renderer : Component
    {
        private Material materialValue;

        public Renderer()
        {
            enabled = true;
        }

        public bool enabled { get; set; }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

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
            set { materialValue = value; }
        }

        public Material sharedMaterial
        {
            get { return material; }
            set { materialValue = value; }
        }

        public Material[] materials
        {
            get { return new[] { material }; }
            set { materialValue = value != null && value.Length > 0 ? value[0] : null; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public SpriteRenderer()
        {
            color = Color.white;
        }

        public Sprite sprite { get; set; }
        public Color color { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        public Camera()
        {
            orthographic = true;
            orthographicSize = 5f;
            fieldOfView = 60f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            backgroundColor = Color.black;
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

        public static Camera current { get { return main; } }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } set { } }
    }

    // Play/Stop/Pause set the playing state; particles are not simulated.
    public class ParticleSystem : Component
    {
        public ParticleSystem()
        {
            enableEmission = true;
            loop = true;
            startLifetime = 5f;
            duration = 5f;
            startSize = 1f;
            startSpeed = 5f;
            startColor = Color.white;
            playbackSpeed = 1f;
        }

        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped { get { return !isPlaying && !isPaused; } }
        public bool isEmitting { get { return isPlaying && enableEmission; } }
        public bool enableEmission { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float duration { get; set; }
        public float startLifetime { get; set; }
        public float startSize { get; set; }
        public float startSpeed { get; set; }
        public float startDelay { get; set; }
        public Color startColor { get; set; }
        public float playbackSpeed { get; set; }
        public float time { get; set; }
        public int particleCount { get { return 0; } }
        public int maxParticles { get; set; }

        public bool IsAlive()
        {
            return isPlaying;
        }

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
            isPaused = false;
            ForChildren(withChildren, p => p.Play(false));
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            isPlaying = false;
            isPaused = false;
            ForChildren(withChildren, p => p.Stop(false));
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            isPlaying = false;
            isPaused = true;
            ForChildren(withChildren, p => p.Pause(false));
        }

        public void Clear()
        {
        }

        public void Clear(bool withChildren)
        {
        }

        public void Emit(int count)
        {
        }

        public void Simulate(float t)
        {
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

    public class RuntimeAnimatorController : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    // Parameters and Play are accepted and not kept (nothing reads them back); no state machine runs.
    public class Animator : Behaviour
    {
        public Animator()
        {
            speed = 1f;
        }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; }
        public bool applyRootMotion { get; set; }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
        }

        public void Play(int stateNameHash)
        {
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public void SetTrigger(string name) { }
        public void ResetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
        public void SetFloat(string name, float value) { }
        public void SetBool(int id, bool value) { }
        public void SetInteger(int id, int value) { }
        public void SetFloat(int id, float value) { }
        public void SetTrigger(int id) { }
    }

    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool playAutomatically { get; set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public bool Play(string animation)
        {
            isPlaying = true;
            return true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public bool IsPlaying(string name)
        {
            return isPlaying;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }
}
