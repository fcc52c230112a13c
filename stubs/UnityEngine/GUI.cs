// A stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; labels and textures are kept for the host to read, and a
// button answers the host's click at a point that lies in its rect once mapped through the inverse of GUI.matrix.
namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleAndCrop = 1,
        ScaleToFit = 2,
    }

    public class GUISkin
    {
        public Font font;
    }

    public class Event
    {
        public static Event current { get; } = new Event();

        /// <summary>The pointer in the coordinates of the current GUI.matrix.</summary>
        public Vector2 mousePosition => GUI.matrix.Unmap(Host.pointer);
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static int depth;
        public static Color color = Color.white;
        public static GUISkin skin { get; } = new GUISkin();

        public static void DrawTexture(Rect position, Texture image)
        {
            Host.drawn.Add(image);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect = 0f)
        {
            Host.drawn.Add(image);
        }

        public static void Label(Rect position, string text)
        {
            Host.labels.Add(text);
        }

        public static void Box(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text) => Host.clicked && position.Contains(Event.current.mousePosition);
    }
}
