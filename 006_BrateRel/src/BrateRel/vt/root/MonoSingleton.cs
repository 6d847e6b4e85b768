using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// One component of type T for the whole game: the one in the scene, or one made on a kept
    /// object of its own.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)FindObjectOfType(typeof(T));
                }
                if (instance == null)
                {
                    GameObject host = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(host);
                    instance = host.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}
