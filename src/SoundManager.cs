/*
 * Static sound hub that every caller shares. setSource must run first to register the
 * AudioSources; it also passes the start clip to SoundThread. playSound fires effects, playBGM
 * switches the background track, playEngineSound keeps one of two engine loops going, and
 * setSoundPlay mutes everything. While isSoundPlay is false, the play methods return without
 * starting anything.
 */
using UnityEngine;
using System.Threading;

[System.Serializable]
public class SoundManager : MonoBehaviour
{
	public static int START = 1;
	public static int SELECT = 2;
	public static int BUTTON = 11;
	public static int RUN = 12;
	public static int SPEED_RUN = 13;
	public static int DESTROY = 14;
	public static int COIN = 15;
	public static int STOP_SOUND = 16;
	public static int DIDI = 17;
	public static int COLLIDER = 18;
	public static int SOUND321 = 19;
	/// <summary>
	/// Master switch, checked at the top of every play method.
	/// </summary>
	public static bool isSoundPlay = true;
	
	static AudioSource buttonBGM;
	static AudioSource startBGM;
	static AudioSource selectBGM;
	static AudioSource stopBGM;
	static AudioSource coinBGM;
	static AudioSource destroyBGM;
	static AudioSource defaultBGM;
	static AudioSource speedBGM;
	static AudioSource didiBGM;
	static AudioSource colliderBGM;
	static AudioSource sound321BGM;
	/// <summary>
	/// Exposes the start background source registered through setSource.
	/// </summary>
	public static AudioSource sound { get { return startBGM; } }
	
	private static Thread playThread;
	private static SoundThread soundThread;

    /// <summary>
    /// Id of the last background track asked for. It starts at 0, which matches no constant.
    /// </summary>
    static int curBGSound;
	/// <summary>
	/// Stores the sources in the order given. playSound, playGameBGM and playEngineSound call them
	/// without a null check, so this must run before those.
	/// </summary>
	public static void setSource(AudioSource btn,
	AudioSource stt,AudioSource slt,AudioSource stp,AudioSource coin,
	    AudioSource dst,AudioSource dft,AudioSource spd,AudioSource didi,
	AudioSource col,AudioSource s321){
		buttonBGM = btn;
		startBGM = stt;
		SoundThread.startBGM = stt;
		selectBGM=slt;
		stopBGM = stp;
		coinBGM = coin;
		destroyBGM = dst;
		defaultBGM = dft;
		speedBGM = spd;
		didiBGM = didi;
		colliderBGM = col;
		sound321BGM = s321;
	}
	
	/// <summary>
	/// Plays the sound.
	/// </summary>
	/// <param name='chooseBg'>
	/// Choose bg.
	/// </param>
	public static void playSound(int chooseBg){
		// BUTTON, DESTROY and COIN call Play on every request, while the later effect branches
		// only start when the clip is silent, so repeated requests don't overlap. Unknown ids do
		// nothing.
		if(!isSoundPlay){
			return ;
		}
		if(chooseBg == BUTTON){
			buttonBGM.Play();
		} else if(chooseBg == DESTROY){
			destroyBGM.Play();
		} else if(chooseBg == COIN){
			coinBGM.Play();
		} else if(chooseBg == STOP_SOUND){
			if (!stopBGM.isPlaying) {
					stopBGM.Play ();
			}
		}else if(chooseBg == DESTROY){
			if(!destroyBGM.isPlaying){
				destroyBGM.Play();
			} 
		} else if(chooseBg == DIDI){
			if(!didiBGM.isPlaying){
				didiBGM.Play();
			}
					
		}else if(chooseBg == COLLIDER){
			
			if(!colliderBGM.isPlaying){
				colliderBGM.Play();
			}	
		}else if (chooseBg == SOUND321) {
			if (!sound321BGM.isPlaying) {
				sound321BGM.Play ();
			}
		}	 
		
	}
	
