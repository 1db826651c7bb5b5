// Stand-in for the Unity engine's SerializeField: marks a field the scene sets.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeFieldAttribute : System.Attribute
    {
    }
}
