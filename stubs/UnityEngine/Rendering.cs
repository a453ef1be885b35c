// Stand-in for the Unity engine's screen side: Screen, Camera (a pinhole at its position looking
// along +z), Renderer, GUITexture, GUIText and the immediate-mode GUI, whose draws are recorded for
// the host to print and whose buttons answer the host's click. Textures and fonts are blank.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		/// <summary>The camera of the object tagged MainCamera.</summary>
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }

		/// <summary>Pixels from the screen centre to one unit off the axis at distance one.</summary>
		float focal { get { return Screen.height / 2f / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360); } }

		public Vector3 ScreenToWorldPoint(Vector3 point) {
			return transform.position + new Vector3((point.x - Screen.width / 2f) / focal * point.z, (point.y - Screen.height / 2f) / focal * point.z, point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 d = point - transform.position;
			return new Vector3(Screen.width / 2f + d.x / d.z * focal, Screen.height / 2f + d.y / d.z * focal, d.z);
		}

		public Ray ScreenPointToRay(Vector3 point) {
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(point.x, point.y, 1)) - transform.position);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;

		public Bounds bounds { get { return new Bounds { center = transform.position }; } }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		/// <summary>The transform's x and y as screen fractions plus the inset, origin bottom-left.</summary>
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Material material = new Material();

		internal override Component CloneFor(GameObject go) {
			var copy = (GUIText)base.CloneFor(go);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object {
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>One thing that OnGUI drew, in GUI pixels (origin top-left).</summary>
	public class GUIDraw {
		public string kind;
		public Rect rect;
		public string text;
	}

	public static class GUI {
		/// <summary>The draws of the last OnGUI pass.</summary>
		public static readonly List<GUIDraw> draws = new List<GUIDraw>();
		/// <summary>The host's mouse click for this frame, in GUI pixels; the first button under it takes it.</summary>
		public static Vector2? click;

		private static GUISkin current;

		/// <summary>Setting null puts back the default skin, as in the engine.</summary>
		public static GUISkin skin { get { return current ?? (current = new GUISkin()); } set { current = value; } }

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Label(Rect position, Texture image) { Draw("Label", position, "[texture " + image?.name + "]"); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }

		public static bool Button(Rect position, string text) {
			Draw("Button", position, text);
			if (click.HasValue && position.Contains(click.Value)) {
				click = null;
				return true;
			}
			return false;
		}

		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) {
			Draw("Scrollbar", position, "value " + value + ", size " + size + " of " + leftValue + ".." + rightValue);
			return value;
		}

		static void Draw(string kind, Rect rect, string text) { draws.Add(new GUIDraw { kind = kind, rect = rect, text = text }); }
	}
}
