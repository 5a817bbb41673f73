/*
 * Replaces the text shown by the GUIText on this same object.
 */
using UnityEngine;

[System.Serializable]
public class TextLabel : MonoBehaviour {
	
	public void setText(string text) {
		gameObject.guiText.text = text;
	}
}
