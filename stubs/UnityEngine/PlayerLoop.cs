// Stand-in for Unity: the player loop (scenes, prefabs, messages, Invoke, frames of fixed game time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public class Invocation
		{
			public MonoBehaviour target; public string method; public float time;
			public Invocation(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
		}

		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		// The start's part of the missing scene files: fields the scene left for the code to set, and what the
		// start adds to the objects of a scene or prefab once the blank placeholders are in.
		public static HashSet<string> unwired = new HashSet<string>();
		public static Action<List<GameObject>> dress;
		public const float frameTime = 1 / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static int building, buildingAsset;
		static readonly List<GameObject> built = new List<GameObject>();
		static int pendingLevel = -1;
		static float fixedAccumulator;

		public static void reset()
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); invokes.Clear(); destroyQueue.Clear(); assets.Clear(); built.Clear();
			building = buildingAsset = 0; pendingLevel = -1; fixedAccumulator = 0;
			Time.Reset(); Input.Reset(); PlayerPrefs.Clear(); Wiring.Reset(); Debug.logged.Clear();
			Application.loadedLevel = 0; Application.quit = false;
		}

		public static void loadScene(int index)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.isAsset && g.transform.parent == null && !g.kept) DestroyNow(g);
			invokes.RemoveAll(i => i.target.destroyed);
			Application.loadedLevel = index;
			build(scenes[index], false);
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		// Runs a scene or prefab builder: messages wait until it ends, then blank placeholders are wired.
		public static void build(Action builder, bool asset)
		{
			int start = built.Count;
			List<GameObject> made;
			building++;
			if (asset) buildingAsset++;
			try
			{
				builder();
				made = built.GetRange(start, built.Count - start);
				Wiring.Wire(made, asset);
				// cells before the start's part too, so that it can lay a picture over a button
				Wiring.Cells(made);
				if (dress != null) dress(made);
				Wiring.Cells(made);
			}
			finally
			{
				building--;
				if (asset) buildingAsset--;
				built.RemoveRange(start, built.Count - start);
			}
			if (building == 0 && !asset) foreach (GameObject g in made) if (g.transform.parent == null) AwakeTree(g);
		}

		internal static GameObject LoadPrefab(string path)
		{
			Func<GameObject> builder;
			if (!prefabs.TryGetValue(path, out builder)) return null;
			GameObject prefab = null;
			build(() => prefab = builder(), true);
			return prefab;
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building > 0) built.Add(g);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				behaviours.Add(mb);
				if (building == 0 && !c.gameObject.isAsset && c.gameObject.active) Awake(mb);
			}
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			mb.Send("Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			foreach (Transform t in g.transform.AllInTree()) AwakeObject(t.gameObject);
		}

		internal static void AwakeObject(GameObject g)
		{
			if (building > 0 || g.isAsset || !g.active) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) Awake(mb);
		}

		/// <summary>
		/// No OnDestroy message goes to the behaviours taken down here, unlike Unity, which sends
		/// OnDestroy to destroyed scripts whose object had been active.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.AllInTree().Reverse())
				{
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				g.transform.SetParentKeepLocal(null);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
			behaviours.RemoveAll(b => b.destroyed);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && !b.gameObject.isAsset && b.gameObject.active; }

		static void Each(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) b.Send(message, args);
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!Runs(b) || b.started) continue;
				Awake(b);
				b.started = true;
				b.Send("Start");
			}
		}

		public static void frame()
		{
			Time.frameCount++;
			// Every frame counts as exactly one sixtieth of a second, both for
			// realtimeSinceStartup and, before timeScale, for deltaTime, whereas Unity measures
			// both from the clock.
			Time.realtimeSinceStartup += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			fixedAccumulator += Time.deltaTime;
			float delta = Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = delta;
			StartPending();
			Each("Update");
			foreach (Invocation i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) i.target.Send(i.method);
			}
			Each("LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				loadScene(level);
			}
		}

		public static void run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
			for (int i = 0; i < frames && !Application.quit; i++) frame();
		}

		// Every active object in the scene, for the device and for tests.
		public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(g => !g.isAsset && !g.destroyed).ToArray(); } }
	}
}
