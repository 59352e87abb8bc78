// Stands in for the engine's built-in components (renderers, camera, 2D colliders and bodies, audio, particles) and 2D queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		/// <summary>
		/// Here this is a 1 by 1 box scaled by lossyScale at the object's position, whatever the
		/// sprite is. Unity's bounds come from the drawn sprite.
		/// </summary>
		public Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0f)); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get; set; } = (float)Screen.width / Screen.height;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
				((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool OverlapPoint(Vector2 point) => enabled && gameObject.activeInHierarchy && Contains(point);
		internal virtual bool Contains(Vector2 point) => false;
		internal virtual Vector3 Centre() => transform.position;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
		public Vector2 offset { get; set; }

		internal override bool Contains(Vector2 point)
		{
			Vector3 l = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Math.Abs(l.x - offset.x) <= size.x / 2f + 1e-5f && Math.Abs(l.y - offset.y) <= size.y / 2f + 1e-5f;
		}
		internal override Vector3 Centre() => transform.TransformPoint(offset);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float mass { get; set; } = 1f;
		bool kinematic;
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = Vector2.zero; } }

		// A dynamic body falls under gravity and moves by its velocity each frame (no collisions).
		internal void Move()
		{
			velocity += new Vector2(0f, -9.81f) * Host.FrameTime;
			transform.position += (Vector3)(velocity * Host.FrameTime);
		}

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += force * ((mode == ForceMode2D.Impulse ? 1f : Host.FrameTime) / mass);
		}
	}

	public class HingeJoint2D : Behaviour
	{
		public Vector2 anchor { get; set; }
		public Vector2 connectedAnchor { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which stays true until Stop. Unity clears it when a
		/// non-looping clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		const float lifetime = 5f;
		bool emission = true;
		double offAt;
		public bool enableEmission
		{
			get { return emission; }
			set { if (emission && !value) offAt = Engine.time; emission = value; }
		}
		public bool loop { get; set; } = true;
		public bool isStopped => !loop && !emission && Engine.time - offAt >= lifetime - 1e-6;
	}

	public class Collision2D
	{
		internal Collision2D(GameObject other, Vector2 relativeVelocity) { gameObject = other; this.relativeVelocity = relativeVelocity; }
		public GameObject gameObject { get; }
		public Vector2 relativeVelocity { get; }
	}

	public struct RaycastHit2D
	{
		internal RaycastHit2D(Collider2D collider, Vector2 point) { this.collider = collider; this.point = point; }
		public Collider2D collider { get; }
		public Vector2 point { get; }
		public Transform transform => collider != null ? collider.transform : null;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		internal static readonly List<(Collider2D, Collider2D)> ignored = new List<(Collider2D, Collider2D)>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			if (direction.x != 0f || direction.y != 0f) throw new NotSupportedException("only zero-direction raycasts (point queries) are stood in for");
			Collider2D c = OverlapPoint(origin);
			return new RaycastHit2D(c, c != null ? origin : Vector2.zero);
		}
		public static Collider2D OverlapPoint(Vector2 point) => Engine.TopCollider(point);
		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add((collider1, collider2));
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name) { this.name = name; }
		public string name { get; }
	}
}
