// Stand-in for the Unity engine, which does not run here: only the members this game calls,
// plus the engine's part of sending Awake, OnEnable, Start, Update and OnDisable (Host.RunFrame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static readonly List<GameObject> s_scene = new List<GameObject>();

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in s_scene.Where(o => o.activeSelf).SelectMany(o => o.m_components.OfType<MonoBehaviour>()).ToArray())
			{
				if (behaviour.gameObject.activeSelf && !behaviour.m_started)
				{
					behaviour.m_started = true;
					behaviour.Send("Start");
				}
				if (behaviour.gameObject.activeSelf)
					behaviour.Send("Update");
			}
		}
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> m_components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.s_scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.activeSelf = original.activeSelf;
			foreach (Component component in original.m_components.Where(c => !(c is Transform)))
				copy.Attach(component.Clone());
			return copy;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			m_components.Add(component);
			if (activeSelf)
				component.OnActiveChanged(true);
		}

		public T GetComponent<T>() where T : class
		{
			return m_components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (Component component in m_components.ToArray())
				component.OnActiveChanged(value);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal virtual void OnActiveChanged(bool active) {}
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field here, unlike Unity: setting it builds no hierarchy, so deactivating a
		/// parent leaves its children active and running.
		/// </summary>
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool m_awoken, m_started;

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal override void OnActiveChanged(bool active)
		{
			if (active && !m_awoken)
			{
				m_awoken = true;
				Send("Awake");
			}
			Send(active ? "OnEnable" : "OnDisable");
		}
	}

	public class ParticleSystem : Component {
		public bool isStopped { get; private set; }
		/// <summary>
		/// Here this is just the opposite of isStopped; in Unity, IsAlive stays true after Stop
		/// while emitted particles are still alive.
		/// </summary>
		public bool IsAlive() { return !isStopped; }
		public void Stop() { isStopped = true; }
		// Plays on awake: a system starts afresh each time its object is activated.
		internal override void OnActiveChanged(bool active) { if (active) isStopped = false; }
	}

	public class AudioSource : Component {}
	public class Sprite {}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		/// <summary>
		/// This is the program's base directory, not a StreamingAssets folder as in Unity.
		/// </summary>
		public static string streamingAssetsPath = AppContext.BaseDirectory;
	}

	// Holds the assets the host put there, by path.
	public static class Resources {
		public static readonly Dictionary<string, object> s_assets = new Dictionary<string, object>();

		public static T Load<T>(string path) where T : class
		{
			object asset;
			return s_assets.TryGetValue(path, out asset) ? asset as T : null;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text;
	}
}
