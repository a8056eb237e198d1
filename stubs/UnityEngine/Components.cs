// Stand-in for the Unity engine (not Unity itself): the built-in components the scripts use.
// Nothing is drawn and no sound is made; each keeps the state that the scripts set and read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }

		internal override Component Copy ()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.ownMaterial = new Material { color = material.color };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	/// <summary>A screen-space texture placed by its pixel inset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		public bool HitTest (Vector3 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
		}
	}

	/// <summary>An orthographic camera looking down the z axis.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera>();
					if (!ReferenceEquals(camera, null) && camera.enabled && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint (Vector3 point)
		{
			Vector3 eye = transform.position;
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			return new Vector3(eye.x + (point.x - 0.5f) * width, eye.y + (point.y - 0.5f) * height, eye.z + point.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 point)
		{
			return ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, point.z));
		}

		public Vector3 WorldToScreenPoint (Vector3 point)
		{
			Vector3 eye = transform.position;
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			return new Vector3(((point.x - eye.x) / width + 0.5f) * Screen.width, ((point.y - eye.y) / height + 0.5f) * Screen.height, point.z - eye.z);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing: it keeps whether it is playing; a clip played at a point is not kept.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>The clips' events are registered by the host: each time a parameter is set true,
	/// its events are sent to the object after their delays.</summary>
	public class Animator : Behaviour
	{
		readonly List<(string parameter, float delay, string method)> events = new List<(string, float, string)>();

		public void SetBool (string name, bool value)
		{
			if (!value) return;
			foreach (var e in events) if (e.parameter == name) Engine.After(e.delay, gameObject, e.method);
		}

		/// <summary>Host side: the clip that the parameter starts sends the method after the delay.</summary>
		public void AddEvent (string parameter, float delay, string method) { events.Add((parameter, delay, method)); }
	}

	public class Collider2D : Behaviour
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds {
			get { return new Bounds(transform.position + (Vector3)center, new Vector3(size.x, size.y, 0)); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		public override Bounds bounds {
			get { return new Bounds(transform.position, new Vector3(radius * 2, radius * 2, 0)); }
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>The enabled colliders of active objects whose bounds hold the origin.</summary>
		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					Collider2D collider = c as Collider2D;
					if (ReferenceEquals(collider, null) || !collider.enabled) continue;
					Bounds b = collider.bounds;
					if (b.Contains(new Vector3(origin.x, origin.y, b.center.z))) hits.Add(new RaycastHit2D { collider = collider });
				}
			}
			return hits.ToArray();
		}
	}
}
