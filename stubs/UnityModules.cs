// Stand-in for the Unity engine's modules that the game touches: UI Image, the EventSystem's pointer
// handlers, SceneManager (records the scenes loaded), NavMeshAgent (moves its object straight to
// its destination at its speed) and Unity Ads (Advertisement: no ad server, "no fill" until the
// FillRequests switch is on; a shown ad reports its result through the ShowOptions callback).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        internal static readonly List<int> loaded = new List<int> { 0 };
        public static int sceneCount { get { return loaded.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene { buildIndex = loaded[index] }; }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) loaded.Clear();
            loaded.Add(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        public Vector3 velocity { get; private set; }
        bool hasPath;

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void Stop(bool stopUpdates) { isStopped = true; velocity = Vector3.zero; }

        internal void Step(float dt)
        {
            Vector3 to = destination - transform.position;
            if (!hasPath || isStopped || to.magnitude <= Math.Max(stoppingDistance, 1e-3f) || dt <= 0) { velocity = Vector3.zero; return; }
            float step = Math.Min(speed * dt, to.magnitude - stoppingDistance);
            velocity = to.normalized * (step / dt);
            transform.position += to.normalized * step;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static bool FillRequests;
        public static bool IsReady(string placementId) { return FillRequests; }
        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Unity Ads: showing " + placementId);
            if (options != null && options.resultCallback != null)
                options.resultCallback(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
