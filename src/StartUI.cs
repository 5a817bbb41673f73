/*
 * Drives the start menu. Awake registers the audio sources with SoundManager, picks Chinese or
 * English from the system language, hides LockMC, starts ads and start music, and loads the local
 * config. Start shows a full-screen ad after a short delay and, if isFromGameOver is set, opens
 * the car selection screen at once. Button handlers switch between the welcome, rank and
 * exit-confirm panels, sliding their parts along x with iTween.
 */
using UnityEngine;
using System.Collections;


public class StartUI : MonoBehaviour {
	public GameObject welcomePanel;
	public GameObject exitConfirmPanel;
	public GameObject rankPanel;
	public GameObject anchor1;
	public GameObject anchor2;
	
	public GameObject RankLeftMove;
	public GameObject RankRightMove;
	public GameObject ChooseMove1;
	public GameObject ChooseMove2;
	public GameObject ChooseMove3;
		
	public AudioSource buttonBGM;
	public AudioSource startBGM;
	public AudioSource selectBGM;
	public AudioSource defaultRun;
	public AudioSource speedRun;
	public AudioSource coinBGM;
	public AudioSource destryBGM;
	public AudioSource stopBGM;
	public AudioSource didiBGM;
	public AudioSource colliderBGM;
	public AudioSource sound321BGM;
	/// <summary>
	/// Read and cleared in Start, so a true value opens the selection screen once and then resets.
	/// </summary>
	public static bool isFromGameOver;
	/// <summary>
	/// Points at the instance whose Awake ran last.
	/// </summary>
	public static StartUI self;

	public void Awake() {
		self = this;
		SoundManager.setSource(buttonBGM,startBGM,selectBGM,stopBGM,
			coinBGM,destryBGM,defaultRun,speedRun,didiBGM,colliderBGM,sound321BGM);
		if (Application.systemLanguage == SystemLanguage.Chinese)
			Constant.CUR_LANGUAGE = Constant.CHINESE;
		else
			Constant.CUR_LANGUAGE = Constant.ENGLISH;
		// Color is a struct, so the copy with alpha set to zero must be assigned back; this makes
		// LockMC fully transparent while keeping its RGB.
		Color c = GameObject.Find("LockMC").guiTexture.color;
		c.a = 0;
		GameObject.Find("LockMC").guiTexture.color = c;
		AdunionIns.Instance.InitAdunionInsCs();
		AdunionIns.Instance.ShowBannerAdCs(6);

		//Sound
		SoundManager.playBGM(SoundManager.START);
		GameConfig.getLocalConfig();
	}
	
	
	// Use this for initialization
	public IEnumerator Start () {
	
		yield return new WaitForSeconds(0.1f);
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
		if (isFromGameOver) {
			isFromGameOver = false;
			StartCoroutine(onPlayClick());

		}

	}
	

	
	public IEnumerator onRankBackClick()
	{
		iTween.moveTo(RankLeftMove, new Hashtable {
		{ "x", -Constant.getRealWidth() },
		{ "time", 0.1f }
		});
		
		iTween.moveTo(RankRightMove, new Hashtable {
		{ "x", Constant.getRealWidth() },
		{ "time", 0.1f }
		});
		// Waits as long as the 0.1 second slide-out, so the panels swap only after both halves
		// have left the screen.
		yield return new WaitForSeconds(0.1f);
		rankPanel.SetActiveRecursively(false);
		welcomePanel.SetActiveRecursively(true);
	}


	
	public void onGiftClick()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
	}
	
	public void onScoreClick()
	{
		welcomePanel.SetActiveRecursively(false);
		rankPanel.SetActiveRecursively(true);
		
		// The rank panel is activated before its tweens start, and the three pieces slide to x = 0
		// together over 0.1 seconds.
		iTween.moveTo(rankPanel, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});
		
		iTween.moveTo(RankLeftMove, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});
		
		iTween.moveTo(RankRightMove, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});
	}
	
	public IEnumerator onPlayClick()
	{
		anchor2.SetActiveRecursively(true);
		setCarsLocation();
		// Selection is reset to index 1 before changeSelect runs, and that coroutine is started on
		// SelectCarUI's instance rather than on this one.
		Carshower.selectedIndex = 1;
		SelectCarUI.instance.StartCoroutine(SelectCarUI.instance.changeSelect());
		welcomePanel.SetActiveRecursively(false);
		exitConfirmPanel.SetActiveRecursively(false);
		rankPanel.SetActiveRecursively(false);
		
		iTween.moveTo(ChooseMove1, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});
		
		// The 0.05 second waits stagger the three slides, so they start at about 0, 0.05 and 0.1
		// seconds.
		yield return new WaitForSeconds(0.05f);
		
		iTween.moveTo(ChooseMove2, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});

		yield return new WaitForSeconds(0.05f);
		iTween.moveTo(ChooseMove3, new Hashtable {
		{ "x", 0 },
		{ "time", 0.1f }
		});
	}
	
	
	public void setCarsLocation() {
		GameObject CarShower = GameObject.Find("CarShower");
		int length = CarShower.transform.childCount;
			// Names run from che1 to cheN for the N children of CarShower, and each is moved to x
			// = 0, y = 0, z = (i - 1) * -5; with three cars, z comes out as 0, -5 and -10.
			for(int i = 1; i<length+1; i++) {
			Vector3 posX = GameObject.Find("che"+i).transform.position;
			posX.x = 0;
			GameObject.Find("che"+i).transform.position = posX;
			Vector3 posY = GameObject.Find("che"+i).transform.position;
			posY.y = 0;
			GameObject.Find("che"+i).transform.position = posY;
				int z1 =  (i - 1) * -5;
			Vector3 posZ = GameObject.Find("che"+i).transform.position;
			posZ.z = z1;
			GameObject.Find("che"+i).transform.position = posZ;
		}
	}
	
	
	public void showConfirmExit(){
	AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
		exitConfirmPanel.SetActiveRecursively(true);
	}

	public void onExitClick(){
		
		GameConfig.QuitGame();
	}
		
	public void onCancelBtnClick(){
		exitConfirmPanel.SetActiveRecursively(false);
	}

	public void onRateBtnClick(){
		AdunionIns.Instance.ShowFullScreenAdCs("gamedetail");
		GameConfig.QuitGame();
	}

	public void onGetFreeBtnClick(){
		Application.OpenURL( "http://list.apps.example/android?language=en&tag=apps" );
	}
}
