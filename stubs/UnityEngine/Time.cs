// Stand-in for the Unity engine's Time: fixed frames of 0.02 s scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float time => (float)Engine.time;
    }
}
