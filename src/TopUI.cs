/*
 * Each time the object is enabled, fills the first topNum labels from the stored top list and
 * shows the last score, defaulting to 0.
 */
using UnityEngine;

public class TopUI : MonoBehaviour {
	public GameObject[] labels;
	public GameObject lastLabel;
	
	public void OnEnable () {
		setData();
	}
	
	
	private void setData () {
		UnityScript.Lang.Array topArr = GameConfig.getTopList();
		int num  = PlayerPrefs.GetInt("topNum");
		for(int i = 0; i < num; i++)
		labels[i].SendMessage("setText", topArr[i]+"");
		lastLabel.SendMessage("setText",PlayerPrefs.GetInt("lastScore",0)+"");
		
	
	}
}
