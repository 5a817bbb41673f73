/*
 * Spawns a powerup at a random lane (x of -3, 0 or 3), at height 1.4 and 200–220 units ahead of
 * the player. It is destroyed once it is 50 units behind the player and more than 10 seconds have
 * passed since `powerupTime`, which also clears `ItemManager.ItemId`.
 */
using UnityEngine;

[System.Serializable]
public class PowerupMove : Move
{
	public int[] powerUpPosX = new int[] { -3, 0, 3 };
	public override Vector3 getPosition(){
		// The integer `Random.Range` excludes its maximum, so the lane index is 0–2.
		return new Vector3(
			powerUpPosX[Random.Range(0,3)],
			1.4f,
			Random.Range(GameObject.Find("Player").transform.position.z + 200,GameObject.Find("Player").transform.position.z + 220)
			);
		}
	
	private float x;
	private float y;
	
	public override void Start()
	{
		transform.position = getPosition();
	}
	
	public override void Update()
	{
		if (Player.gameState == Constant.State_Normal && !Player.isSleep)
		{
			if (transform.position.z <= GameObject.Find("Player").transform.position.z - 50)
			{
				// If the time check fails, the object stays, and the check repeats every frame.
				if (Time.time - Player.powerupTime > 10)
				{
					Destroy(this.gameObject);
					ItemManager.ItemId = 0;
				}
			}
		}
	}
}
