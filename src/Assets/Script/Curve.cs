/*
 * Holds inspector-set animation curves; RotateCamera samples garageCameraMoveCurve through
 * Func.parseCurve.
 */
using UnityEngine;

public class Curve : MonoBehaviour {
	
	public AnimationCurve stabiltyCurve1,stabiltyCurve2,stabiltyCurve3;
	public AnimationCurve flushPushCuve;
	public AnimationCurve titleCuve;
	public AnimationCurve chooseLevelCurve;
	public AnimationCurve garageCameraMoveCurve;
}
