using UnityEngine;
using System.Collections;

[System.Serializable]
public class HeroAniManager : MonoBehaviour {
	
	public static HeroAniManager self;
	
	public void Awake() {
		self = this;
	}
	
	public void reset() {
		gameObject.renderer.enabled = false;
	}
	
	/// <summary>
	/// Shows the fallen rider; the flag tells whether it was the last life.
	/// </summary>
	public void Trigger(bool isDead) {
		gameObject.renderer.enabled = true;
	}
	
	public void destroy() {
		gameObject.renderer.enabled = false;
	}
	
	/// <summary>
	/// The kick: the weapon shows for 0.3 s.
	/// </summary>
	public IEnumerator Hit() {
		GameObject weapon = GameObject.Find("Weapon");
		weapon.renderer.enabled = true;
		yield return new WaitForSeconds(0.3f);
		weapon.renderer.enabled = false;
	}
}
