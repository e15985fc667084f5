// Stand-in for Unity: Transform, the hierarchy of positions, rotations and scales.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// World position and rotation are kept, but scale is not; Unity's parent setter
				// also changes localScale so the world scale stays as near as it can.
				Vector3 p = position; Quaternion r = rotation;
				SetParentKeepLocal(value);
				position = p; rotation = r;
			}
		}

		internal void SetParentKeepLocal(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		internal IEnumerable<Transform> AllInTree()
		{
			yield return this;
			foreach (Transform c in children.ToArray())
				foreach (Transform t in c.AllInTree()) yield return t;
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Scaling by lossyScale before rotating matches Unity only when no rotated transform sits
		/// under a non-uniformly scaled ancestor; Unity applies each level's full matrix in turn.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position, Vector3.up); }
	}
}
