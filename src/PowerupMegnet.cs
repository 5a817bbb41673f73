/*
 * While the magnet is active, pulls this object's x toward the player by 20% of the gap per frame.
 * It only does so when the object is between 0 and 25 units ahead of the player in z.
 */
using UnityEngine;

[System.Serializable]
public class PowerupMegnet : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (Player.powerup_magnet)
        {
            GameObject _player = GameObject.Find(Constant.Player);

            float d = gameObject.transform.position.z - _player.transform.position.z;

            if (d < 25 && d > 0)
            {
                // For example, with x=3 and the player at x=0, the object moves to 2.4.
                float temp = gameObject.transform.position.x - (gameObject.transform.position.x - _player.transform.position.x) * 0.2f;
                var tempPos = gameObject.transform.position;
                tempPos.x = temp;
                gameObject.transform.position = tempPos;
            }

        }
    }
}
