using UnityEngine;

[System.Serializable]
public class Move : MonoBehaviour {
	
	public bool isSleep;
	
	// Forward speed, as Controller moves the player: speed × 0.01 × time factor per frame.
	public float speed;
	
	protected GameObject _player;
	
	public virtual Vector3 getPosition() {
		return transform.position;
	}
	
	public virtual void Start () {
		_player = GameObject.Find(Constant.Player);
	}
	
	/// <summary>
	/// Moves forward in normal play while neither the player nor this object sleeps. Once more than
	/// 20 units behind the player, an opponent goes back to EnemyManager and a coin calls
	/// initPosition, which brings the row back when coin 5 is passed.
	/// </summary>
	public virtual void Update () {
		if (Player.gameState == Constant.State_Normal && !Player.isSleep && !isSleep) {
			Vector3 pos = transform.position;
			pos.z += (float)(speed * 0.01f * Player.getTimeFactor());
			transform.position = pos;
			
			if (pos.z < _player.transform.position.z - 20) {
				CoinTrigger coin = GetComponent<CoinTrigger>();
				if (tag == "Enemy" || tag == "Moto") {
					EnemyManager.ResetEnemy(gameObject);
				} else if (coin != null) {
					coin.initPosition();
				}
			}
		}
	}
}
