using UnityEngine;

[System.Serializable]
public class ItemManager : MonoBehaviour {
	
	// 0 while no item is out, else the BonusType of the one out.
	public static int ItemId;
	
	// The item prefabs.
	public GameObject[] items;
	
	static ItemManager _instance;
	static GameObject _item;
	
	public void Awake() {
		_instance = this;
	}
	
	/// <summary>
	/// Replaces the item that is out with a random one; PowerupMove.Start places it on the road.
	/// </summary>
	public static void init() {
		Destroy(_item);
		_item = (GameObject)Instantiate(_instance.items[Random.Range(0, _instance.items.Length)]);
		ItemId = _item.GetComponent<Trigger>().BonusType;
	}
	
	public void Update() {
		if (ItemId == 0 && Player.gameState == Constant.State_Normal) {
			init();
		}
	}
}
