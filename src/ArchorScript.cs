using UnityEngine;

[System.Serializable]
public class ArchorScript : MonoBehaviour {
	
	// Set by SelectCarUI.onBackClick once the showroom panels have slid out.
	public static bool isSelectBack;
	
	public void Update() {
		if (isSelectBack) {
			isSelectBack = false;
			StartUI.self.anchor2.SetActiveRecursively(false);
			StartUI.self.welcomePanel.SetActiveRecursively(true);
		}
	}
}
