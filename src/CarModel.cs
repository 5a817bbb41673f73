/*
 * Plain data for one car read from the config XML; the stats stay strings, only unLock is parsed,
 * and every string starts empty.
 */
using UnityEngine;

[System.Serializable]
public class CarModel  {
	public string carName;
	public string life;
	public string aSpeed;
	public string maxSpeed;
	public string control;
	public string price;
	public bool unLock;
	
	public CarModel () {
		carName = string.Empty;
		life = string.Empty;;
		aSpeed = string.Empty;
		maxSpeed = string.Empty;
		control = string.Empty;
		price = string.Empty;
	}

}
