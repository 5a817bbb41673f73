/*
 * Gives a random spawn point: lane x of -3, 0 or 3, y 0.5, and z = max(20, 50 - distance/200), so
 * a distance of 2000 gives 40.
 */
using UnityEngine;

[System.Serializable]
public class EnemyInit : MonoBehaviour {
	
	public int ID;
	
	
	
	public static int[] EnemyPosition = new int[]{-3, 0, 3};
	
	[System.NonSerialized]
	public static int offset;
	
	public EnemyInit () {
		
	}
	
	
	
	public void Start () => init(gameObject);
	
	public void init(GameObject target) {
	}
	
	public Vector3 getEnemyPosition() {
		return new Vector3(EnemyPosition[UnityEngine.Random.Range(0, 3)], 0.5f, (float)System.Math.Max(20, 50 - Player.distance / 200));
	}
}
