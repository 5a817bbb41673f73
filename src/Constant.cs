/*
 * Static game constants shared across scripts: state codes compared with Player.gameState, the
 * player tag, speed values, language path prefixes and screen-width scaling.
 */
using UnityEngine;

[System.Serializable]
public class Constant : MonoBehaviour {
	
	[System.NonSerialized]
	public static int State_Pause;
	
	[System.NonSerialized]
	public static string Player = "Player";
	
	[System.NonSerialized]
	public static int State_Normal = 1;
	[System.NonSerialized]
	public static int State_Gameover = 2;
	[System.NonSerialized]
	public static int State_Ready = 3;
	
	[System.NonSerialized]
	public static int MaxSpeed = 320;
	[System.NonSerialized]
	public static int PLAYER_SPEED = 110;
	
	[System.NonSerialized]
	public static string ENGLISH = "en/";
	[System.NonSerialized]
	public static string CHINESE = "zh/";
	[System.NonSerialized]
	public static string CUR_LANGUAGE = ENGLISH;
	
	[System.NonSerialized]
	static float designWidth = 480;
	[System.NonSerialized]
	static float designHeight = 800;
	
	public static float getRealWidth() {
		// Scales the width by the 800/480 design ratio, so a 480-pixel-wide screen gives 800.
		return Screen.width * designHeight / designWidth;
	}
}
