/*
 * Spins a coin. When the player touches it in the normal state, it shows a coin sprite, plays a
 * sound and adds one coin after a one-second wait.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CoinTrigger : MonoBehaviour {
	
	public GUITexture coinSprite;
	
	private Transform _transform;
	
	public int id;
	
	public CoinTrigger () {
		
	}
	
	
	
	public void Awake() => _transform = gameObject.transform;

	public IEnumerator OnTriggerEnter(Collider other) {
		if (other.tag == Constant.Player && Player.gameState == Constant.State_Normal) {
			GUITexture coin = Instantiate(coinSprite) as GUITexture;
			Rect r = coin.pixelInset;
			r.x = 0;
			coin.pixelInset = r;
			initPosition();
			yield return 1;
			SoundManager.playSound(SoundManager.COIN);
			yield return new WaitForSeconds(1);
			Player.addCoin(1);
		}
	}
	
	public void Update() => _transform.Rotate(0, 0, 1.5f);
	
	public void initPosition() {
		// Hitting coin 5 moves the whole row forward again.
		if (id == 5) {
			CoinInit.resetPosition();
		}
	}
}
