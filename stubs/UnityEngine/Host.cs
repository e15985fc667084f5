// Stand-in for Unity: Instantiate's deep copy, the blank placeholders that stand for the missing scenes and
// art, and the device (touches and keys typed as commands).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	static class Cloner
	{
		public static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			// An object that is neither a GameObject nor a component gets a shallow member copy
			// here, so its reference fields point at the same objects as the original's, whereas
			// Unity copies its serialized data.
			if (root == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(root, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			copy.transform.localPosition = root.transform.position;
			copy.transform.localRotation = root.transform.rotation;
			copy.name = root.name + "(Clone)";
			PlayerLoop.AwakeTree(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, activeSelfFlag = source.activeSelfFlag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.owner = copy;
				copy.components.Add(made);
				if (made is MonoBehaviour mb) PlayerLoop.behaviours.Add(mb);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1) continue;
					f.SetValue(target, Remap(f.GetValue(source), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// A field holding an object of a plain class keeps the original's reference, so the
			// copy shares it, whereas Unity serializes a Serializable class field by value and
			// gives the clone its own instance.
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	// What the missing scene files and art would have wired: a blank object for every engine-type field left
	// null, and the one component of a script type that the scene holds.
	static class Wiring
	{
		static int cell;
		const int cellWidth = 100, cellHeight = 90;

		internal static void Reset() { cell = 0; }

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t); }

		public static void Wire(List<GameObject> made, bool asset)
		{
			made.AddRange(Placeholders(made, asset));
		}

		static List<GameObject> Placeholders(List<GameObject> made, bool asset)
		{
			int first = PlayerLoop.objects.Count;
			List<MonoBehaviour> scripts = made.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => !IsEngineType(s.GetType())).ToList();
			foreach (MonoBehaviour script in scripts)
			{
				for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetCustomAttribute<HideInInspector>() != null || PlayerLoop.unwired.Contains(f.Name)) continue;
						Type ft = f.FieldType;
						object value = f.GetValue(script);
						if (IsEngineType(ft))
						{
							if ((Object)value == null) f.SetValue(script, Placeholder(ft, f.Name, script.gameObject));
						}
						else if (ft.IsArray && ft.GetArrayRank() == 1 && IsEngineType(ft.GetElementType()) && value is Array array)
						{
							for (int i = 0; i < array.Length; i++)
								if ((Object)array.GetValue(i) == null) array.SetValue(Placeholder(ft.GetElementType(), f.Name + i, script.gameObject), i);
						}
						else if (typeof(Component).IsAssignableFrom(ft) && (Object)value == null)
						{
							IEnumerable<GameObject> pool = asset ? made : PlayerLoop.sceneObjects;
							Component[] found = pool.SelectMany(g => g.components).Where(c => !c.destroyed && ft.IsInstanceOfType(c)).ToArray();
							if (found.Length == 1) f.SetValue(script, found[0]);
						}
					}
				}
			}
			return PlayerLoop.objects.GetRange(first, PlayerLoop.objects.Count - first);
		}

		public static void Cells(List<GameObject> made)
		{
			foreach (GUITexture g in made.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<GUITexture>().ToArray())
				if (g.pixelInset.width == 0 && g.pixelInset.height == 0) GiveCell(g);
		}

		static Object Placeholder(Type type, string name, GameObject owner)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object assetObject = (Object)Activator.CreateInstance(type);
				assetObject.name = name;
				return assetObject;
			}
			GameObject g = new GameObject(name);
			g.transform.SetParentKeepLocal(owner.transform);
			if (type == typeof(GameObject)) return g;
			if (type == typeof(Transform)) return g.transform;
			return g.AddComponent(type);
		}

		// A blank GUITexture gets its own 40x30 px cell, so a tap on it hits nothing else, not even a button whose
		// touch area the code moves or enlarges (up to 80 px); the cells go on above the top of the screen.
		static void GiveCell(GUITexture texture)
		{
			int columns = Screen.width / cellWidth, index = cell++;
			texture.transform.localScale = Vector3.zero;
			texture.pixelInset = new Rect(index % columns * cellWidth + cellWidth / 2, index / columns * cellHeight + cellHeight / 2, 40, 30);
		}
	}

	// The device: the start reads typed commands, one a line, and plays them as touches, keys and time.
	public static class Device
	{
		static int finger;

		public static string execute(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return "";
			CultureInfo inv = CultureInfo.InvariantCulture;
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "tap": return touch(words[1], 0, 0);
				case "touch": return trigger(rest, "OnTriggerEnter");
				case "leave":
					if (words.Length > 2 && find(rest, g => g.collider != null) == null) return collide(words[1], rest.Substring(words[1].Length).Trim(), "OnCollisionExit");
					return trigger(rest, "OnTriggerExit");
				case "hit": return collide(words[1], rest.Substring(words[1].Length).Trim(), "OnCollisionEnter");
				case "turn": return turn(float.Parse(words[1], inv));
				case "tilt": Input.acceleration.y = float.Parse(words[1], inv); return "";
				case "drag": return touch(words[1], float.Parse(words[2], inv), float.Parse(words[3], inv));
				case "key":
					KeyCode key = ParseKey(words[1]);
					Input.press(key);
					PlayerLoop.frame();
					Input.release(key);
					PlayerLoop.frame();
					return "";
				case "hold":
					KeyCode held = ParseKey(words[1]);
					Input.press(held);
					PlayerLoop.run(float.Parse(words[2], inv));
					Input.release(held);
					PlayerLoop.frame();
					return "";
				case "wait": PlayerLoop.run(float.Parse(words[1], inv)); return "";
				case "show": return show();
				case "quit": Application.Quit(); return "";
				default: return "unknown command: " + words[0] + "\n";
			}
		}

		static KeyCode ParseKey(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		// The active object named NAME, or whose path ends in NAME's parent/child parts, that `accept` takes;
		// NAME#N picks the Nth of them where several match (the coins of a level: gold(Clone)#2).
		public static GameObject find(string path, Func<GameObject, bool> accept)
		{
			int nth = 1, hash = path.LastIndexOf('#');
			if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
			else nth = 1;
			string[] parts = path.Split('/');
			foreach (GameObject g in PlayerLoop.sceneObjects)
			{
				if (g.name != parts[parts.Length - 1] || !g.active || !accept(g)) continue;
				Transform t = g.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match && --nth == 0) return g;
			}
			return null;
		}

		// The physics engine's reports, between objects with colliders. The bike's body: the first Rigidbody of the
		// layer "motor" (the bike's parts).
		static GameObject bike() { return PlayerLoop.sceneObjects.FirstOrDefault(g => g.active && g.layer == LayerMask.NameToLayer("motor") && g.rigidbody != null); }

		static string trigger(string name, string message)
		{
			GameObject target = find(name, g => g.collider != null);
			if (target == null) return "no active collider " + name + "\n";
			GameObject body = bike();
			if (body == null) return "no bike\n";
			// Only the target's scripts get the trigger message here, whereas Unity's physics also
			// sends it to the bike's side of the pair.
			send(target, message, body.collider);
			PlayerLoop.frame();
			return "";
		}

		static string collide(string name, string otherName, string message)
		{
			GameObject target = find(name, g => g.collider != null), other = find(otherName, g => g.collider != null);
			if (target == null || other == null) return "no active collider " + (target == null ? name : otherName) + "\n";
			// The contact is made up: one point at the other object's position with an upward
			// normal, whereas Unity's physics reports the real contact points and normals.
			ContactPoint[] contact = { new ContactPoint { point = other.transform.position, normal = Vector3.up } };
			send(target, message, new Collision { gameObject = other, collider = other.collider, rigidbody = other.rigidbody, contacts = contact });
			send(other, message, new Collision { gameObject = target, collider = target.collider, rigidbody = target.rigidbody, contacts = contact });
			PlayerLoop.frame();
			return "";
		}

		// The body turning about its axle in the air, 6 degrees a frame, the lean key of that way held: positive is a
		// back turn (nose up, the lean-back key), negative a front turn.
		static string turn(float degrees)
		{
			GameObject body = bike();
			if (body == null) return "no bike\n";
			KeyCode lean = degrees > 0 ? KeyCode.LeftArrow : KeyCode.RightArrow;
			int frames = (int)Math.Ceiling(Math.Abs(degrees) / 6);
			Input.press(lean);
			for (int i = 0; i < frames; i++)
			{
				body.transform.Rotate(Vector3.right, -degrees / frames);
				PlayerLoop.frame();
			}
			Input.release(lean);
			PlayerLoop.frame();
			return "";
		}

		// as in Unity, disabled scripts get these messages too
		static void send(GameObject target, string message, object arg)
		{
			foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) script.Send(message, arg);
		}

		static string touch(string name, float dx, float dy)
		{
			GameObject found = find(name, g => g.guiTexture != null);
			if (found == null) return "no active GUITexture " + name + "\n";
			GUITexture target = found.guiTexture;
			Rect r = target.GetScreenRect();
			Vector2 at = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			int id = finger++;
			Input.setTouches(new Touch { fingerId = id, position = at, phase = TouchPhase.Began });
			PlayerLoop.frame();
			int steps = dx == 0 && dy == 0 ? 0 : 10;
			Vector2 step = new Vector2(dx / Mathf.Max(steps, 1), dy / Mathf.Max(steps, 1));
			for (int i = 0; i < steps; i++)
			{
				at = new Vector2(at.x + step.x, at.y + step.y);
				Input.setTouches(new Touch { fingerId = id, position = at, phase = TouchPhase.Moved });
				PlayerLoop.frame();
			}
			Input.setTouches(new Touch { fingerId = id, position = at, phase = TouchPhase.Ended });
			PlayerLoop.frame();
			Input.setTouches();
			PlayerLoop.frame();
			return "";
		}

		// Each active GUIText as "name: text", then the names of the active GUITextures.
		static string show()
		{
			StringBuilder text = new StringBuilder();
			List<string> textures = new List<string>();
			foreach (GameObject g in PlayerLoop.sceneObjects)
			{
				if (!g.active) continue;
				if (g.guiText != null && !string.IsNullOrEmpty(g.guiText.text)) text.Append(g.name + ": " + g.guiText.text.Replace("\n", " / ") + "\n");
				if (g.guiTexture != null) textures.Add(g.name);
			}
			text.Append("[" + string.Join(", ", textures) + "]\n");
			return text.ToString();
		}
	}
}
