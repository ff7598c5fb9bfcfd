// Stand-in for the Unity engine's rendering, text, GUI, gizmo, audio, animation, particle and cloth types:
// they only keep the values that the game sets; nothing is drawn or played.
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public readonly Material material = new Material();

		/// <summary>The world bounds of the object's mesh (its MeshFilter), or an empty box at its position.</summary>
		public Bounds bounds
		{
			get
			{
				var textMesh = GetComponent<TextMesh>();
				if (textMesh != null) return textMesh.Bounds();
				var filter = GetComponent<MeshFilter>();
				if (filter == null || filter.mesh == null || filter.mesh.vertices.Length == 0) return new Bounds(transform.position, Vector3.zero);
				Matrix4x4 m = transform.localToWorldMatrix;
				var b = new Bounds(m.MultiplyPoint3x4(filter.mesh.vertices[0]), Vector3.zero);
				foreach (Vector3 v in filter.mesh.vertices) b.Encapsulate(m.MultiplyPoint3x4(v));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1f;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;

		/// <summary>A monospaced measure: each character is half characterSize wide, each line characterSize high;
		/// the anchor is the point of the text that stands at the object's position.</summary>
		internal Bounds Bounds()
		{
			string[] lines = (text ?? "").Split('\n');
			Vector3 scale = transform.lossyScale;
			var size = new Vector3(lines.Max(l => l.Length) * characterSize * 0.5f * scale.x, lines.Length * characterSize * scale.y, 0f);
			int column = (int)anchor % 3, row = (int)anchor / 3;
			return new Bounds(transform.position + new Vector3((1 - column) * size.x, (row - 1) * size.y, 0f) * 0.5f, size);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class InteractiveCloth : Component
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>Immediate-mode GUI: draws nothing; a Button reports a click only where the host says one happened.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return Host.clickedGUIButtons.Contains(text); }
		/// <summary>Text typed this frame (Host.Type with no on-screen keyboard open) goes into the text field drawn.</summary>
		internal static string typed = "";
		public static string TextField(Rect position, string text, int maxLength)
		{
			string edited = text + typed;
			typed = "";
			return edited.Length > maxLength ? edited.Substring(0, maxLength) : edited;
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
