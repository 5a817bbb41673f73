/*
 * Once Player.distance passes 1000, an enemy 0 to 50 units ahead drifts toward the player's x
 * unless its Move component is asleep.
 */
using UnityEngine;

[System.Serializable]
public class EnemyAI : MonoBehaviour {
	
	
	public GameObject player;
	
	public int targetPos;
	
	public int ID;
	
	GameObject _gameObject;
	
	public void Start () {
		player = GameObject.Find("Player");
		_gameObject = gameObject;
	}

	public void Update () {
		if (Player.distance > 1000) {
			var z = gameObject.transform.position.z - player.transform.position.z;
			if (z < 50 && z > 0) {
				if (_gameObject.GetComponent<Move>().isSleep) {
					return;
				}
				// Closes 1.5% of the x gap per frame, times the time factor, so a gap of 4 moves
				// 0.06.
				var x = transform.position.x + (player.transform.position.x - _gameObject.transform.position.x) * 0.015f * Player.getTimeFactor();
				var tempPos = transform.position;
				tempPos.x = (float)x;
				transform.position = tempPos;
			}
		}
	}
}
