/*
 * Scatters a tree to a random roadside spot: it picks a side first, then a random x within that
 * side's band and a random z, and leaves y unchanged.
 */
using UnityEngine;

[System.Serializable]                                        
public class TreeInit : MonoBehaviour
{
	public virtual void  Start (){
		init(gameObject);
	}
	
	public static void init(GameObject target){
		int rand=0;
		// The integer overload excludes the upper bound, so the result is 0 or 1, an even
		// left/right split.
		rand = Random.Range(0,2);
		
		if(rand == 0){
			// The left band is x from -10 to -1.5, and the right band below is 13.5 to 22.
			float randXvalue = Random.Range(-10f,-1.5f);
			var leftTransform = target.transform;
			Vector3 leftPosition = leftTransform.position;
			leftPosition.x = randXvalue;
			// position returns a copy of the struct, so the changed copy has to be written back
			// for the move to take effect.
			leftTransform.position = leftPosition;
		}else if(rand == 1){
			float randXvalue = Random.Range(13.5f,22f);
			var rightTransform = target.transform;
			Vector3 rightPosition = rightTransform.position;
			rightPosition.x = randXvalue;
			rightTransform.position = rightPosition;
		}
		// Depth is chosen separately, from z 10 to 80, whichever side was picked.
		float randZvalue = Random.Range(10f,80f);
		var targetTransform = target.transform;
		Vector3 positionOfTarget = targetTransform.position;
		positionOfTarget.z = randZvalue;
		targetTransform.position = positionOfTarget;
	}
}
