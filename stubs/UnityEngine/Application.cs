// Stand-in for the Unity engine's Application: Quit tells whoever listens to quitting.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}
