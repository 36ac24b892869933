// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIStyleState, GUIContent): nothing is
// drawn on a screen. Each frame OnGUI runs as Unity runs it, a Layout pass before every event and a
// Layout and a Repaint pass at the end; a click or typed text that the host queued is an event that the
// first control whose rect holds its point takes. The Repaint pass records what was drawn for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();

		/// <summary>The skin has one style, the button's.</summary>
		public GUIStyle GetStyle(string styleName) { return button; }
	}

	public class GUIContent
	{
		public string text;
		public Texture image;

		public GUIContent(string text) { this.text = text; }

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}
	}

	public static class GUI
	{
		class Event
		{
			public float x, y;
			public string text;
		}

		static GUISkin skinValue, defaultSkin = new GUISkin();
		static List<Event> queue = new List<Event>();
		static Event current;
		static bool repaint;
		static float offsetX, offsetY;
		static Stack<Rect> groups = new Stack<Rect>();

		/// <summary>What the last Repaint pass drew, one line a control, in screen coordinates.</summary>
		public static List<string> drawn = new List<string>();

		/// <summary>Null gives back the default skin, as in Unity.</summary>
		public static GUISkin skin { get { return skinValue ?? defaultSkin; } set { skinValue = value; } }

		/// <summary>A click at a screen point, taken in the next frame.</summary>
		public static void QueueClick(float x, float y) { queue.Add(new Event { x = x, y = y }); }

		/// <summary>Text typed into the field at a screen point in the next frame; it replaces the field's text.</summary>
		public static void QueueText(float x, float y, string text) { queue.Add(new Event { x = x, y = y, text = text }); }

		internal static void Run(List<Behaviour> scripts, Action<Behaviour> onGUI)
		{
			if (scripts.Count == 0)
			{
				queue.Clear();
				drawn.Clear();
				return;
			}
			List<Event> events = new List<Event>(queue);
			queue.Clear();
			foreach (Event e in events)
			{
				Pass(scripts, onGUI, null, false);
				Pass(scripts, onGUI, e, false);
			}
			Pass(scripts, onGUI, null, false);
			drawn.Clear();
			Pass(scripts, onGUI, null, true);
		}

		static void Pass(List<Behaviour> scripts, Action<Behaviour> onGUI, Event e, bool isRepaint)
		{
			current = e;
			repaint = isRepaint;
			foreach (Behaviour b in scripts)
			{
				offsetX = offsetY = 0;
				groups.Clear();
				onGUI(b);
			}
			current = null;
		}

		static bool Control(string kind, Rect r, string text, bool typing)
		{
			float x = r.x + offsetX, y = r.y + offsetY;
			if (repaint)
				drawn.Add(kind + " (" + x + "," + y + " " + r.width + "x" + r.height + ") " + text);
			if (current == null || (current.text != null) != typing)
				return false;
			if (current.x < x || current.y < y || current.x >= x + r.width || current.y >= y + r.height)
				return false;
			return true;
		}

		static bool Hit(string kind, Rect r, string text)
		{
			if (!Control(kind, r, text, false))
				return false;
			current = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(new Rect(offsetX, offsetY, 0, 0));
			offsetX += position.x;
			offsetY += position.y;
		}

		public static void EndGroup()
		{
			Rect r = groups.Pop();
			offsetX = r.x;
			offsetY = r.y;
		}

		public static void Box(Rect position, string text) { Control("Box", position, text, false); }
		public static void Label(Rect position, string text) { Control("Label", position, text, false); }
		public static bool Button(Rect position, string text) { return Hit("Button", position, text); }
		public static bool Button(Rect position, Texture image) { return Hit("Button", position, image == null ? "" : "[" + image.name + "]"); }
		public static bool Button(Rect position, GUIContent content) { return Hit("Button", position, content.text); }

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Hit("Toggle", position, (value ? "[x] " : "[ ] ") + text) ? !value : value;
		}

		public static string TextField(Rect position, string text)
		{
			if (!Control("TextField", position, text, true))
				return text;
			string typed = current.text;
			current = null;
			return typed;
		}
	}
}
