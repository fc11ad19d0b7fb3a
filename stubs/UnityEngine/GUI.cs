// Stand-in for Unity's GUITexture, GUIText, GUI and Resources: nothing is drawn; what a frame
// shows is kept for the host to print. Textures are blank placeholders with a name.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Font : Object {
	}

	public class Material : Object {
		public Color color;
	}

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {
		public GUIStyle GetStyle(string styleName) {
			return new GUIStyle { name = styleName };
		}
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public Vector2 pixelOffset;
		public Font font;
		public Material material = new Material();
	}

	public static class GUI {
		// A label or button that OnGUI drew this frame; rects count from the top of the screen.
		public class Drawn {
			public Rect rect;
			public string text;
			public bool button;
		}

		public static List<Drawn> drawn = new List<Drawn>();

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn { rect = position, text = text });
		}

		// True in the frame in which a click falls in its rect.
		public static bool Button(Rect position, string text) {
			drawn.Add(new Drawn { rect = position, text = text, button = true });
			Vector2 click = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.fire1 && position.Contains(click);
		}
	}

	public static class Resources {
		// The game's art is not here: a blank texture of that name.
		public static Object Load(string path) {
			return new Texture { name = path };
		}
	}
}
