// Stand-in for the Unity engine (4.x API), not the engine itself: the immediate-mode GUI that the
// game's screens draw with. Nothing is drawn: what the last OnGUI pass would draw is kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) => name = other.name;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public class GUISkin : Object { }

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) =>
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.identity, new Vector3(scale.x, scale.y, 1))
				* Matrix4x4.TRS(-pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
	}

	// GUI y runs downward. A button is true in the frame of a press inside its rect, once a press.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;
		public static readonly List<(string kind, string text, Rect rect, string by)> drawn = new List<(string, string, Rect, string)>();
		internal static bool used;
		internal static string by;
		static string focus;
		static Vector2 offset;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		// Each OnGUI call starts afresh, as in Unity.
		internal static void Begin()
		{
			matrix = Matrix4x4.identity;
			color = Color.white;
			skin = null;
			offset = Vector2.zero;
			groups.Clear();
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() => offset = groups.Pop();

		static Rect OnScreen(Rect r)
		{
			var a = matrix.MultiplyPoint(new Vector3(offset.x + r.x, offset.y + r.y, 0));
			var b = matrix.MultiplyPoint(new Vector3(offset.x + r.x + r.width, offset.y + r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Draw(string kind, string text, Rect position)
		{
			var r = OnScreen(position);
			drawn.Add((kind, text, r, by));
			return r;
		}

		static bool Pressed(Rect r)
		{
			if (used || !Input.GetMouseButtonDown(0) || !r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				return false;
			return used = true;
		}

		static string Name(Texture t) => t ? t.name : "";

		public static void Label(Rect position, string text) => Draw("label", text, position);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", text, position);
		public static void Label(Rect position, Texture image) => Draw("label", Name(image), position);
		public static bool Button(Rect position, string text, GUIStyle style) => Pressed(Draw("button", text, position));
		public static bool Button(Rect position, Texture image, GUIStyle style) => Pressed(Draw("button", Name(image), position));

		// A press on it takes the focus; the focused field takes the typed text ('\b' deletes).
		public static string TextField(Rect position, string text, int maxLength)
		{
			var r = OnScreen(position);
			var key = r.x + "," + r.y;
			if (Pressed(r)) focus = key;
			if (focus == key)
				foreach (var c in Input.inputString)
					text = c != '\b' ? text + c : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			drawn.Add(("textfield", text, r, by));
			return text;
		}
	}
}
