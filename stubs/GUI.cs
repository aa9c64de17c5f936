// Stand-in for the Unity engine's immediate-mode GUI: nothing is rendered; each call is written to
// Engine.drawn, and in a tap's mouse-up frame the first button under the point returns true.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public static class GUI {
		public static GUISkin skin;
		static readonly Stack<Rect> groups = new Stack<Rect>();
		static float offsetX, offsetY;

		public static void DrawTexture (Rect position, Texture image) {
			if (image == null)
				Debug.Log("Warning: GUI.DrawTexture was given no texture");
			else
				Draw("texture " + image.name, position);
		}

		public static bool Button (Rect position, string text) {
			return Button(position, text, null);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			if (text != "")
				Draw("button " + text, position);
			return Pressed(position);
		}

		public static bool Button (Rect position, Texture image, GUIStyle style) {
			Draw("button " + image.name, position);
			return Pressed(position);
		}

		public static void Label (Rect position, string text) {
			Label(position, text, null);
		}

		/// <summary>
		/// The style is ignored here, unlike Unity, which lays the text out with it.
		/// </summary>
		public static void Label (Rect position, string text, GUIStyle style) {
			Draw("label " + text.Replace("\n", "\\n"), position);
		}

		/// <summary>
		/// Groups only offset their contents; nothing is clipped to the group, unlike Unity.
		/// </summary>
		public static void BeginGroup (Rect position) {
			groups.Push(position);
			offsetX += position.x;
			offsetY += position.y;
		}

		public static void EndGroup () {
			Rect group = groups.Pop();
			offsetX -= group.x;
			offsetY -= group.y;
		}

		// Each OnGUI call starts outside any group, as in the engine.
		internal static void Begin () {
			groups.Clear();
			offsetX = offsetY = 0;
		}

		static void Draw (string what, Rect position) {
			Engine.drawn.Add(what + " " + new Rect(position.x + offsetX, position.y + offsetY, position.width, position.height));
		}

		static bool Pressed (Rect position) {
			float x = Engine.mouseX - offsetX, y = Engine.mouseY - offsetY;
			if (!Engine.mouseUp || x < position.x || y < position.y || x > position.x + position.width || y > position.y + position.height)
				return false;
			Engine.mouseUp = false;
			return true;
		}
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyle {
		public int fontSize;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
