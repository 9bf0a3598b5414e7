// Stand-in for UnityEngine.EventSystems.IPointerUpHandler (Unity's UI events are not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
