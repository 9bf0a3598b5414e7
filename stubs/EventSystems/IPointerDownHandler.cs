// Stand-in for UnityEngine.EventSystems.IPointerDownHandler (Unity's UI events are not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
