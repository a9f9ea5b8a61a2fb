using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// One MonoBehaviour of type T for the whole program. Instance finds it, or creates it on demand
    /// on a GameObject of its own that survives scene loads. Once the application quits, Instance
    /// returns null instead of creating a new object.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T mInstance;

        public static bool applicationIsQuitting = false;

        public static T Instance
        {
            get
            {
                if (applicationIsQuitting)
                {
                    return null;
                }

                if (mInstance == null)
                {
                    mInstance = (T)FindObjectOfType(typeof(T));
                    if (mInstance == null)
                    {
                        GameObject singleton = new GameObject("(singleton) " + typeof(T).Name);
                        mInstance = singleton.AddComponent<T>();
                        DontDestroyOnLoad(singleton);
                    }
                }

                return mInstance;
            }
        }

        protected virtual void OnApplicationQuit()
        {
            applicationIsQuitting = true;
        }
    }
}
