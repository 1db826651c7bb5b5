// Stand-in for the Unity engine's WaitForFixedUpdate: a coroutine waits for the next physics step.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate
    {
    }
}
