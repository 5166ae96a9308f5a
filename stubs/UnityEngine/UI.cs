// Stand-in of the Unity engine for running the scripts here: the UI components and pointer events.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1f;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
