using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A MonoBehaviour of which there is one: the first use makes a GameObject with the component,
    /// so the engine calls its Awake and Update.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get { return getInstance(); }
        }

        public static T getInstance()
        {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}
