/*
 * Moves an object each frame, following the player or the `target`, but only while control is
 * enabled and the game state is normal. The behaviour depends on the object. One named "RailL"
 * copies the target's z. One tagged "Police" chases the player at a speed built from
 * `Player.getRatio` and `Player.getTimeFactor`, and it plays `followSound` when it is close. One
 * tagged "Sky" stays 130 units ahead of the player. Any other object trails 8 units behind the
 * target and eases toward its x. Awake caches the object named "Player", so that object must exist
 * when Awake runs, or Update will throw on the null reference.
 */
using UnityEngine;

[System.Serializable]
public class ObjectFllow : MonoBehaviour
{
    public GameObject target;
    public float speed = 90.0f;
    public AudioSource followSound;
    private Transform _transform;
    private GameObject _player;
    private bool _trigger = false;
    private double _pauseTime;
	
	public virtual void Awake()
	{
		_transform = gameObject.transform;
		_player = GameObject.Find("Player");
	}
	
    public virtual void Update()
    {
        if (Controller.isControlAble && Player.gameState == Constant.State_Normal)
        {
            // The "RailL" case is handled in the final else branch.
            if (_transform.name != "RailL")
            {
                if (_transform.tag == "Police")
                {
                    // While the player is invisible, the police freezes completely, and its siren
                    // is left in whatever state it was in.
                    if (Player.powerup_invisible) return;
                    // If the police drifts more than 20 units ahead of or behind the player, it
                    // snaps to 15 behind. For example, with the player at z=100 and the police at
                    // 75, the police is moved to 85.
                    if (_transform.position.z < (_player.transform.position.z - 20) || _transform.position.z > (_player.transform.position.z + 20))
                    {
                        var tempPos = _transform.position;
                        tempPos.z = _player.transform.position.z - 15;
                        _transform.position = tempPos;
                    }
					
                    ///逐渐加快车批的速度到同样的速度 
                    if (Player.getRatio() < 0.8f)
                    {
                        //增加玩家速度倍率倍速度
                        double temp1 = (_transform.position.z + Constant.PLAYER_SPEED * 0.01f * Player.getRatio() * Player.getTimeFactor());
                        var tempPos = _transform.position;
                        tempPos.z = (float)temp1;
                        _transform.position = tempPos;
                    }
                    else if (Player.getRatio() + 0.02f > 1.1f)
                    {//操过1.1倍后，最大速度是1.1
                        // This branch is taken once the ratio exceeds 1.08. From there the police
                        // speed stays fixed at 1.1 times the base speed, however high the player's
                        // ratio climbs.
                        double temp1 = (_transform.position.z + Constant.PLAYER_SPEED * 0.01f * 1.1f * Player.getTimeFactor());
                        var tempPos = _transform.position;
                        tempPos.z = (float)temp1;
                        _transform.position = tempPos;
                    }
                    else
                    {//小于1.1就增加0.02倍
                        // Below ratio 0.8 the police matches the player's ratio. From 0.8 up it
                        // runs 0.02 faster, capped at 1.1. At ratio 0.9 with time factor 1 it
                        // moves PLAYER_SPEED*0.01*0.92 per frame.
                        double temp1 = (_transform.position.z + Constant.PLAYER_SPEED * 0.01f * (Player.getRatio() + 0.02f) * Player.getTimeFactor());
                        var tempPos = _transform.position;
                        tempPos.z = (float)temp1;
                        _transform.position = tempPos;
                    }
					
                    // x closes 10% of its gap to the player each frame, so a 4-unit gap shrinks by
                    // 0.4 units.
                    float temp2 = _transform.position.x + (_player.transform.position.x - _transform.position.x) * 0.1f;
                    var tempPos2 = _transform.position;
                    tempPos2.x = temp2;
                    _transform.position = tempPos2;

                    // The siren plays while the police is less than 9 units behind the player.
                    // That includes the case where it is ahead, because the difference is then
                    // negative.
                    if (_player.transform.position.z - _transform.position.z >= 9)
                    {
                        followSound.Stop();
                    }
                    else
                    {
                        if (followSound.isPlaying) return;
                        followSound.Play();
                    }
                }
                else if (_transform.tag == "Sky")
                {
                    // The same 130-unit offset is used when `Player.resetGame` places the sky.
                    float temp3 = _player.transform.position.z + 130;
                    var tempPos3 = _transform.position;
                    tempPos3.z = temp3;
                    _transform.position = tempPos3;
                }
                else
                {
                    // Other followers close 30% of their x gap each frame and are pinned 8 units
                    // behind the target in z.
                    float temp4 = _transform.position.x + (target.transform.position.x - _transform.position.x) * 0.3f;
                    var tempPos4 = _transform.position;
                    tempPos4.x = temp4;
                    _transform.position = tempPos4;

                    float temp5 = target.transform.position.z - 8;
                    var tempPos5 = _transform.position;
                    tempPos5.z = temp5;
                    _transform.position = tempPos5;
                }
            }
            else
            {
                // Only z is copied from the target; x and y keep their current values.
                float temp6 = target.transform.position.z;
                var tempPos6 = _transform.position;
                tempPos6.z = temp6;
                _transform.position = tempPos6;
            }
        }
    }
}
