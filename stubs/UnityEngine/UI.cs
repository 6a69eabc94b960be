// Stand-in for Unity's UI, event-system and ads modules: graphics with a color and a screen rect,
// and a raycaster that lists the active graphics under a pointer. No rendering. Nothing is used
// from the ads module: its namespace only has to exist.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Rect rect;
    }

    public class Text : Graphic { public string text; }
    public class Image : Graphic { }
    public class RawImage : Graphic { }

    public class GraphicRaycaster : MonoBehaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic g in GetComponentsInChildren<Graphic>(false))
                if (g.rect.Contains(eventData.position)) resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { public GameObject gameObject; }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
