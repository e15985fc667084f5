// Stand-in for Unity 4: physics, rendering, GUI, audio, animation and particles keep their state only; nothing is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// ---- physics: values are kept, forces change velocities, nothing moves, falls or collides
	public enum ForceMode { Force = 0, Impulse = 1, Acceleration = 5 }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeAll = 126 }
	public enum RigidbodyInterpolation { Interpolate = 1 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		// velocity change the mode gives for a force (mass also stands for the inertia of a torque)
		Vector3 change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return f / mass * Time.fixedDeltaTime;
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				default: return f / mass;
			}
		}

		/// <summary>
		/// The velocity changes at once, even on a kinematic body, and never moves the transform;
		/// Unity applies the force in its next physics step, ignores it on kinematic bodies and
		/// moves the body by its velocity.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += change(force, mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += change(torque, mode); }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity + Vector3.Cross(angularVelocity, worldPoint - position); }
	}

	public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Maximum = 3 }

	public class PhysicMaterial : Object
	{
		public float bounciness, dynamicFriction, dynamicFriction2, staticFriction, staticFriction2;
		public PhysicMaterialCombine bounceCombine, frictionCombine;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial sharedMaterial;
		public PhysicMaterial material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { public bool convex, smoothSphereCollisions; }

	public struct RaycastHit { public Vector3 point; }
	public struct ContactPoint { public Vector3 point, normal; }

	// built by whoever plays the physics engine's part (a test)
	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
		/// <summary>
		/// This always reports no hit and leaves hitInfo empty, unlike Unity, which casts against
		/// the scene's colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}

	public enum ConfigurableJointMotion { Locked = 0, Limited = 1, Free = 2 }
	public struct SoftJointLimit { public float limit, damper; }
	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct JointLimits { public float min, max; }

	public class Joint : Component { public Rigidbody connectedBody; }
	public class CharacterJoint : Joint { }
	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
		public SoftJointLimit lowAngularXLimit, highAngularXLimit;
	}

	// ---- rendering
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { public Color color = new Color(1, 1, 1, 1); }
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
	}

	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>
		/// This returns the shared material itself, so a change reaches every renderer using it;
		/// Unity's material getter hands out a copy for this renderer.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset = new Vector4(1, 1, 0, 0);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect = (float)Screen.width / Screen.height;
		public Rect rect = new Rect(0, 0, 1, 1);

		// viewport (0..1, z = distance in front of the camera) to world, perspective from the transform
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float h = p.z * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			return transform.position + transform.rotation * new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = l.z * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(l.x / (h * aspect) / 2 + 0.5f, l.y / h / 2 + 0.5f, l.z);
		}
	}

	public enum LightType { Directional = 1 }
	public class Light : Behaviour { public LightType type; }

	public enum FogMode { Linear = 1 }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static Color fogColor, ambientLight;
		public static float fogDensity, fogStartDistance, fogEndDistance;
	}

	public class LightmapData { public Texture2D lightmapFar; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }
	public static class StaticBatchingUtility { public static void Combine(GameObject staticBatchRoot) { } }

	// ---- legacy GUI
	public class GUIElement : Behaviour
	{
		// pixels: the transform places the element in screen fractions, a GUITexture's pixelInset adds to it
		public Rect GetScreenRect()
		{
			GUITexture t = this as GUITexture;
			Rect inset = t != null ? t.pixelInset : new Rect();
			Vector3 pos = transform.position, scale = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(pos.x * w - scale.x * w / 2 + inset.x, pos.y * h - scale.y * h / 2 + inset.y, scale.x * w + inset.width, scale.y * h + inset.height);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	// Unity hands out the font's material when none is set (or null is set), so a text always has one
	public class GUIText : GUIElement
	{
		public string text = "";
		[SerializeField] Material fontMaterial = new Material(), own;
		public Material material { get { return own ?? fontMaterial; } set { own = value; } }
	}

	public static class GUI
	{
		/// <summary>
		/// The button never reports a click, and the toggle below never changes its value; Unity
		/// returns true on a click and flips the toggle.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
	}

	// ---- audio: plays nothing, remembers whether it was told to play
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1, pitch = 1;
		/// <summary>
		/// isPlaying stays true until Stop, whereas in Unity it turns false by itself once a
		/// non-looping clip has played to its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// ---- animation: a clip with no art is over at once
	public class AnimationClip : Object
	{
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		public bool isPlaying { get { return false; } }
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		// Nothing is played over time: a clip is over at once, leaving its transform curves at their last key.
		public bool Play(string animation)
		{
			AnimationClip clip;
			// A name that was never added still returns true; Unity returns false when there is no
			// clip to play.
			if (!clips.TryGetValue(animation, out clip)) return true;
			Vector3 p = transform.localPosition;
			foreach (KeyValuePair<string, AnimationCurve> c in clip.curves)
			{
				float v = c.Value.Evaluate(float.MaxValue);
				if (c.Key == "localPosition.x") p.x = v;
				if (c.Key == "localPosition.y") p.y = v;
				if (c.Key == "localPosition.z") p.z = v;
			}
			transform.localPosition = p;
			return true;
		}

		public bool IsPlaying(string name) { return false; }
		public void Stop() { }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Any name gets a new state here, whereas Unity gives null for a name with no clip.
		/// </summary>
		public AnimationState this[string name] { get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; } }
		public void Sample() { }
	}

	public class AnimationState
	{
		public float time;
	}

	// ---- particles
	public class ParticleSystem : Component
	{
		public bool isPlaying, loop = true;
		public float startSpeed = 5, startSize = 1, startLifetime = 5, emissionRate = 10;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
	}

	public class MeshParticleEmitter : ParticleEmitter { }
	public class ParticleAnimator : Component { public Vector3 force, rndForce; }
	public class ParticleRenderer : Renderer { }
}
