// Stand-in for the engine's immediate-mode GUI (UnityEngine): what is drawn is recorded for the
// host, and a Button answers true in the mouse-down pass when the mouse went down inside its rect.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public class GUIContent
	{
		public string text, tooltip;

		public GUIContent(string text) : this(text, "") { }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUISkin : Object { }

	public enum EventType { MouseDown, Repaint, Layout }

	/// <summary>The event that the running OnGUI pass handles.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		/// <summary>The tooltip of the control under the mouse.</summary>
		public static string tooltip = "";
		/// <summary>Set once a Button has taken this frame's click, as the engine uses up the event.</summary>
		internal static bool used;

		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, null); }

		static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			Rect r = Record("Button", position, content.text, null, style);
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			bool over = r.Contains(mouse);
			if (over && !string.IsNullOrEmpty(content.tooltip)) tooltip = content.tooltip;
			if (!over || used || Event.current.type != EventType.MouseDown) return false;
			used = true;
			return true;
		}

		public static void Label(Rect position, string text) { Record("Label", position, text, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null, style); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, image == null ? "(none)" : image.name, null); }

		static Rect Record(string kind, Rect position, string text, string texture, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			Rect r = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Engine.drawn.Add(new GUIRecord { kind = kind, text = string.IsNullOrEmpty(text) ? null : text, texture = texture, style = style == null ? null : style.name, styleRef = style, rect = r });
			return r;
		}
	}
}
