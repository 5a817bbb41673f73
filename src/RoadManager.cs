using UnityEngine;

[System.Serializable]
public class RoadManager : MonoBehaviour {
	
	public GameObject[] roads;
	
	public float length;
	
	/// <summary>
	/// Lays the pieces end to end from z 0, in array order.
	/// </summary>
	public void reset() {
		for (int i = 0; i < roads.Length; i++) {
			Vector3 pos = roads[i].transform.position;
			pos.z = i * length;
			roads[i].transform.position = pos;
		}
	}
	
	/// <summary>
	/// Moves a piece that the player has left behind to the far end of the road.
	/// </summary>
	public void updateRoad(GameObject road, int type, int index) {
		Vector3 pos = road.transform.position;
		pos.z += roads.Length * length;
		road.transform.position = pos;
	}
}
