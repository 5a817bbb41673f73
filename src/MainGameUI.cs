/*
 * Drives a Unity scene's in-game HUD and its pause, rank, game-over and ready overlays, reading
 * static Player state and changing it on pause, resume, restart and power-ups. An overlay is shown
 * by activating it and sliding its child pieces to x 0 with iTween, each step 0.05 s after the
 * last. It is hidden by sliding the pieces to plus or minus Constant.getRealWidth(). The
 * isFromPause and isFromOver flags record which overlay opened the rank list, so leaving the rank
 * list can bring that overlay back. Update refreshes the HUD only while Player.gameState is
 * State_Normal, so gameStart, gameOver and pausing turn the HUD on and off by changing that state.
 * The IEnumerator methods must be run through StartCoroutine, since calling one directly only
 * builds an iterator and runs none of its body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MainGameUI : MonoBehaviour
{
	public GameObject mainGamePanel;
	public GameObject pausePanel;
	public GameObject rankListPanel;
	public GameObject gameOverPanel;
	public GameObject readyPanel;
	public GameObject GameOverLeftMove;
	public GameObject GameOverLeftMove1;
	public GameObject GameOverLeftMove2;
	public GameObject GameOverLeftMove3;
	public GameObject GameOverLeftMove4;
	public GameObject GameOverLeftMove5;
	public GameObject GameOverLeftMove6;
	public GameObject GameOverRightMove;
	public GameObject GameOverRightMove1;
	public GameObject GameOverRightMove2;
	public GameObject RankLeftMove;
	public GameObject RankLeftMove1;
	public GameObject RankLeftMove2;
	public GameObject RankRightMove;
	public GameObject RankRightMove1;
	public GameObject RankRightMove2;
	public GameObject PauseMove;
	public GameObject PauseMove1;
	public GameObject PauseMove2;
	public GameObject PauseMove3;
	public GameObject PauseMove4;
	public GameObject PauseBar;
	public GameObject GameOverBar;
	public GameObject ScoreBar;
	public GameObject left_Fill;
	public GameObject right_Fill;
	public GameObject life_Fill1;
	public GameObject life_Fill2;
	public GameObject life_Fill3;
	public GameObject score_label;
	public GameObject time_label;
	public GameObject dis_label;
	public GameObject coin_label;
	public GameObject speed_label;
	public GameObject hurtScreen;
	public GameObject itemIcon1;
	public GameObject itemIcon2;
	public GameObject touchTips;
	public GameObject addScoreTip;
	/// <summary>
	/// Seconds gathered since the last HUD refresh; Update resets it to 0 once it reaches 1/30 s,
	/// so any extra time in that frame is dropped.
	/// </summary>
	float frameTime = 0.0f;
	float frame = 0;
	/// <summary>
	/// True while the pause overlay is the screen that opens the rank list; onPauseClick sets it
	/// and onResumeClick clears it.
	/// </summary>
	bool isFromPause = false;
	/// <summary>
	/// True from gameOver until onAgainClick, so leaving the rank list slides the game-over pieces
	/// back in.
	/// </summary>
	bool isFromOver = false;
    [NonSerialized]
	public static MainGameUI instance;
	/// <summary>
	/// Becomes true on the first frame with a touch and is not cleared anywhere in this class, so
	/// the touch hint stays hidden from then on.
	/// </summary>
	bool isTips = false;
	public void Awake (){
		instance = this;		
	}

	/// <summary>
	/// Shows one icon per remaining life for values 1 to 3. Any other value, such as 0, a negative
	/// number or 4, hides all three icons.
	/// </summary>
	public void setLifeFill(){
		if(Player.life==1){
			life_Fill1.SetActiveRecursively(true);
			life_Fill2.SetActiveRecursively(false);
			life_Fill3.SetActiveRecursively(false);
		}else if(Player.life==2){
			life_Fill1.SetActiveRecursively(true);
			life_Fill2.SetActiveRecursively(true);
			life_Fill3.SetActiveRecursively(false);
		}else if(Player.life==3){
			life_Fill1.SetActiveRecursively(true);
			life_Fill2.SetActiveRecursively(true);
			life_Fill3.SetActiveRecursively(true);
		}else{
			life_Fill1.SetActiveRecursively(false);
			life_Fill2.SetActiveRecursively(false);
			life_Fill3.SetActiveRecursively(false);
		}
	}

	// Use this for initialization
	public void Start () {
		// The overlays below are hidden, and three of them are parked at local x 0. Showing one
		// later then only needs activation, while its child pieces slide in on their own.
		setLifeFill();
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		pausePanel.SetActiveRecursively(false);
		rankListPanel.SetActiveRecursively(false);
		gameOverPanel.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		Vector3 pausePanelT = pausePanel.transform.localPosition;
		pausePanelT.x = 0;
		pausePanel.transform.localPosition = pausePanelT;
		Vector3 rankListPanelT = rankListPanel.transform.localPosition;
		rankListPanelT.x = 0;
		rankListPanel.transform.localPosition = rankListPanelT;
		Vector3 gameOverPanelT = gameOverPanel.transform.localPosition;
		gameOverPanelT.x = 0;
		gameOverPanel.transform.localPosition = gameOverPanelT;
	}
	
	public void onRateClick(){
		AdunionIns.Instance.ShowFullScreenAdCs("gamedetail");
	}

	public void onMoreClick(){
		Application.OpenURL("http://list.moreapps.example/android?language=en&tag=moreapps");
	}

	public void onSelectClick(){
		// Coins are saved before the scene is reloaded, because the reload leaves this scene.
		Player.savePlayerCoin();
		Application.LoadLevel(0);
		// A static flag on another class, set here so it is still readable after the scene
		// changes.
		StartUI.isFromGameOver = true;
	}

	public void onMainClick(){
		Player.savePlayerCoin();
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Slides the pause pieces out to the left in reverse order, 4 to 1, 0.05 s apart. It then
	/// waits 0.1 s for the last 0.1 s tween before moving the bar off-screen and setting the state
	/// back to normal. The normal state lets Update refresh the HUD again.
	/// </summary>
	public IEnumerator onResumeClick(){
		isFromPause = false;
		iTween.moveTo(PauseMove4, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove3, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove2, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove1, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.1f);
		Vector3 PauseBarT = PauseBar.transform.localPosition;
		PauseBarT.x = -Constant.getRealWidth();
		PauseBar.transform.localPosition = PauseBarT;
		Player.gameState = Constant.State_Normal;
		gameResume ();
	}
	/// <summary>
	/// Slides both rank columns out, then rebuilds whichever overlay opened the rank list. If both
	/// flags are set, both overlays are replayed, game-over first.
	/// </summary>
	public IEnumerator onRankBackClick(){
		iTween.moveTo(RankLeftMove2, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		iTween.moveTo(RankRightMove2, Hash(
			"x", Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(RankLeftMove1, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		iTween.moveTo(RankRightMove1, Hash(
			"x", Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.1f);
		// Replays the game-over entry in the same order as gameOver: the left and right pairs
		// first, then left pieces 3 to 6.
		if(isFromOver){
			gameOverPanel.SetActiveRecursively(true);
			iTween.moveTo(GameOverLeftMove1, Hash(
				"x", 0,
				"time", 0.1f
				));
			iTween.moveTo(GameOverRightMove1, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove2, Hash(
				"x", 0,
				"time", 0.1f
				));
			iTween.moveTo(GameOverRightMove2, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove3, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove4, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove5, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove6, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.1f);
		}
		if(isFromPause){
			pausePanel.SetActiveRecursively(true);
			Vector3 PauseBarT = PauseBar.transform.localPosition;
			PauseBarT.x = 0;
			PauseBar.transform.localPosition = PauseBarT;
			iTween.moveTo(PauseMove1, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove2, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove3, Hash(
				"x", 0,
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove4, Hash(
				"x", 0,
				"time", 0.1f
				));
		}
		// The rank panel is switched off only after every slide above has been started.
		rankListPanel.active = false;
	}
	/// <summary>
	/// The reverse of onRankBackClick. It slides out the current overlay, waits 0.1 s, re-centres
	/// the rank panel, and then slides the rank pieces in pairwise, 1 then 2.
	/// </summary>
	public IEnumerator onScoreClick(){
		if(isFromPause){
			//暂停界面移动out
			iTween.moveTo(PauseMove4, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove3, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove2, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(PauseMove1, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
		}
		if(isFromOver){
			//gameover界面移动out
			iTween.moveTo(GameOverLeftMove6, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			iTween.moveTo(GameOverRightMove2, Hash(
				"x", Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove5, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			iTween.moveTo(GameOverRightMove1, Hash(
				"x", Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove4, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove3, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove2, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
			yield return new WaitForSeconds (0.05f);
			iTween.moveTo(GameOverLeftMove1, Hash(
				"x", -Constant.getRealWidth(),
				"time", 0.1f
				));
		}
		// Waits for the outgoing slides to finish before the rank panel takes their place.
		yield return new WaitForSeconds (0.1f);
		rankListPanel.SetActiveRecursively(true);
		Vector3 rankListPanelT = rankListPanel.transform.localPosition;
		rankListPanelT.x = 0;
		rankListPanel.transform.localPosition = rankListPanelT;
		iTween.moveTo(RankLeftMove1, Hash(
			"x", 0,
			"time", 0.1f
			));
		iTween.moveTo(RankRightMove1, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(RankLeftMove2, Hash(
			"x", 0,
			"time", 0.1f
			));
		iTween.moveTo(RankRightMove2, Hash(
			"x", 0,
			"time", 0.1f
			));
	}
	public void onPauseClick(){
		// Pausing is ignored after game over or while already paused, so repeated clicks don't
		// restart the pause animation.
		if(Player.gameState!=Constant.State_Gameover && Player.gameState!=Constant.State_Pause){
			if (SoundManager.sound.isPlaying)
				SoundManager.sound.Pause ();
			// Stops every coroutine started on this component, including a half-run panel slide,
			// so it can't fight the pause slide over the same pieces.
			instance.StopAllCoroutines ();
			// The state changes before the animation starts, so Update stops refreshing at once.
			Player.gameState = Constant.State_Pause;
			isFromPause = true;
			StartCoroutine (gamePause ());
			AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
		}
	}
	public void onSoundClick(){
		SoundManager.setSoundPlay (!SoundManager.isSoundPlay);
	}
	/// <summary>
	/// Centres the pause bar, then slides pause pieces 1 to 4 in, 0.05 s apart. The panel's own x
	/// is set to 0 only after the last tween is started.
	/// </summary>
	public IEnumerator gamePause(){
		pausePanel.SetActiveRecursively(true);
		Vector3 PauseBarT = PauseBar.transform.localPosition;
		PauseBarT.x = 0;
		PauseBar.transform.localPosition = PauseBarT;
		iTween.moveTo(PauseMove1, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove2, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove3, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(PauseMove4, Hash(
			"x", 0,
			"time", 0.1f
			));
		Vector3 pausePanelT = pausePanel.transform.localPosition;
		pausePanelT.x = 0;
		pausePanel.transform.localPosition = pausePanelT;
		
	}
	public void gameResume(){
             

	}
	/// <summary>
	/// Slides the game-over pieces out in the reverse of their entry order, then restarts play.
	/// </summary>
	public IEnumerator onAgainClick(){
		iTween.moveTo(GameOverLeftMove6, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		iTween.moveTo(GameOverRightMove2, Hash(
			"x", Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove5, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		iTween.moveTo(GameOverRightMove1, Hash(
			"x", Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove4, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove3, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove2, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove1, Hash(
			"x", -Constant.getRealWidth(),
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		isFromOver = false;
		// Player.resetGame runs only after the exit slides, so the old round stays on screen while
		// the panel leaves.
		Player.resetGame();
		Vector3 gameOverPanelT = gameOverPanel.transform.localPosition;
		// Parks the game-over panel at the right edge of the screen and sets the outer left and
		// right pieces to local x -900 and 900.
		gameOverPanelT.x = Constant.getRealWidth();
		gameOverPanel.transform.localPosition = gameOverPanelT;
		Vector3 GameOverLeftMoveT = GameOverLeftMove.transform.localPosition;
		GameOverLeftMoveT.x = -900;
		GameOverLeftMove.transform.localPosition = GameOverLeftMoveT;
		Vector3 GameOverRightMoveT = GameOverRightMove.transform.localPosition;
		GameOverRightMoveT.x = 900;
		GameOverRightMove.transform.localPosition = GameOverRightMoveT;
		iTween.moveTo(mainGamePanel, Hash(
			"x", 0,
			"time", 0.1f
			));
		// The panel and bar are deactivated last, after the main panel's slide back to x 0 has
		// been started.
		gameOverPanel.SetActiveRecursively(false);
		GameOverBar.SetActiveRecursively(false);
	}
	// Update is called once per frame
	public void Update () {
		if(Player.gameState == Constant.State_Normal){
			if(Input.touchCount>0){
				isTips = true;
			}
			touchTips.SetActiveRecursively(!isTips);
			frameTime += Time.deltaTime;
			// Refreshes the HUD at most about 30 times a second, once frameTime reaches 1/30 s,
			// roughly 0.033 s.
			if (frameTime >= 1 / 30f) {
				float factor = 0;
				// Speed in display units is the ratio times 100. When the player is not
				// invincible, Unity's integer Random.Range(-1, 1) adds -1 or 0 as jitter, so a
				// ratio of 0.5 gives 50 or 49.
				factor = (float)(Player.getRatio()*100 + (Player.invincible ? 0 : UnityEngine.Random.Range (-1, 1)));
				// The speed is divided by Constant.MaxSpeed, and the same fill value goes to both
				// side gauges.
				float fill = factor / Constant.MaxSpeed;
				left_Fill.SendMessage("setFillValue",fill);
				right_Fill.SendMessage("setFillValue",fill);
				setLifeFill();
				score_label.SendMessage("setText",Player.getCurScore().ToString());
				time_label.SendMessage("setText",Math.Round(Player.time).ToString());
				dis_label.SendMessage("setText",Player.distance.ToString());
				coin_label.SendMessage("setText","x"+Player.coins);
				speed_label.SendMessage("setText",Math.Round(factor).ToString());				
				frameTime = 0;
				if (Player.powerupTime > 0) {
					// Beeps while the elapsed power-up time is above 10 and below 12 seconds.
					if (Time.time - Player.powerupTime > 10 && Time.time - Player.powerupTime < 12) {
						// Runs at the HUD rate, so the beep repeats on each refresh inside the
						// window.
						frame += 1;
						SoundManager.playSound (SoundManager.DIDI);
					}else
						frame = 0;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Spawns the score pop-up under the main panel. The point is moved by (240, 400), and then its
	/// local position is moved 10 units up. For example, p = (300, 500, 7) becomes (60, 100, 0) and
	/// ends up at (60, 110, 0).
	/// </summary>
	public void getHitScore(Vector3 p){ 
		p -= new Vector3(240,400,0);
		p.z = 0;
		// Instantiated at the origin and then re-parented, so only the local scale and position
		// set below decide where it appears.
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(addScoreTip,Vector3.zero,Quaternion.identity);
		effect.transform.parent = mainGamePanel.transform;
		Vector3 effectT = effect.transform.localScale;
		effectT.x = 32;
		effect.transform.localScale = effectT;
		effectT = effect.transform.localScale;
		effectT.y = 32;
		effect.transform.localScale = effectT;
		effectT = effect.transform.localScale;
		effectT.z = 1;
		effect.transform.localScale = effectT;
		effect.transform.localPosition = p - new Vector3(0,-10,0);
	}
	/// <summary>
	/// Escape resumes from pause or pauses from normal play, and does nothing in any other state,
	/// such as game over.
	/// </summary>
	public void onEscClick(){
		if (Player.gameState == Constant.State_Pause)
			StartCoroutine (onResumeClick());
		else if(Player.gameState == Constant.State_Normal)
			onPauseClick();
	}

	/// <summary>
	/// Stops all sound, shows the ready panel and plays the countdown sound. After 4 s it shows the
	/// HUD and records the start time. Setting the normal state last is what starts the Update
	/// refresh and allows pausing.
	/// </summary>
	public IEnumerator gameStart(){
		SoundManager.stopAllSound ();
		//重玩界面移动
		readyPanel.SetActiveRecursively(true);
		Vector3 ReadyPanelT = readyPanel.transform.localPosition;
		ReadyPanelT.x = 0;
		readyPanel.transform.localPosition = ReadyPanelT;

		SoundManager.playSound (SoundManager.SOUND321);
		yield return new WaitForSeconds (4);
		mainGamePanel.SetActiveRecursively(true);
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		Player.gameTime = Time.time;
		Player.gameState = Constant.State_Normal;
	}

	/// <summary>
	/// The state is set first, so Update stops and pause and Escape are ignored while the overlay
	/// slides in. The first two steps move left and right pieces together, and left pieces 3 to 6
	/// follow 0.05 s apart.
	/// </summary>
	public IEnumerator gameOver(){
		Player.gameState = Constant.State_Gameover;
		isFromOver = true;
		gameOverPanel.SetActiveRecursively(true);
		GameOverBar.SetActiveRecursively(true);
		Vector3 gameOverPanelT = gameOverPanel.transform.localPosition;
		gameOverPanelT.x = 0;
		gameOverPanel.transform.localPosition = gameOverPanelT;
		iTween.moveTo(GameOverLeftMove1, Hash(
			"x", 0,
			"time", 0.1f
			));
		iTween.moveTo(GameOverRightMove1, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove2, Hash(
			"x", 0,
			"time", 0.1f
			));
		iTween.moveTo(GameOverRightMove2, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove3, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove4, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove5, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.05f);
		iTween.moveTo(GameOverLeftMove6, Hash(
			"x", 0,
			"time", 0.1f
			));
		yield return new WaitForSeconds (0.1f);
		AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
	}


	
	/// <summary>
	/// Turns on the flag and stamps powerupTime with the current time, which starts the beeping
	/// window in Update 10 to 12 s later. The icon is hidden after 10 s, but this method does not
	/// clear the flag.
	/// </summary>
	public IEnumerator getInvisible(){
		Player.powerup_invisible = true;
		Player.powerupTime = Time.time;
		itemIcon1.SetActiveRecursively(true);
		itemIcon2.SetActiveRecursively(false);
		yield return new WaitForSeconds (10);
		itemIcon1.SetActiveRecursively(false);
	}
	public IEnumerator getMagnet(){
		Player.powerup_magnet = true;
		Player.powerupTime = Time.time;
		// Only one power-up icon is shown at a time, so taking the magnet hides the other icon.
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(true);
		yield return new WaitForSeconds (10);
		itemIcon2.SetActiveRecursively(false);
	}

	/// <summary>
	/// Builds an iTween argument table from alternating key and value arguments. Hash("x", 0,
	/// "time", 0.1f) gives {x: 0, time: 0.1}. A trailing key with no value is dropped, because the
	/// loop needs i + 1 to be inside the array.
	/// </summary>
	static Boo.Lang.Hash Hash(params object[] args){
		Boo.Lang.Hash hash = new Boo.Lang.Hash();
		for(int i = 0; i + 1 < args.Length; i += 2)
			hash.Add(args[i], args[i + 1]);
		return hash;
	}

	public void Main(){}
}
