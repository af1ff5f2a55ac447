// Stand-in for the Unity engine's UI text, fonts and event system: plain, with only the members the
// battle code calls. Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal
    }

    public struct CharacterInfo
    {
        /// <summary>
        /// Horizontal distance to the next character, in pixels.
        /// </summary>
        public int advance;
    }

    /// <summary>
    /// A font with plain metrics: a character below 128 advances half the font size, any other
    /// (such as CJK) the whole size.
    /// </summary>
    public class Font : Object
    {
        HashSet<string> requested = new HashSet<string>();

        /// <summary>
        /// Makes the characters of a string ready at that size and style.
        /// </summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            foreach (char c in characters)
                requested.Add(Key(c, size, style));
        }

        /// <summary>
        /// Gives a requested character's metrics; false, with empty metrics, for one not requested.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = default(CharacterInfo);
            if (!requested.Contains(Key(ch, size, style)))
                return false;
            info.advance = ch < 128 ? size / 2 : size;
            return true;
        }

        static string Key(char c, int size, FontStyle style)
        {
            return c + "/" + size + "/" + style;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    /// <summary>
    /// Finds the UI objects that the host has placed under a screen position.
    /// </summary>
    public class EventSystem
    {
        internal List<KeyValuePair<GameObject, Rect>> targets = new List<KeyValuePair<GameObject, Rect>>();

        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// Fills results with every live, active UI object whose rectangle holds the position.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            targets.RemoveAll(t => t.Key == null);
            foreach (KeyValuePair<GameObject, Rect> t in targets)
            {
                if (t.Key.ActiveInHierarchy() && t.Value.Contains(eventData.position))
                    raycastResults.Add(new RaycastResult { gameObject = t.Key });
            }
        }
    }
}
