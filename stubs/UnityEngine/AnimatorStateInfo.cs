// Stand-in for the Unity engine's AnimatorStateInfo: the current state's name and clip length.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;
        public float length;

        public bool IsName(string stateName) => name == stateName;
    }
}
