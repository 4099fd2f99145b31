// Stand-in for the Unity engine: UnityEngine.EventSystems, the pointer handler interfaces and the
// event data. The host's pointer (Engine.Click/Down/Up/Enter) calls them.
namespace UnityEngine.EventSystems
{
    /// <summary>The game reads nothing from the event data, so it carries nothing here.</summary>
    public class PointerEventData
    {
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
}
