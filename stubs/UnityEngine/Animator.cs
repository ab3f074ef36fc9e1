// Stand-in for the Unity engine's Animator: no animation is played; it keeps its parameters and records triggers and played states so callers can be checked.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorUpdateMode updateMode;
        public List<string> triggers = new List<string>();
        public string lastTrigger;
        public string lastPlayed;

        public bool isInitialized
        {
            get { return runtimeAnimatorController != null && isActiveAndEnabled; }
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bools.TryGetValue(name, out bool value);
            return value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            lastTrigger = name;
        }

        public void Play(string stateName)
        {
            lastPlayed = stateName;
        }
    }
}
