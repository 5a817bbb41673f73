/*
 * Runs the crash pause. The static `Begin` freezes the player and coins, strips all powerups,
 * disables control, zeroes the speed ratio and records the start time. Update on a live Pause
 * component calls `End` once 2 seconds have passed, unless the game is paused. `End` restores the
 * player flags, resets enemies, puts the police back, wakes the coins and resets the player and
 * camera positions. It also starts game over when no lives remain. `isEnabled` and `startTime` are
 * static so that `Begin` works without an instance, but `End` only runs through a Pause instance's
 * Update.
 */
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour
{
    public static bool isEnabled;
    public static float startTime;
	
    public virtual void Start()
    {
    }
	
    public virtual void Update()
    {
        // The timer uses `Time.time`, so if the game is paused past the 2 seconds, `End` fires on
        // the first frame after unpausing.
        if (isEnabled && Time.time > startTime + 2.0f && Player.gameState != Constant.State_Pause)
        {
            End();
        }
    }
	
    public static void Begin()
    {
        SoundManager.playSound(SoundManager.DESTROY);
        isEnabled = true;
        startTime = Time.time;
        Controller.isControlAble = false;
        Player.colliderTime = startTime;
        Player.invincible = true;
        // After `End` clears `invincible`, `Player.updateRateByTime` ramps the ratio up again from
        // zero: 0, then 0.01, then 0.0199.
        Player.ratio = 0;
        Player.getHurt = true;
        Player.powerup_magnet = false;
        Player.powerup_invincible = false;
        Player.powerup_invisible = false;
		
        GameObject[] _coin = GameObject.FindGameObjectsWithTag("Coin");
        for (int i = 0, length = _coin.Length; i < length; i++)
        {
            // Every object tagged "Coin" needs a `Move` component; otherwise `GetComponent`
            // returns null and this line throws.
            _coin[i].GetComponent<Move>().isSleep = true;
        }
        Player.isSleep = true;
    }
	
    public virtual void End()
    {
        isEnabled = false;
        Player.getHurt = false;
        Player.isSleep = false;
        Player.invincible = false;
		
        EnemyManager.reset();

        var tempRot = GameObject.Find("Player").transform.rotation;
        // This sets the raw quaternion component, not an Euler angle. The same applies to the
        // rotation y below.
        tempRot.z = 0;
        GameObject.Find("Player").transform.rotation = tempRot;
        var tempPos = GameObject.Find("Police").transform.position;
        // The police goes to an absolute z of -14. If that is more than 20 units from the player,
        // ObjectFllow then snaps it to 15 behind.
        tempPos.z = -14;
        GameObject.Find("Police").transform.position = tempPos;

        GameObject[] _coin = GameObject.FindGameObjectsWithTag("Coin");
        for (int i = 0, length = _coin.Length; i < length; i++)
        {
            _coin[i].GetComponent<Move>().isSleep = false;
        }
		
        // Game over starts when life is zero or below, and the score is offered to the top list.
        // The player and camera are still reset below.
        if (Player.life <= 0)
        {
            MainGameUI.instance.StartCoroutine(MainGameUI.instance.gameOver());
            GameConfig.checkTop(Player.getCurScore());
        }
        var tempPos2 = GameObject.FindGameObjectWithTag("Player").transform.position;
        tempPos2.x = 0;
        GameObject.FindGameObjectWithTag("Player").transform.position = tempPos2;
        var tempPos3 = GameObject.FindGameObjectWithTag("Player").transform.position;
        tempPos3.y = 0;
        GameObject.FindGameObjectWithTag("Player").transform.position = tempPos3;
        var tempRot2 = GameObject.FindGameObjectWithTag("Player").transform.rotation;
        tempRot2.y = 0;
        GameObject.FindGameObjectWithTag("Player").transform.rotation = tempRot2;
        var tempPos4 = Camera.mainCamera.transform.position;
        // The camera is placed 8 units behind the player's current z.
        tempPos4.z = GameObject.FindGameObjectWithTag("Player").transform.position.z - 8;
        Camera.mainCamera.transform.position = tempPos4;
    }
}