	/// <summary>
	/// Plays the BGM.
	/// </summary>
	/// <param name='chooseBg'>
	/// Choose bg.
	/// </param>
	public static void playBGM(int chooseBg){
		
		// A repeat of the current id returns early. stopAllSound does not clear curBGSound, so
		// playBGM(SELECT) after a stop-all that followed playBGM(SELECT) stays silent.
		if (chooseBg == curBGSound) {
			return ;
		}
		
		if (!isSoundPlay) {
			return ;
		}
		// Every registered source is stopped before the switch. For ids other than START and
		// SELECT, this leaves silence while still recording the id.
		stopAllSound();
		curBGSound = chooseBg;
		if(chooseBg == START && startBGM){
			startBGM.Play();
		} else if(chooseBg == SELECT && selectBGM){
			selectBGM.Play();
		} 
	}
	
	public static void playGameBGM(){
		if (!isSoundPlay) {
			return ;
		}
		// Marks START as current without stopping other sources, so a later playBGM(START) returns
		// early.
		curBGSound = START;
		if(!startBGM.isPlaying){
			startBGM.Play();
		}
		
	}
	
	public static void  setSoundPlay(bool isOn){
		isSoundPlay = isOn;
		if (!isSoundPlay) {
			// Volume 0 also silences sources that are already playing, which isSoundPlay alone
			// would not do.
			AudioListener.volume = 0;
			Debug.Log(32423);
		} else {
			AudioListener.volume = 1;
		}
		
	}
	
	public static void stopAllSound(){
		if(startBGM){
			if(startBGM.isPlaying){
				startBGM.Stop();
			}
		}
		
		if(selectBGM){
			if(selectBGM.isPlaying){
				selectBGM.Stop();
			}
		}
		if(buttonBGM){
			if(buttonBGM.isPlaying){
				buttonBGM.Stop();
			}
		}
		if(destroyBGM){
			if(destroyBGM.isPlaying){
				destroyBGM.Stop();
			}
			
		}
		if(coinBGM){
			if(coinBGM.isPlaying){
				coinBGM.Stop();
			}
		}
		if (stopBGM) {
			if(stopBGM.isPlaying){
				stopBGM.Stop();
			}
		}
		if (didiBGM) {
			if (didiBGM.isPlaying) {
				didiBGM.Stop ();
			}
		}
		if (colliderBGM) {
			if (colliderBGM.isPlaying) {
				colliderBGM.Stop ();
			}
		}
		if (sound321BGM) {
			if (sound321BGM.isPlaying) {
				sound321BGM.Stop ();
			}
		}
		if (speedBGM) {
			if (speedBGM.isPlaying) {
				speedBGM.Stop ();
			}
		}
		if (defaultBGM) {
			if (defaultBGM.isPlaying) {
				defaultBGM.Stop ();
			}
		}
 
	}
	
	public static void playEngineSound(int id){
		if(!isSoundPlay){
			return ;
		}
		// RUN and SPEED_RUN each stop the other loop before starting their own. Any other id stops
		// both.
		if (id == RUN) {
			if (speedBGM.isPlaying) {
				speedBGM.Stop ();
			}
			if (!defaultBGM.isPlaying) {
				defaultBGM.Play();
			}
		} else if (id == SPEED_RUN) {
			if (defaultBGM.isPlaying) {
				defaultBGM.Stop ();
			}
			if (!speedBGM.isPlaying) {
				speedBGM.Play ();
			}
		}  else {
			if (defaultBGM.isPlaying) {
				defaultBGM.Stop ();
			}
			if (speedBGM.isPlaying) {
				speedBGM.Stop ();
			}
		}
	}
	
	
    private static SoundManager _instance;
 
	/// <summary>
	/// Finds the scene's SoundManager once and caches it. If none exists, it returns null and
	/// searches again on the next call.
	/// </summary>
	public static SoundManager instance() {
	          if (_instance == null)
	                   _instance = GameObject.FindObjectOfType(typeof(SoundManager)) as SoundManager;
	  
	           return _instance;
	}

}
