// Stand-in for Unity's renderers, text, colliders, camera and audio; sprites, fonts and materials are blank, as there is no art.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public int sortingOrder;
		public Material sharedMaterial;
		internal Vector2 size;

		/// <summary>
		/// Half the size the scene gave the renderer, times the object's scale.
		/// </summary>
		public Bounds bounds {
			get {
				Vector3 s = transform.lossy;
				// Here the bounds keep a zero center, unlike Unity, where a renderer's bounds are
				// centred on it in world space.
				return new Bounds { extents = new Vector3(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2, 0) };
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer {
		public float time;
	}

	public enum TextAlignment { Center }

	public enum TextAnchor { MiddleCenter }

	public class TextMesh : Component {
		public string text = "";
		public Font font;
		public Color color = Color.white;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public float lineSpacing = 1, characterSize = 1;
		public int fontSize;
	}

	public class Sprite : Object {
	}

	public class Material : Object {
	}

	public class Font : Object {
		public Material material;
	}

	/// <summary>
	/// A circle of the given radius around the object, scaled with it.
	/// </summary>
	public class Collider2D : Component {
		internal float radius;
		internal float reach { get { return radius * System.Math.Abs(transform.lossy.x); } }
	}

	public class AudioSource : Component {
		public bool mute;
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		static Camera last;

		public static Camera main {
			get {
				if (!last || !last.gameObject.activeIn || !last.CompareTag("MainCamera")) {
					GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
					last = g ? g.GetComponent<Camera>() : null;
				}
				return last;
			}
		}

		float aspect { get { return rect.width * Screen.width / (rect.height * Screen.height); } }

		/// <summary>
		/// The camera's rotation is ignored here, unlike Unity, which maps the point through the
		/// camera's whole transform.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x * 2 - 1) * orthographicSize * aspect, c.y + (p.y * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return ViewportToWorldPoint(new Vector3((p.x / Screen.width - rect.x) / rect.width, (p.y / Screen.height - rect.y) / rect.height, p.z));
		}

		internal Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			float vx = ((w.x - c.x) / (orthographicSize * aspect) + 1) / 2, vy = ((w.y - c.y) / orthographicSize + 1) / 2;
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, 0);
		}
	}
}
