/*
 * Drives the player car each frame during normal play. Tilt or the arrow keys steer, touch or the
 * up arrow raise the speed ratio, and Space or Return sends Kick to the kick object. Steering
 * writes the rotation quaternion's z component directly and then shifts x by that value. While
 * control is off in the normal state, it recenters player and camera two seconds after
 * Player.colliderTime. Escape is checked first in every state.
 */
using System;
using UnityEngine;
using Boo.Lang;


/** Controller for Player */
[System.Serializable]
public class Controller : MonoBehaviour {
	
	/** Check if can control */
	public static bool isControlAble = true;
	
	float speed = 110;
	
	/** If turn on acc */
	public bool isAcceleration;
	
	public bool isPc ;
	
	public float disOffset = 0.05f;
	
	private Transform _transform;
	
	public void Awake () => _transform = transform;

	/** Every platform except Android is treated as PC */
	public void Start () => isPc = !(Application.platform == RuntimePlatform.Android);
	
	/**	Control logic	*/
	public void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			MainGameUI.instance.onEscClick();
		}
		
		if (isControlAble && Player.gameState == Constant.State_Normal) {
			float dis = Input.acceleration.y;	
			if (Player.isSleep) {
				return;
			}
			
			if (dis > 0.5f) {
				dis = 0.5f;
			}
			
			if (dis < -0.5f) {
				dis = -0.5f;		
			}
			
			
			// Rotation z moves 7.5% of the way toward the clamped tilt each frame: from 0 with
			// tilt 0.5, z becomes 0.0375 and x drops by 0.075.
			var _dis = (dis - _transform.rotation.z) * 0.15f;
			
			double roundz = _transform.rotation.z + _dis * 0.5f ;
			
			var tempRotation = _transform.rotation;
			tempRotation.z = (float)roundz;
			_transform.rotation = tempRotation;
		
			float x = _transform.position.x - _transform.rotation.z * 2;
			var tempPos = _transform.position;
			tempPos.x = x;
			_transform.position = tempPos;
			
			
			// Forward speed is PLAYER_SPEED × 0.01 × ratio, so 1.1 units per step at ratio 1.
			double z =_transform.position.z + Constant.PLAYER_SPEED * 0.01f * Player.getRatio() * Player.getTimeFactor();
			
			var tempPosZ = _transform.position;
			tempPosZ.z = (float)z;
			_transform.position = tempPosZ;

			if (!isPc) {
				// With no touch, ratio falls by 0.01 × aSpeed per frame and snaps to 1 once at or
				// below 1.1; invincibility leaves it unchanged.
				if (Input.touchCount == 0 && !Player.powerup_invincible) {
					Player.isAcc = false;
					if (Player.ratio > 1.1f) {
						Player.ratio -= 0.01f * Player.aSpeed;
					} else {
						Player.ratio = 1;
					}
				} else {
			    	// A held or moving touch raises ratio by 0.005 × aSpeed per frame, up to a cap
			    	// of 3.
			    	if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)) {
						Player.isAcc = true;
						Player.ratio = Player.ratio + 0.005f * Player.aSpeed;
						if (Player.ratio > 3) {
						   	Player.ratio = 3;
						}
					}
				}
			}
			
			if(isPc){
				if(Input.GetKey(KeyCode.UpArrow)){
					Player.isAcc = true;
					Player.ratio = Player.ratio + 0.005f * Player.aSpeed;
					if (Player.ratio > 3) {
					   	Player.ratio = 3;
					}
				}else{
					Player.isAcc = false;
					// The keyboard decay has no snap to 1, so its last step can end below 1.
					if (Player.ratio > 1) {
				       	Player.ratio -= 0.01f * Player.aSpeed;
				   	}
				}
				
				if(Input.GetKey(KeyCode.LeftArrow)){
					// The arrow keys pass 0.4, which turnLeft and turnRight clamp to 0.3.
					turnLeft(0.4f);
				}else if(Input.GetKey(KeyCode.RightArrow)){
					turnRight(0.4f);
				}		
			}
			
			if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)) {
				GameObject bullet = GameObject.Find("kick");
				bullet.SendMessage("Kick");
			}
			
        } else  if (Time.time > Player.colliderTime + 2 && Player.gameState == Constant.State_Normal) {
			var t_pos = _transform.position;
			t_pos.x = 0;
			_transform.position = t_pos;
			
			var t_posY = _transform.position;
			
			t_posY.y = 0;
			_transform.position = t_posY;
			var t_rot = _transform.rotation;
			t_rot.y = 0;
			_transform.rotation = t_rot;
			
			var pos = Camera.mainCamera.transform.position;
			pos.z = _transform.position.z - 8f;
			Camera.mainCamera.transform.position = pos;
			
			var pos2 = Camera.mainCamera.transform.position;
			pos2.x = 0;
			Camera.mainCamera.transform.position = pos2;
			
			Player.activePlayer(true);
			isControlAble = true;
			
		}
	}
	
	public double getRatio() {
		float ratio = 1;
		return ratio;
	}
	
	public void turnRight(double dis) {
		if(Player.isSleep) {
			return;	
		}
		
		if(dis > 0.3f){
			dis = 0.3f;
		}
			
		// Eases z 7.5% toward -dis, and the x shift moves the car right: at z 0 with dis 0.3, z
		// becomes -0.0225 and x rises by 0.045.
		double roundz = _transform.rotation.z + (-dis - _transform.rotation.z) * 0.15f * 0.5f;
		
		var tempRotation = _transform.rotation;
		tempRotation.z = (float)roundz;
		_transform.rotation = tempRotation;
		
		float x = _transform.position.x - _transform.rotation.z * 2;
		var tempPos = _transform.position;
		tempPos.x = x;
		_transform.position = tempPos;
	}
	
	public void turnLeft(double dis) {
		if(Player.isSleep) {
			return;	
		}
		
		if(dis > 0.3f){
			dis = 0.3f;
		}
		
		
		double roundz = _transform.rotation.z + (dis - _transform.rotation.z) * 0.15f * 0.5f;
		var tempRotation = _transform.rotation;
		tempRotation.z = (float)roundz;
		_transform.rotation = tempRotation;
		
		float x = _transform.position.x - _transform.rotation.z * 2;
		var tempPos = _transform.position;
		tempPos.x = x;
		_transform.position = tempPos;
	}
}
