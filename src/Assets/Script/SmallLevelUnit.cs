/*
 * Holds inspector-assigned references for one small level entry: a root object, background parts,
 * three stars with CameraReflect components, three text labels and alternative materials.
 */
using UnityEngine;

public class SmallLevelUnit : MonoBehaviour
{
	public GameObject allObj;
    public GameObject backgroundMesh;
	public GameObject backgroundUi;
	public GameObject[] star = new GameObject[3];
	
	public CameraReflect backgroundMeshReflect;
	public CameraReflect[] starReflect = new CameraReflect[3];
	
	public GUIText number;
	public GUIText time;
	public GUIText dieCount;
	
	public Material time_die_yellowMaterial;
	public Material number_blueMaterial;
	
	public Material getStarMaterial;
	public Material unGetStarMaterial;
	
	
	public Material unLockBackgroundMaterial;
	public Material lockBackgroundMaterial;
	public Material reachBackgroundMaterial;
}
