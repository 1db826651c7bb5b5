// Stand-in for the Unity engine's Random: one seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>Between 0 and 1, both included.</summary>
        public static float value => generator.Next(0, 16777217) / 16777216f;

        /// <summary>From min, up to but not including max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;
    }
}
