/*
 * Shows a short-lived floating score tip. Start runs as a coroutine and uses iTween to move the
 * object up twice, then destroys it about 1.5 seconds after it appears.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreTips : MonoBehaviour {
	public virtual IEnumerator Start () {
		GameObject g = gameObject;
		// The target is 10 units above the current height, and the tween takes 0.5 seconds to get
		// there.
		var t1 = g.transform.position.y + 10;
		Hashtable t1_settings = new Hashtable(2);
		t1_settings.Add ("y",t1);
		t1_settings.Add ("time",0.5f);
		iTween.moveTo(g,t1_settings);
		yield return new WaitForSeconds(1f);
		GameObject x = gameObject;
		// The first tween has finished by now, so this reads the raised height and aims 10 units
		// higher again, about 20 above the start.
		var t4 = x.transform.position.y + 10;
		Hashtable t4_settings = new Hashtable(2);
		t4_settings.Add ("y",t4);
		t4_settings.Add ("time",0.5f);
		iTween.moveTo(x,t4_settings);
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
}
