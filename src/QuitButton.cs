/*
 * Draws a 100x20 "Quit" button at the bottom-left corner that closes the application.
 */
using UnityEngine;
[System.Serializable]



public class QuitButton : MonoBehaviour
{
	
	
	
	
public 	virtual void  OnGUI (){
		if(GUI.Button(new Rect(0,Screen.height - 20,100,20), "Quit")) Application.Quit();
	}
}
