// Stand-in for the Flurry analytics plug-in (namespace Analytics): LogEvent writes the event to the log.
using UnityEngine;

namespace Analytics
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
                return instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>
    {
        public void LogEvent(string eventName) { Debug.Log("Flurry event: " + eventName); }
    }
}
