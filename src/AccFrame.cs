/*
 * Plays a horizontal sprite-sheet animation on this object's renderer while the player accelerates
 * without invincibility, and hides the renderer otherwise.
 */
using UnityEngine;

[System.Serializable]
public class AccFrame : MonoBehaviour {
	int nowFram;
	float fps;  
	float time;
	
	public int totalFrams;

	
	public AccFrame () {
		fps = 30;
		totalFrams  = 4;
	}

	public void Start () {
	
	}
	
	public void Update () {
		if(Player.getAccState() && !Player.powerup_invincible){
			gameObject.renderer.enabled = true;
			time += Time.deltaTime;
			if (time < 1 / fps) {
				return;
			}
			// The offset is nowFram/totalFrams of the sheet width, so with 4 frames it runs 0,
			// 0.25, 0.5, 0.75 and then wraps.
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(1.0f / totalFrams * nowFram, 0));
			nowFram ++;
			time = 0;
			if (nowFram >= totalFrams) {
				nowFram = 0;	
			}
		}else{
			gameObject.renderer.enabled = false;
		}
	}
}
