// Stand-in for UnityEngine.EventSystems.IDragHandler (Unity's UI events are not here).
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
