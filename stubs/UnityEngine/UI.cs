// Stand-in for the Unity engine (UnityEngine.Events, UnityEngine.UI): events and the button.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// A field of plain UnityEvent in this stub; Unity makes onClick a property of type
        /// Button.ButtonClickedEvent.
        /// </summary>
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
