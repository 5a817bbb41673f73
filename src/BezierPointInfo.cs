/*
 * Serializable holder for three points that shape a Bezier curve.
 */
using UnityEngine;

[System.Serializable]                                        
public class BezierPointInfo  
{
	public Vector3 starting;
	
	public Vector3 intermediate;
	
	public Vector3 end;
	
}
