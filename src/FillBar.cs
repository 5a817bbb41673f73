/*
 * Sets the object's x scale to the given value and keeps its y and z scale as they were.
 */
using UnityEngine;

[System.Serializable]
public class FillBar : MonoBehaviour {
	
	public void setFillValue(float value) {
		Vector3 scale = transform.localScale;
		scale.x = value;
		transform.localScale = scale;
	}
}
