/*
 * Handles trigger contacts for items and traffic. A player touching a bonus starts a MainGameUI
 * power-up and removes the item. A player hitting a vehicle costs a life unless protected, pauses
 * play and animates the crash. Two Enemy or Moto objects touching knock this one aside. The
 * animations set Move.isSleep so the object's own movement stops while the coroutine steps it in
 * 0.01-second waits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]                                        
public class Trigger : MonoBehaviour
{
	public bool isBonus;
	public int BonusType = 1;
	
	private GameObject _gameObject;
	void Awake()
	{
		_gameObject = gameObject;
	}
	
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
		if (other.gameObject.tag == "Player") {
			// A bonus item is picked up: type 1 makes the player invisible, 2 is the magnet.
			if (isBonus) {
				// Any BonusType other than 1 starts the magnet.
				MainGameUI.instance.StartCoroutine(BonusType == 1 ? MainGameUI.instance.getInvisible() : MainGameUI.instance.getMagnet());
				Destroy(_gameObject);
				ItemManager.ItemId = 0;
				return;
			}
			// A Moto touching the player does nothing further here.
			if(_gameObject.tag == "Moto"){
				return ;
			}
			// Invincibility and the invisible power-up both skip the hit entirely, so no life is
			// lost and no crash plays.
			if (!Player.invincible && !Player.powerup_invisible) {
					Player.life--;
					StartCoroutine(CollideAnimation(other.gameObject, _gameObject));
					Pause.Begin();
					_gameObject.GetComponent<Move>().isSleep = true;
			}
	      	
		} else if(checkIsEnemy(other.gameObject)){
			StartCoroutine(collideAnimation(other.gameObject, _gameObject));
		}
			
		
	}
	
	/// <summary>
	/// True when both tags are Enemy or Moto in any combination; every other pairing returns false.
	/// </summary>
	private bool checkIsEnemy(GameObject other){
		if (other.tag == "Enemy" && _gameObject.tag == "Enemy") {
			return true;
		} else if(other.tag == "Enemy" && _gameObject.tag == "Moto"){
			return true;
		} else if(other.tag == "Moto" && _gameObject.tag == "Enemy"){
			return true;
		}else if(other.tag == "Moto" && _gameObject.tag == "Moto"){
			return true;
		}else {
			return false;
		}
	}
    public virtual IEnumerator  collideAnimation ( GameObject  target1  ,   GameObject  target2  ){
		int flag = 1;
		// If the other object is at or to the right of this one, flag is -1, so this object spins
		// and slides toward negative x, away from it.
		if (target1.transform.position.x >= target2.transform.position.x) {
				flag = -1;
		} else {
				flag = 1;
		}	
		_gameObject.GetComponent<Move>().isSleep = true;
   			// Steps i = 0, 8, ..., 296, which is 38 steps. At i = 80 with flag -1, the rotation is
   			// (270, 80, 8).
   			for(int i=0;i<300;i+=8){
				yield return new WaitForSeconds(0.01f);
					_gameObject.transform.rotation = Quaternion.Euler(270f, -i*flag, -i*flag*0.1f);
					float newX = _gameObject.transform.position.x+0.5f*flag*Player.ratio;
					Vector3 positionX = _gameObject.transform.position;
					positionX.x = newX;
					_gameObject.transform.position = positionX;

					double newZ = _gameObject.transform.position.z+0.8f*Player.getRatio();
					Vector3 positionZ = _gameObject.transform.position;
					positionZ.z = (float)newZ;
					_gameObject.transform.position = positionZ;
			}
			// Movement is handed back only after the reset, so the object does not drive on while
			// being put back in place.
			EnemyManager.ResetEnemy(_gameObject);
    			_gameObject.GetComponent<Move>().isSleep = false;
   	}
   	
   	public virtual IEnumerator  CollideAnimation ( GameObject  target1  ,   GameObject  target2  ){
   		var temp = Player.getRatio();
		var	flag = 1;
   		if (target1.transform.position.x <= target2.transform.position.x) {
				flag = -1;
		} else {
				flag = 1;
		}	
		
   		// target2 is this object, passed in by OnTriggerEnter, so this sleeps the same Move that
   		// the caller also sleeps.
   		target2.GetComponent<Move>().isSleep = true;
		Player.Trigger();
		// Police objects get no animation. Enemy drifts 45 × 0.1 = 4.5 units in z and then moves
		// again; Moto is turned on its side and slides 45 × 0.5 = 22.5 units, staying asleep.
		if(_gameObject.tag != "Police"){
			if(_gameObject.tag == "Enemy"){
   				for(int i=0;i<360;i+=8){
					yield return new WaitForSeconds(0.01f);
						float newZ = _gameObject.transform.position.z+0.1f;
						Vector3 positionZ = _gameObject.transform.position;
						positionZ.z = newZ;
						_gameObject.transform.position = positionZ;
				}
	   			_gameObject.GetComponent<Move>().isSleep = false;	
		}else if(_gameObject.tag == "Moto"){
			_gameObject.GetComponent<Move>().isSleep = true;
			_gameObject.transform.rotation = Quaternion.Euler(341.728f, 52.89777f, 90.31053f);
			
			for(int i=0;i<360;i+=8){
				yield return new WaitForSeconds(0.01f);
					float newZ = _gameObject.transform.position.z+0.5f;
					Vector3 positionZ = _gameObject.transform.position;
					positionZ.z = newZ;
					_gameObject.transform.position = positionZ;
			}
		}
		}
   	}
   	
   	public virtual IEnumerator  OnKick (){
   		// Pushes the object 45 × 0.5 = 22.5 units toward positive x, waits 0.35 seconds more, then
   		// resets it through EnemyManager.
   		for(int i=0;i<360;i+=8){
				yield return new WaitForSeconds(0.01f);
					float newX = _gameObject.transform.position.x+0.5f;
					Vector3 positionX = _gameObject.transform.position;
					positionX.x = newX;
					_gameObject.transform.position = positionX;
			}
   		yield return new WaitForSeconds (0.35f);
   		EnemyManager.ResetEnemy(_gameObject);
   	}
	
	void  Main (){
		// Makes this object's collider a trigger, so contacts arrive through OnTriggerEnter.
		transform.GetComponent<Collider>().isTrigger = true;
	}
	
}
