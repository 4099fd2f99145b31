// Stand-in for the Unity engine: UnityEngine.EventSystems, the pointer handler interfaces and the
// event data. The host's pointer (Engine.Click/Down/Up/Enter/Drag) calls them.
namespace UnityEngine.EventSystems
{
    /// <summary>The game reads nothing from the event data; delta is the pointer's move during a drag.</summary>
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
