/*
 * Stand-in for Unity's immediate-mode GUI, not Unity's code: skins, styles, events and the GUI
 * calls of src/. Nothing is drawn: in a Repaint pass each label, button and toggle is recorded on
 * the player's screen, buttons and toggles numbered in call order; in a click pass the control
 * with the clicked number answers true.
 */
using UnityPlayer;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, MiddleLeft = 3, MiddleCenter = 4 }

	public enum EventType { MouseUp = 1, KeyDown = 4, Repaint = 7 }

	/// <summary>Unity's key numbers.</summary>
	public enum KeyCode
	{
		None = 0,
		Space = 32,
		Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
		F10 = 291
	}

	public class Event
	{
		public EventType type { get; internal set; }
		public KeyCode keyCode { get; internal set; }

		/// <summary>The event that this OnGUI pass handles.</summary>
		public static Event current { get; internal set; }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public string name { get; set; }
		public GUIStyleState normal { get; set; }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public bool richText { get; set; }
		public bool wordWrap { get; set; }

		public GUIStyle()
		{
			normal = new GUIStyleState();
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle button { get; set; }
		public GUIStyle label { get; set; }
		public GUIStyle toggle { get; set; }
		public GUIStyle[] customStyles { get; set; }

		/// <summary>A blank skin with the given number of custom styles.</summary>
		public GUISkin(int custom)
		{
			button = new GUIStyle { name = "button" };
			label = new GUIStyle { name = "label" };
			toggle = new GUIStyle { name = "toggle" };
			customStyles = new GUIStyle[custom];
			for (int i = 0; i < custom; i++)
				customStyles[i] = new GUIStyle();
		}

		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { button, label, toggle })
				if (s.name == styleName)
					return s;
			return null;
		}
	}

	public static class GUIUtility
	{
		/// <summary>Nothing is drawn, so there is nothing to scale.</summary>
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
		}
	}

	public static class GUI
	{
		static GUISkin current;

		public static GUISkin skin
		{
			get { return current ?? (current = new GUISkin(0)); }
			set { current = value; }
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (Event.current.type == EventType.Repaint)
				Player.Shown.Add(new Mark { kind = "label", text = text });
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Control("button", text, style);
		}

		public static bool Button(Rect position, Texture2D image)
		{
			return Button(position, image, skin.button);
		}

		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			return Control("button", "<" + image.name + ">", style);
		}

		/// <summary>A click turns the toggle over.</summary>
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Control("toggle", (value ? "[x] " : "[ ] ") + text, style) != value;
		}

		static bool Control(string kind, string text, GUIStyle style)
		{
			int number = ++Player.controls;
			if (Event.current.type == EventType.Repaint)
			{
				Texture2D lit = style.normal.background;
				Player.Shown.Add(new Mark { kind = kind, number = number, text = text, lit = lit != null ? lit.name : null });
			}
			return Event.current.type == EventType.MouseUp && number == Player.clicked;
		}
	}
}
