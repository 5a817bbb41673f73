/*
 * Hides the object's renderer when it starts; its Update does nothing, so it stays hidden unless
 * changed elsewhere.
 */
using System;
using UnityEngine;

[System.Serializable]                                        
public class TailFlame : MonoBehaviour
{
	private int nowFram;
	private float fps = 30f;
	private float time;
	public int totalFrams = 4;
	
	public virtual void  Start (){
		gameObject.renderer.enabled = false;
	}
	
	public virtual void  Update (){
	}
}
