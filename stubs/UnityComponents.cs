// Stand-in for the Unity engine's Animator (parameters, per-layer states that the host sets with
// Play, IK goals), AudioSource, immediate-mode GUI (GUI, Event) and editor Gizmos.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public bool IsName(string n) { return name == n; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();
        readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        readonly Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();

        T Get<T>(string name) { return parameters.TryGetValue(name, out object v) ? (T)v : default(T); }
        /// <summary>
        /// In this stub a trigger stays true until it is overwritten, whereas Unity's Animator
        /// resets a trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            states[layer] = new AnimatorStateInfo { name = stateName, normalizedTime = normalizedTime };
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // States change only through Play, and normalizedTime never advances; a layer that was
            // never played gives an empty name. Unity's Animator moves through states and time on
            // its own each frame.
            return states.TryGetValue(layerIndex, out AnimatorStateInfo s) ? s : new AnimatorStateInfo { name = "" };
        }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[goal] = goalPosition; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return ikPositions.TryGetValue(goal, out Vector3 p) ? p : Vector3.zero; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { return ikWeights.TryGetValue(goal, out float w) ? w : 0; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public enum EventType { MouseDown, Used }

    public class Event
    {
        public static Event current;
        public EventType type;
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        public static Color color = Color.white;

        /// <summary>True when this frame's event is a click inside the button; the click is then used up.</summary>
        public static bool Button(Rect position, string text)
        {
            Event e = Event.current;
            // A single MouseDown inside the rect counts as a press in this stub, whereas Unity's
            // GUI.Button returns true only when the mouse is released over the button.
            if (e == null || e.type != EventType.MouseDown || !position.Contains(e.mousePosition)) return false;
            e.type = EventType.Used;
            return true;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
