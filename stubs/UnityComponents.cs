// Stand-in for Unity's plain components and services (physics, rendering, sound, PlayerPrefs,
// Debug, Gizmos, the script attributes, UnityEngine.UI.Text): only what the game's scripts call.
// No gravity or collision response: a body moves by its velocity, colliders are boxes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// A force acts for one fixed step on a body of mass 1.
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Vector2 halfSize { get { return Vector2.zero; } }

		// How far a point lies outside the box, 0 inside it.
		internal float Distance(Vector2 point)
		{
			Vector2 d = point - (Vector2)transform.position;
			return new Vector2(Math.Max(Math.Abs(d.x) - halfSize.x, 0), Math.Max(Math.Abs(d.y) - halfSize.y, 0)).magnitude;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector2 d = (Vector2)transform.position - (Vector2)other.transform.position;
			return Math.Abs(d.x) <= halfSize.x + other.halfSize.x && Math.Abs(d.y) <= halfSize.y + other.halfSize.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 halfSize { get { return size * 0.5f; } }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			return OverlapCircle(point, 0, layerMask);
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Engine.Components<Collider2D>().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Distance(point) <= radius);
		}
	}

	/// <summary>
	/// Its bounds are centred on the object and as large as its scale, a sprite of one unit.
	/// </summary>
	public class Renderer : Component
	{
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Behaviour { }

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Debug.Log("Sound " + name);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1.0f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Draws nothing: there is no editor.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt beside the program, a "key&lt;tab&gt;value" line each, read at first
	/// use and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static string m_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> m_values;

		static Dictionary<string, string> values
		{
			get
			{
				if(m_values == null)
				{
					m_values = File.Exists(m_path) ? File.ReadAllLines(m_path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return m_values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			m_values = new Dictionary<string, string>();
		}

		public static void Save()
		{
			File.WriteAllLines(m_path, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type m_type;

		public RequireComponent(Type type)
		{
			m_type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color;
	}
}
