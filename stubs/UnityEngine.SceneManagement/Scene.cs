// Stand-in for the Unity engine's Scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }
}
