// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity's UI events are not here): where
// the finger is, in screen pixels.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }
}
