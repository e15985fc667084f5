// Stand-in for Unity: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Cloner.Clone(original);
			Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return clone;
		}

		public static void Destroy(Object o) { if (!IsNull(o)) PlayerLoop.destroyQueue.Add(o); }
		public static void DestroyImmediate(Object o) { PlayerLoop.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isAsset;
		internal bool kept;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = PlayerLoop.buildingAsset > 0;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			PlayerLoop.Register(this);
		}

		// activation as before Unity 4.0: each object's flag is its own, whatever its parents' flags
		public bool active
		{
			get { return activeSelfFlag; }
			set { activeSelfFlag = value; if (value) PlayerLoop.AwakeObject(this); }
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in transform.AllInTree()) t.gameObject.activeSelfFlag = value;
			if (value) PlayerLoop.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type type = PlayerLoop.FindType(className);
			return type == null ? null : AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			PlayerLoop.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string className) { Type type = PlayerLoop.FindType(className); return type == null ? null : GetComponent(type); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		}

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			foreach (Transform t in transform.AllInTree())
			{
				if (!includeInactive && !t.gameObject.active) continue;
				foreach (Component c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string className) { return owner.GetComponent(className); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Renderer renderer { get { return owner.renderer; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }
		public Light light { get { return owner.light; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so changing it sends no OnEnable or OnDisable message,
		/// unlike Unity; the loop only reads it to decide whether Start and the update messages
		/// reach this behaviour.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// When the call comes due, a method the script lacks is passed over silently, because Send
		/// returns on a null lookup, whereas Unity logs an error for an Invoke whose method cannot
		/// be found.
		/// </summary>
		public void Invoke(string methodName, float time) { PlayerLoop.invokes.Add(new PlayerLoop.Invocation(this, methodName, Time.time + time)); }
		public void CancelInvoke() { PlayerLoop.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		internal void Send(string message, params object[] args)
		{
			MethodInfo m = Messages.Find(GetType(), message, args.Length);
			if (m == null) return;
			// as in Unity, an exception in a script is logged and the frame goes on
			try { m.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (TargetException e) { Debug.LogError(GetType().Name + "." + message + ": " + e.Message); }
		}
	}

	static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		public static MethodInfo Find(Type type, string name, int argCount)
		{
			if (cache.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
				}
				if (found != null) break;
			}
			cache[(type, name, argCount)] = found;
			return found;
		}
	}
}
