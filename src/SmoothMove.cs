/*
 * Recycles a road piece once the player has passed it. Each frame during normal, non-sleeping
 * play, it checks how far the object named "Player" is ahead in z. When that gap exceeds 116, it
 * hands this object, with its type and index, to RoadManager.updateRoad.
 */
using UnityEngine;

[System.Serializable]
public class SmoothMove : MonoBehaviour
{
	public int speed = 100;
	public bool isSleep;
	public int respawn = 235;
    public bool isAccelEnabled;
    public int life = 1;
    public int type = 1;
    public int index;

    private GameObject _player;
    private Transform _transform;
	void Awake()
	{
		_transform = transform;
		// The player is looked up once by name here; if nothing is found, Update never triggers a
		// road update.
		_player = GameObject.Find("Player");
	}

    
    void Update ()
    {
    	if (Player.gameState == Constant.State_Normal) {
			if (!Player.isSleep) {
		   		var ratio = Player.getRatio();
	        
		        if(_player) {
		            // For example, with the player at z 300 and this piece at z 150, the gap is
		            // 150 and the piece is handed on.
		            if ((_player.transform.position.z - _transform.position.z) > 116) {
						var roadMgr = GameObject.Find("RoadManager").GetComponent<RoadManager>();
						var tempType = (type+1)%4;
						if(tempType == 0){
							tempType = 4;
						}
						roadMgr.updateRoad(this.gameObject,type,index);
		            }	
		        }        
			}
		}
	}
}
