// Stand-in for Unity's built-in components and assets (no rendering, sound or physics): each keeps what the
// game sets on it and what it last played, so that the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last played ("default" for the default clip), and how many plays there were.</summary>
		public string lastPlayed { get; private set; }
		public int plays { get; private set; }

		public void Play() => Play("default");

		public void Play(string clip)
		{
			lastPlayed = clip;
			plays++;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>The clip last played, by Play or PlayOneShot.</summary>
		public AudioClip lastPlayed { get; private set; }

		public void Play()
		{
			isPlaying = true;
			lastPlayed = clip;
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip oneShot) => lastPlayed = oneShot;

		public void PlayOneShot(AudioClip oneShot, float volumeScale) => lastPlayed = oneShot;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Rigidbody2D : Component
	{
		Vector2? target;

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = value;
		}

		public Vector2 velocity { get; set; }

		/// <summary>Queued; the next physics step, after FixedUpdate, moves the body there.</summary>
		public void MovePosition(Vector2 p)
		{
			target = p;
			Host.moves.Add(this);
		}

		internal void Apply()
		{
			if (target.HasValue && !gameObject.destroyed)
				position = target.Value;
			target = null;
		}
	}

	public class Collider2D : Behaviour { }

	public class PolygonCollider2D : Collider2D
	{
		readonly List<Vector2[]> paths = new List<Vector2[]>();

		public int pathCount => paths.Count;

		internal bool Empty => paths.TrueForAll(p => p == null || p.Length == 0);

		public Vector2[] GetPath(int index) => index < paths.Count ? paths[index] ?? new Vector2[0] : new Vector2[0];

		public void SetPath(int index, Vector2[] points)
		{
			while (paths.Count <= index)
				paths.Add(null);
			paths[index] = points;
		}
	}
}
