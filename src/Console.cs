/*
 * Writes debug text to the object named Debug, if one exists; printFrame also averages the frame
 * rate over half-second windows.
 */
using UnityEngine;

[System.Serializable]
public class Console : MonoBehaviour {
	
	
	[System.NonSerialized]
	static float accum;
	[System.NonSerialized]
	static double frames;
	[System.NonSerialized]
	static float timeleft;
	
	public Console () {
		
	}
	
	public static void print(string log){
		if(GameObject.Find("Debug")){
			GameObject.Find("Debug").guiText.text = log;
		}
	}
	
	public static double printFrame() {
		double fps = 0;
		
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 )
		{
			// Averages timeScale/deltaTime per frame: 30 frames at 1/60 s give 1800/30 = 60. Other
			// calls return 0.
			fps = (accum / frames);
			
			if(GameObject.Find("Debug")){
				GameObject.Find("Debug").guiText.text =  "" + fps.ToString("f2");
			}
			
			timeleft = 0.5f;
			accum = 0;
			frames = 0;
		}
		
		return fps;
	}
}
