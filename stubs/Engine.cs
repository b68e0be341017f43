// Stand-in for the Unity player: its loop, scenes, time and Application. The host (example/,
// tests/) registers scenes by name in build order, loads one and steps the loop; a step is one
// fixed step of 0.02 s that wakes new objects, runs FixedUpdate, moves bodies, sends trigger
// messages, runs Update, Invoke and coroutines, destroys what is due and loads a requested scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float time;
		}

		internal static List<GameObject> m_objects = new List<GameObject>();
		internal static List<Routine> m_invokes = new List<Routine>();
		internal static List<Routine> m_routines = new List<Routine>();
		internal static Dictionary<Object, float> m_destroyAt = new Dictionary<Object, float>();
		static HashSet<(Collider2D, Collider2D)> m_touching = new HashSet<(Collider2D, Collider2D)>();
		static List<string> m_sceneNames = new List<string>();
		static List<Action> m_sceneBuilders = new List<Action>();
		internal static int? m_levelToLoad;

		public static void AddScene(string name, Action build)
		{
			m_sceneNames.Add(name);
			m_sceneBuilders.Add(build);
		}

		internal static int SceneIndex(string name)
		{
			return m_sceneNames.IndexOf(name);
		}

		/// <summary>
		/// Unloads everything, scenes and kept objects included, and sets the clock back to 0.
		/// </summary>
		public static void Reset()
		{
			foreach(GameObject o in m_objects.ToArray()) { Kill(o); }
			m_invokes.Clear();
			m_routines.Clear();
			m_destroyAt.Clear();
			m_touching.Clear();
			m_sceneNames.Clear();
			m_sceneBuilders.Clear();
			m_levelToLoad = null;
			Application.loadedLevel = 0;
			Time.time = 0;
		}

		public static void Run(float seconds)
		{
			for(float t = 0; t < seconds - 0.001f; t += Time.deltaTime) { Step(); }
		}

		public static void Step()
		{
			WakeNew();
			foreach(MonoBehaviour b in Running()) { Call(b, "FixedUpdate", null); }
			foreach(Rigidbody2D body in Components<Rigidbody2D>())
			{
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
			}
			SendTriggers();
			foreach(MonoBehaviour b in Running()) { Call(b, "Update", null); }
			foreach(Routine due in m_invokes.Where(i => i.time <= Time.time).ToList())
			{
				m_invokes.Remove(due);
				if(due.owner) { Call(due.owner, due.name, null); }
			}
			foreach(Routine r in m_routines.ToList())
			{
				if(r.time <= Time.time && m_routines.Contains(r) && !Resume(r)) { m_routines.Remove(r); }
			}
			foreach(Object o in m_destroyAt.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
			{
				m_destroyAt.Remove(o);
				Kill((GameObject)o);
			}
			if(m_levelToLoad != null) { Load(m_levelToLoad.Value); }
			Time.time += Time.deltaTime;
		}

		// Awake and OnEnable for every object that has not woken, then Start, as a scene load does.
		static void WakeNew()
		{
			List<Component> fresh;
			while((fresh = m_objects.Where(o => o.running).SelectMany(o => o.m_components).Where(c => !c.m_awake).ToList()).Count > 0)
			{
				foreach(Component c in fresh)
				{
					c.m_awake = true;
					Call(c, "Awake", null);
					if(c.gameObject.running && Enabled(c)) { Call(c, "OnEnable", null); }
				}
			}
			foreach(MonoBehaviour b in Running().Where(b => !b.m_started))
			{
				b.m_started = true;
				IEnumerator routine = Call(b, "Start", null) as IEnumerator;
				if(routine != null) { b.StartCoroutine(routine); }
			}
		}

		static bool Enabled(Component c)
		{
			return !(c is Behaviour) || ((Behaviour)c).enabled;
		}

		internal static List<T> Components<T>()
		{
			return m_objects.Where(o => o.running).SelectMany(o => o.m_components).OfType<T>().ToList();
		}

		static List<MonoBehaviour> Running()
		{
			return Components<MonoBehaviour>().Where(b => b.enabled && b.m_awake && !b.m_destroyed).ToList();
		}

		// Enter for new overlaps in which one collider is a trigger, Stay while they last, Exit after.
		static void SendTriggers()
		{
			List<Collider2D> colliders = Components<Collider2D>();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) { touching.Add((a, b)); }
				}
			}
			foreach((Collider2D a, Collider2D b) in touching)
			{
				string message = m_touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				SendAll(a.gameObject, message, b, false);
				SendAll(b.gameObject, message, a, false);
			}
			foreach((Collider2D a, Collider2D b) in m_touching.Where(p => !touching.Contains(p) && p.Item1 && p.Item2))
			{
				SendAll(a.gameObject, "OnTriggerExit2D", b, false);
				SendAll(b.gameObject, "OnTriggerExit2D", a, false);
			}
			m_touching = touching;
		}

		/// <summary>
		/// Sends a message to every woken, enabled script of the object, and of its children when
		/// deep.
		/// </summary>
		internal static void SendAll(GameObject o, string message, object arg = null, bool deep = true)
		{
			foreach(Component c in o.m_components.ToList())
			{
				if(c.m_awake && Enabled(c)) { Call(c, message, arg); }
			}
			if(!deep) { return; }
			foreach(Transform child in o.transform.m_children.ToList())
			{
				if(child.gameObject.m_active) { SendAll(child.gameObject, message, arg); }
			}
		}

		static Dictionary<(Type, string), MethodInfo> m_methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Calls a message by name on the script's class or its bases, private ones included.
		/// </summary>
		internal static object Call(Component target, string message, object arg)
		{
			MethodInfo method;
			if(!m_methods.TryGetValue((target.GetType(), message), out method))
			{
				for(Type t = target.GetType(); method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message);
				}
				m_methods[(target.GetType(), message)] = method;
			}
			if(method == null) { return null; }
			object[] args = method.GetParameters().Length == 1 ? new object[] { arg } : null;
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs a coroutine to its next yield; false once it has ended or its script is gone.
		internal static bool Resume(Routine r)
		{
			if(!r.owner || !r.owner.gameObject.running || !r.routine.MoveNext()) { return false; }
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.time = Time.time + (wait != null ? wait.m_seconds : Time.deltaTime);
			return true;
		}

		internal static void Kill(GameObject o)
		{
			if(o.m_destroyed) { return; }
			foreach(Transform child in o.transform.m_children.ToList()) { Kill(child.gameObject); }
			if(o.running) { SendAll(o, "OnDisable", null, false); }
			o.m_destroyed = true;
			o.m_components.ForEach(c => c.m_destroyed = true);
			o.transform.parent = null;
			m_objects.Remove(o);
		}

		static void Load(int index)
		{
			m_levelToLoad = null;
			foreach(GameObject o in m_objects.Where(o => !o.m_keep).ToList()) { Kill(o); }
			Application.loadedLevel = index;
			if(index >= 0 && index < m_sceneBuilders.Count)
			{
				Debug.Log("Scene " + m_sceneNames[index]);
				m_sceneBuilders[index]();
			}
			else
			{
				Debug.Log("Scene " + index + " is not registered: an empty scene is loaded");
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public enum SystemLanguage { English, French, Dutch, Italian, Unknown }

	public static class Application
	{
		public static bool isWebPlayer;
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return Engine.m_levelToLoad != null; } }

		/// <summary>
		/// From the process's culture.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
				case "en": return SystemLanguage.English;
				case "fr": return SystemLanguage.French;
				case "nl": return SystemLanguage.Dutch;
				case "it": return SystemLanguage.Italian;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>
		/// The scene is replaced at the end of the step.
		/// </summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if(index < 0) { Debug.Log("Scene " + name + " is not registered"); }
			LoadLevel(index);
		}

		public static void LoadLevel(int index)
		{
			Engine.m_levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			foreach(GameObject o in Engine.m_objects.Where(o => o.running).ToList()) { Engine.SendAll(o, "OnApplicationQuit", null, false); }
			PlayerPrefs.Save();
		}
	}
}
