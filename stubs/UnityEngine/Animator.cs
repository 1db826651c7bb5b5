// Stand-in for the Unity engine's Animator: parameters, and a state per trigger that lasts its
// clip's length (given by the scene) before the entry state returns; "Die" stays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public const string EntryState = "Idle";
        public Dictionary<string, float> clipLengths = new Dictionary<string, float>();
        public float speed = 1f;
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private string state = EntryState;
        private float stateTime;

        public void SetFloat(string parameter, float value) => floats[parameter] = value;
        public float GetFloat(string parameter) => floats.GetValueOrDefault(parameter);
        public void SetBool(string parameter, bool value) => bools[parameter] = value;
        public bool GetBool(string parameter) => bools.GetValueOrDefault(parameter);

        public void SetTrigger(string trigger)
        {
            state = trigger;
            stateTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = state, length = clipLengths.GetValueOrDefault(state) };
        }

        internal void Advance(float deltaTime)
        {
            stateTime += deltaTime * speed;
            if (state != EntryState && state != "Die" && stateTime >= clipLengths.GetValueOrDefault(state) - Engine.Epsilon)
            {
                state = EntryState;
            }
        }
    }
}
