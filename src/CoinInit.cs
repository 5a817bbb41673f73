/*
 * Places the coin row ahead of the player. Awake indexes every Coin-tagged object by its
 * CoinTrigger id, and resetPosition moves them all in id order.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CoinInit : MonoBehaviour {
	
	
	[System.NonSerialized]
	static GameObject _player;
	
	public static int pos;
	
	public static float[] CoinPosition = new float[]{-4.5f, 0, 4.5f};
	private float x;
	
	public CoinInit () {
		
	}
	
	[System.NonSerialized]
	static Array _coinList = new Array();
	
	public void Awake () {
		_player = GameObject.Find("Player");
		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Coin")) {
			_coinList[go.GetComponent<CoinTrigger>().id] = go;
		}
	}
	
	public static Vector3 getCoinPosition(int id){
		
		// Only id 0 picks a lane, each with a chance of 2/6; later ids reuse pos, so the coins
		// share one lane 10 units apart, and id 3 lands at player z + 280.
		if (id == 0) {
			pos = Random.Range(0, 6);
			if (pos < 2) {
				pos = 0;
			}else if(pos >=2 && pos < 4){
				pos = 1;
			}else{
				pos = 2;
			}
		}
		
		return new Vector3(CoinPosition[pos], 0.65f, _player.transform.position.z + 250 + id * 10);
	}
	
	public static void resetPosition () {
		GameObject go = null;
		for (int i = 0; i < _coinList.length; i++) {
			go = _coinList[i] as GameObject;
			go.transform.position = getCoinPosition(i);
		}
	}
}
