/*
 * Keeps a static table of the enemy and motorbike objects, indexed by each one's EnemyAI ID, and
 * places them on the road ahead of the player. reset rebuilds the table from the scene by tag and
 * then spawns every entry. ResetEnemy re-spawns one enemy behind the one with the previous ID, so
 * reset must have filled the table first.
 */
using UnityEngine;

[System.Serializable]
public class EnemyManager : MonoBehaviour {
	
	static public UnityScript.Lang.Array enemyArr;
	
	void Start () {
	}
	
	/// <summary>
	/// Clears and refills the table, then gives every entry a random lane, an upright rotation and
	/// a z spaced 30 units per ID ahead of the player.
	/// </summary>
	static public void reset(){
		
		if(enemyArr !=null)
			enemyArr.Clear();
		else
			enemyArr=new UnityScript.Lang.Array();
		
		GameObject[] newEnemyArr=GameObject.FindGameObjectsWithTag ("Enemy");
	
		for(var j=0;j<newEnemyArr.Length;j++)
		{			
			// The ID is the slot, so enemies and motorbikes share one ID space.
			enemyArr[newEnemyArr[j].GetComponent<EnemyAI>().ID]=newEnemyArr[j];
			// This z (for example, ID 2 gives 280) is replaced in the loop below by a z relative
			// to the player.
			var zPos=220+newEnemyArr[j].GetComponent<EnemyAI>().ID*30;
			Vector3 enemyPos=newEnemyArr[j].transform.position;
			enemyPos.z=zPos;
			newEnemyArr[j].transform.position=enemyPos;
		}
		GameObject[] newEnemyArr2=GameObject.FindGameObjectsWithTag ("Moto");
		for(var i=0;i<newEnemyArr2.Length;i++)
		{
			enemyArr[newEnemyArr2[i].GetComponent<EnemyAI>().ID]=newEnemyArr2[i];
			
			var pos=220+newEnemyArr2[i].GetComponent<EnemyAI>().ID*30;
			Vector3 motoPos=newEnemyArr2[i].transform.position;
			motoPos.z=pos;
			newEnemyArr2[i].transform.position=motoPos;
		}
		
		foreach (GameObject	enemy in enemyArr)
		{
			enemy.collider.isTrigger=true;
			enemy.collider.enabled=true;
			enemy.transform.rotation=Quaternion.Euler(270,180,0);
			
			Vector3 enemyPos=enemy.transform.position;
			enemyPos.x=Random.Range(-6.3f,6.3f);
			enemy.transform.position=enemyPos;
			
			// For example, with the player at z 1000 and ID 3 this gives 1240.
			var enemy1Pos=150+GameObject.Find("Player").transform.position.z+enemy.GetComponent<EnemyAI>().ID*30;
			enemyPos=enemy.transform.position;
			enemyPos.z=enemy1Pos;
			enemy.transform.position=enemyPos;
			
			// The integer overload excludes the upper bound, so this is a coin flip and targetPos
			// falls between -3 and 3.
			if(Random.Range(0,2)==1)
			{
				enemy.GetComponent<EnemyAI>().targetPos=Random.Range(-3,4);
			}
			enemy.GetComponent<Move>().isSleep=false;
		}
	}
	
	static private Vector3 GetPosition(int id){
		// (id+5)%6 is the previous ID on a ring of six slots; for example, ID 0 follows slot 5.
		GameObject previous=(GameObject)enemyArr[(id+5)%6];
		// The gap ceiling shrinks as the player travels, with a floor of 50; for example, a
		// distance of 20000 gives 100.
		int maxGap=200-Player.distance/200;
		if(maxGap<50) maxGap=50;
		return new Vector3(Random.Range(-6.3f,6.3f),0,previous.transform.position.z+Random.Range(30,maxGap));
	}
	
	static public void ResetEnemy(GameObject enemy){
		enemy.collider.isTrigger=true;
		enemy.collider.enabled=true;
		enemy.transform.position=GetPosition(enemy.GetComponent<EnemyAI>().ID);
		enemy.transform.rotation=Quaternion.Euler(270,180,0);
		if(Random.Range(0,2)==1)
			enemy.GetComponent<EnemyAI>().targetPos=(int)Random.Range(-6.3f,6.3f);
		enemy.GetComponent<Move>().isSleep=false;
	}
}
