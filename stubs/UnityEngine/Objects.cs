// Stand-in for the Unity engine's object model (not Unity itself): game objects, components,
// transforms and behaviours, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied in this stub; any other Object fails the cast, whereas
		/// Unity's Instantiate also copies components and assets.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Copy((GameObject)original, null);

		// No rotation math: the rotation is not kept.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy((GameObject)original, position);

		/// <summary>
		/// Only GameObjects can be destroyed here; a component fails the cast, whereas Unity's
		/// Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

		/// <summary>
		/// A component fails the cast here, whereas Unity keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, dead;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building)
				Engine.Enable(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// This object first, then its children in order, leaving out inactive ones.
		public T[] GetComponentsInChildren<T>() where T : Component =>
			Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.ToArray().SelectMany(child => child.gameObject.Tree()));

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => gameObject.audio;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	// No rotation or scale math: position is the parent's position plus localPosition.
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
	}

	// Awake, OnEnable, Start, Update and OnDestroy are called by name, as the engine does.
	public class MonoBehaviour : Component
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;

		internal void Call(string method)
		{
			if (!methods.TryGetValue((GetType(), method), out MethodInfo info))
				methods[(GetType(), method)] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				info?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				// The engine logs a script's exception and goes on with the frame.
				Engine.Print("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Repeat { target = this, method = methodName, next = Engine.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(r => r.target == this && r.method == methodName);

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}
}
