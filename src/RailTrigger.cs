/*
 * When a Player-tagged collider enters this trigger while the player is not invincible, this costs
 * a life, starts the crash animation and begins the pause. `Pause.Begin` sets `invincible`, so
 * further contacts during the pause cost nothing.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]



public class RailTrigger : MonoBehaviour
{
public 	virtual void  OnTriggerEnter ( Collider other   ){
		if (other.gameObject.tag == "Player") {
			if(Player.invincible==false){
				Player.life--;
				// The coroutine runs `Player.Trigger` immediately, before its yield, so the
				// animation gets the already-decremented life before `Pause.Begin` runs.
				StartCoroutine( CollideAnimation(other.gameObject,this.gameObject));
				Pause.Begin();
			}
		}
	}
public virtual  IEnumerator CollideAnimation ( GameObject target1  ,   GameObject target2 ) {
		Player.Trigger();
		yield break;
	}
	
	
public virtual  void  Main(  ){
collider.isTrigger=true;
	}
}
