/*
 * Camera component whose Start and Update are both empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]                                        
public class SelectCarCameraController : MonoBehaviour 
{
	public virtual void  Start (){
}
	
	public virtual void  Update (){
}
}
