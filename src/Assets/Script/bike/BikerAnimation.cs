/*
 * Data for one biker animation layer: index, blend weight, timing, and per-transform lists of
 * local positions, scales and rotations.
 */
using System.Collections.Generic;
using UnityEngine;

public class BikerAnimation : MonoBehaviour {

		public int layer;
		public float weight;
		// dify and smooth
		public float startTime;
		public float stayTime;

		public struct TransformMessage{
				public Transform tran;
				public string name;
				public  List<Vector3> localPosition;
				public List<Vector3> localScale;
				public  List<Quaternion> localRotaion;
		}
		public List<TransformMessage> list=new List<TransformMessage>();
}
