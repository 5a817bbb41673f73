/*
 * Holds the run's state as statics shared with other scripts: lives, speed ratio, powerup flags,
 * score parts and game state. It also drives the player each frame. Start runs `initPlayer` as a
 * coroutine. That coroutine moves the selected model under the player, reads its stats from
 * `AssetsManager.carData` and destroys the other models, then calls `resetGame` after a short
 * wait. While the state is normal, Update advances elapsed time, distance, speed ratio and engine
 * pitch. The score is computed on demand. Coins are banked to PlayerPrefs on each reset.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player : MonoBehaviour
{
	
    public static int life;
    public static int coins;
    public static int items;
      
    public static bool GameOver;
    public static float maxSpeed = 1; //最高速度倍数
    public static int aSpeed = 1;//加速等级
    public static int control = 1;//灵活性等级
    public static float ratio = 0.1f;//速度倍率
    public static bool invincible;

    //死亡后
    public static float colliderTime;
    public static bool isSleep;
	
    public static bool powerup_invincible;
    public static bool powerup_magnet;
    public static bool powerup_invisible;
    public static float powerupTime;
    public static int gameState;
    public static bool isAcc;
	
    private GameObject lifeGUI;
    private GameObject timeGUI;
    private GameObject scoreGUI;
    private GameObject distanceGUI;
    public static int curScore;
    public static int highScore;
    public static int distance;
    public static double time;
    public static double gameTime;
    private static Player _instance;
    public static CarModel carData;
    private GameObject selectedCar;
    public int CarNum = 6;
    private static GameObject[] _carRenderObj;
    public static bool getHurt;
    private static bool isActive = true;

    private Transform _transform;
    /// <summary>
    /// Indexed by the car's `maxSpeed` stat. For example, a stat of "2" gives a maximum ratio of
    /// 2.2.
    /// </summary>
    public UnityScript.Lang.Array speedArr = new UnityScript.Lang.Array(new float[] { 1, 1.6f, 2.2f, 2.8f, 3.4f });
    public AudioSource audioSource;
    private float killEngine = 0;
    private float idleRPM = 500;
    //声音相关(引擎声音基于汽车的马力和自动膨胀)  
    private float killEngineSoundTimeout = 3;
    private float motorRPM;
    public virtual void Awake()
    {
        _transform = gameObject.transform;
    }
    public virtual void Update()
    {
        if (gameState == Constant.State_Normal)
        {
            time = Time.time - gameTime;
            updateDistanceAndScore();
            updateRateByTime();
            playEngineSound();
        }
    }
    public virtual void Start()
    {
        SoundManager.stopAllSound();
        // Distance, ratio and follower movement all change by fixed amounts per frame, so the
        // frame rate sets the pace of the game.
        Application.targetFrameRate = 60;
        GameOver = false;
        setInstance(this);
        Debug.Log("Start selecetIndex:" + Carshower.selectedIndex);

        initGameUI();

        StartCoroutine(initPlayer());


    }

    public virtual IEnumerator initPlayer()
    {
        GameObject car = GameObject.Find("car");
        // The chosen model must exist as "motoModel" plus the selected index, or the next line
        // throws on null.
        selectedCar = GameObject.Find("motoModel" + Carshower.selectedIndex);
        selectedCar.transform.position = car.transform.position;
        selectedCar.transform.parent = transform;
        selectedCar.tag = "Car";

        Destroy(car);
        Destroy(GameObject.Find("Cars"));

        carData = (CarModel)AssetsManager.carData[Carshower.selectedIndex];
        // The stats are stored as strings; `int.Parse` throws a FormatException on any that are
        // not numeric.
        life = int.Parse(carData.life);
        maxSpeed = (float)speedArr[int.Parse(carData.maxSpeed)];
        aSpeed = int.Parse(carData.aSpeed);
        control = int.Parse(carData.control);
        for (int i = 1; i <= CarNum; i++)
        {
            Destroy(GameObject.Find("moto" + i));
        }

        // Destroy takes effect at the end of the frame. Waiting lets the removed objects disappear
        // before `resetGame` searches the scene by name and tag.
        yield return new WaitForSeconds(0.01f);
        resetGame();
    }

    public virtual void initGameUI()
    {
        lifeGUI = GameObject.Find("Life");
        scoreGUI = GameObject.Find("Score");
        timeGUI = GameObject.Find("Time");
        distanceGUI = GameObject.Find("Distance");

    }
    public static void setInstance(object instance)
    {
        // The cast throws an InvalidCastException if the argument is not a Player.
        _instance = (Player)instance;
    }
    public static void resetGame()
    {
        HeroAniManager.self.reset();
        activePlayer(true);
        GameObject _player = _instance.gameObject;
        var camPos = Camera.mainCamera.transform.position;
        camPos.z = -8;
        Camera.mainCamera.transform.position = camPos;
        var tempPos = _player.transform.position;
        tempPos.x = 0;
        _player.transform.position = tempPos;
        tempPos = _player.transform.position;
        tempPos.z = -10;
        _player.transform.position = tempPos;
        tempPos = _player.transform.position;
        tempPos.y = 0;
        _player.transform.position = tempPos;

        // The player starts at z=-10 and is tweened to z=0 over one second.
        iTween.moveTo(_player, new Hashtable() { { "z", 0 }, { "time", 1 } });
        GameObject.Find("ShotBoard").renderer.enabled = false;
        GameObject.Find("Weapon").renderer.enabled = false;
        GameObject.Find("Weapon").collider.enabled = false;
        // The previous run's coins are banked before the counters are cleared; `savePlayerCoin`
        // also zeroes `coins` itself.
        savePlayerCoin();
        curScore = 0;
        _score = 0;
        distance = 0;
        time = 0;
        life = int.Parse(carData.life);
        coins = 0;
        ItemManager.ItemId = 0;
        powerupTime = Time.time;
        powerup_invincible = false;
        powerup_magnet = false;
        powerup_invisible = false;
        powerupTime = 0;
		
        RoadManager _roadMgr = GameObject.Find("RoadManager").GetComponent<RoadManager>();
        _roadMgr.reset();
        EnemyManager.reset();
        CoinInit.resetPosition();
        ItemManager.init();
        _carRenderObj = GameObject.FindGameObjectsWithTag("Car");

        MainGameUI.instance.StartCoroutine(MainGameUI.instance.gameStart());

        var policePos = GameObject.Find("Police").transform.position;
        policePos.z = -14;
        GameObject.Find("Police").transform.position = policePos;
        var skyPos = GameObject.Find("Sky").transform.position;
        skyPos.z = 130;
        GameObject.Find("Sky").transform.position = skyPos;
    }
	
    private void playEngineSound()
    {
        // RPM is the ratio times 700, floored at the 500 idle value. Pitch is 1 + (rpm−500)/500,
        // clamped to 1–10. A ratio of 1.0 gives 700 RPM and a pitch of 1.4; a ratio of 0.5 is
        // floored to 500 and gives a pitch of 1.
        this.motorRPM = (float)(Player.getRatio() * 700);
        motorRPM = Mathf.Max(motorRPM, idleRPM);
        if (this.audioSource != null)
        {
            float pitch = Mathf.Clamp(1f + ((motorRPM - idleRPM) / idleRPM), 1, 10);
            this.audioSource.pitch = pitch;
            if ((this.motorRPM > (this.idleRPM + 1)) || Player.getRatio() > 0)
            {
                if (!this.audioSource.isPlaying)
                {
                    this.audioSource.Play();
                }
                // Each frame with the engine running pushes the stop deadline 3 seconds further
                // out.
                this.killEngine = Time.time + this.killEngineSoundTimeout;
            }
            else
            {
                if (this.audioSource.isPlaying && (Time.time > this.killEngine || Player.getRatio() == 0))
                {
                    this.audioSource.Stop();
                }
            }
        }
    }
	
    public virtual void updateDistanceAndScore()
    {
        if (!isSleep && gameState == Constant.State_Normal)
        {
            // This adds round(ratio) per frame. `Math.Round` rounds halves to even, so a ratio of
            // 0.4 or 0.5 adds 0, 0.6 adds 1 and 1.6 adds 2.
            distance += (int)(System.Math.Round((getRatio() * 100) * 0.01f));
        }
    }
    public virtual void updateRateByTime()
    {
        if (!(ratio >= 1) && !invincible)
        {
            // Each frame closes 1% of the gap to 1, so 0.1 becomes 0.109. This only happens while
            // the player is not invincible.
            ratio += (1 - ratio) * 0.01f;
        }
    }
    private static int _score = 0;
    public static void addScore(int v)
    {
        _score += v;

    }
	
    public static void addCoin(int v)
    {
        coins += v;
    }
	
    public static void addItem(double _item)
    {
        items += (int)_item;
    }
	
	
    public static double getRatio()
    {
        double _ratio = ratio;
        // The stored ratio is returned capped at the car's `maxSpeed`.
        if (_ratio > maxSpeed) _ratio = maxSpeed;
        return _ratio;
    }
	
    public static double getTimeFactor()
    {
        // The factor is the elapsed time times 0.02, clamped to 1–2. It stays at 1 until 50
        // seconds and reaches 2 at 100 seconds; at 75 seconds it is 1.5.
        double _time = (Time.time - gameTime) * 0.02f;
        if (_time < 1) _time = 1;
        if (_time > 2) _time = 2;
        return _time;
    }
	
    public static int getCurScore()
    {
        // For example, an added score of 50, 3 coins and a distance of 200 give 50 + 30 + 200 =
        // 280.
        return _score + coins * 10 + distance;
    }
	
	
    public static bool getAccState()
    {
        // Only counts as accelerating in the normal state, and never while the post-crash
        // invincibility is on.
        if (gameState == Constant.State_Normal && (powerup_invincible || isAcc) && !invincible) return true;
        return false;
    }
	
    public static void savePlayerCoin()
    {
        // `GetInt` returns 0 when the "coins" key has never been set.
        int playerCoin = PlayerPrefs.GetInt("coins");
        PlayerPrefs.SetInt("coins", playerCoin + coins);
        coins = 0;
    }
    public static int getHighScore()
    {
        UnityScript.Lang.Array _topList = GameConfig.getTopList();
        return (_topList.length == 0) ? 0 : (int)_topList[0];
    }
    public static void Trigger()
    {
        activePlayer(false);
        // The flag is true only when life is exactly zero.
        GameObject.Find("HeroAnimation").GetComponent<HeroAniManager>().SendMessage("Trigger", (life == 0));
    }
    public static void Hit()
    {
        hideMoto();
        GameObject.Find("HeroAnimation").GetComponent<HeroAniManager>().SendMessage("Hit");
    }
    private static void hideMoto()
    {
        if (GameObject.Find("moto" + Carshower.selectedIndex))
        {
            GameObject.Find("moto" + Carshower.selectedIndex).transform.active = false;
        }
    }
    public static void activePlayer(bool active)
    {
        isActive = active;
        if (active == true)
        {
            GameObject.Find("HeroAnimation").GetComponent<HeroAniManager>().SendMessage("destroy");
        }
    }
}
