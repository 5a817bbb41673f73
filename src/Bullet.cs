using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {
	
	// How near an opponent must be, on x and on z, to be kicked.
	public float reach = 4;
	
	public int score = 100;
	
	/// <summary>
	/// Sent by Controller on Space or Return: the rider kicks, and the nearest awake opponent within
	/// reach is knocked away and scores.
	/// </summary>
	public void Kick() {
		Player.Hit();
		Vector3 player = GameObject.Find(Constant.Player).transform.position;
		GameObject target = null;
		float nearest = 0;
		foreach (GameObject enemy in EnemyManager.enemyArr) {
			float dx = Mathf.Abs(enemy.transform.position.x - player.x);
			float dz = Mathf.Abs(enemy.transform.position.z - player.z);
			if (dx <= reach && dz <= reach && !enemy.GetComponent<Move>().isSleep && (target == null || dx * dx + dz * dz < nearest)) {
				target = enemy;
				nearest = dx * dx + dz * dz;
			}
		}
		if (target != null) {
			Trigger trigger = target.GetComponent<Trigger>();
			trigger.StartCoroutine(trigger.OnKick());
			Player.addScore(score);
			MainGameUI.instance.getHitScore(Camera.mainCamera.WorldToScreenPoint(target.transform.position));
		}
	}
}
