// Stand-in for the Unity engine (not Unity itself): the GUI elements and styles that src/ uses.
namespace UnityEngine {

    public class GUITexture : Behaviour {
        public Rect pixelInset;
        public Texture texture;
        public Color color;

        // The position is a fraction of the screen; pixelInset is added in pixels.
        public Rect GetScreenRect() {
            Vector3 position = transform.position;
            return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : Behaviour {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public static class GUI {
        static GUISkin current;
        static GUISkin builtIn = new GUISkin();
        public static Color color = Color.white;

        // Null gives the built-in skin, as in Unity.
        public static GUISkin skin {
            get { return current ?? builtIn; }
            set { current = value; }
        }
    }

    public class GUISkin : Object {
        public GUIStyle label = new GUIStyle();
    }

    public class GUIStyle {
        public int fontSize;
    }

    public enum EventType { Layout, Repaint }

    // The GUI event that OnGUI is called for.
    public class Event {
        public static Event current;
        public EventType type;
    }

    public class Font : Object {
    }

    public class Texture : Object {
    }

    public struct Rect {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector3 point) {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }
}
