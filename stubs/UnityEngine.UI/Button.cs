// Stand-in for Unity's UI Button: onClick runs its listeners when the host clicks it.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public event System.Action onClick;

        public void Click() => onClick?.Invoke();
    }
}
