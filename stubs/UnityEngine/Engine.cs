// The engine's own part of the Unity stand-in (not Unity itself): the registry of levels and
// resources that the example fills, the frame step with the life cycle of behaviours, invokes,
// destroys and level loads, taps fed for one frame, and the lines that say what a player hears.
// Its state is static, like the engine's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.05f;

		public static TextWriter output = Console.Out;
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		internal class Repeat
		{
			public MonoBehaviour target;
			public string method;
			public double next;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		static readonly List<Vector2> taps = new List<Vector2>();
		internal static string pendingLevel;
		internal static double time, levelStart;
		internal static bool building;

		public static string loadedLevel { get; private set; }
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void Print(string line) => output.WriteLine(line);

		// Drops every object, kept ones too, and loads the level afresh.
		public static void Start(string level)
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			invokes.Clear();
			taps.Clear();
			time = 0;
			Time.timeScale = 1;
			Load(level);
		}

		// A prefab is an asset: out of the scene, it runs only in its copies.
		public static void MakePrefab(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
				objects.Remove(g);
		}

		// The next frame has a touch that begins at this point of the screen.
		public static void Tap(Vector2 screenPosition) => taps.Add(screenPosition);

		public static void Frame()
		{
			// Downloads get the frame's time to go on.
			if (WWW.pending > 0)
				Thread.Sleep((int)(frameTime * 1000));
			time += frameTime * Time.timeScale;
			Awaken();
			Input.touches.Clear();
			foreach (Vector2 tap in taps)
			{
				Input.touches.Add(new Touch { position = tap, phase = TouchPhase.Began });
				Input.mousePosition = tap;
			}
			taps.Clear();

			MonoBehaviour[] behaviours = Behaviours().ToArray();
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && b.started)
					b.Call("Update");
			foreach (Repeat r in invokes.ToArray())
				if (invokes.Contains(r) && r.next <= time + 1e-6)
				{
					r.next += r.rate;
					r.target.Call(r.method);
				}

			if (pendingLevel != null)
				Load(pendingLevel);
			foreach (GameObject g in destroyed.ToArray())
				foreach (GameObject part in g.Tree())
					Kill(part);
			destroyed.Clear();
			Input.touches.Clear();
		}

		static void Load(string level)
		{
			foreach (GameObject g in objects.ToArray())
				if (!Root(g).keep)
					Kill(g);
			pendingLevel = null;
			loadedLevel = level;
			levelStart = time;
			building = true;
			levels[level]();
			building = false;
			Awaken();
		}

		static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>());

		static bool Live(MonoBehaviour b) => !b.gameObject.dead && b.gameObject.activeInHierarchy;

		// Awake once when first active, then OnEnable.
		static void Awaken()
		{
			foreach (MonoBehaviour b in Behaviours().ToArray())
				if (!b.awoken && Live(b))
				{
					b.awoken = true;
					b.Call("Awake");
					b.Call("OnEnable");
				}
		}

		// OnEnable each time an object becomes active, for its active children too.
		internal static void Enable(GameObject root)
		{
			foreach (MonoBehaviour b in root.Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
				if (Live(b))
				{
					if (!b.awoken)
					{
						b.awoken = true;
						b.Call("Awake");
					}
					b.Call("OnEnable");
				}
		}

		static void Kill(GameObject g)
		{
			if (g.dead)
				return;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && b.awoken)
					b.Call("OnDestroy");
				(c as AudioSource)?.Stop();
			}
			invokes.RemoveAll(r => r.target.gameObject == g);
			g.dead = true;
			objects.Remove(g);
		}

		// A copy of the object, its children and components; references that pointed inside the
		// original point at the copy's own parts.
		internal static GameObject Copy(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
				foreach (var field in b.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					if (field.GetValue(b) is Object o && map.TryGetValue(o, out Object inside))
						field.SetValue(b, inside);
			if (position != null)
				copy.transform.position = position.Value;
			if (!building && copy.activeInHierarchy)
				Enable(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component part = c.Clone();
				copy.Attach(part);
				map[c] = part;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}
	}
}
