/*
 * Animates a coin icon on the GUI layer: it grows in, fades in and out, and glides toward a point
 * left of centre, then destroys itself on arrival.
 */
using UnityEngine;

[System.Serializable]
public class GoldSprite : MonoBehaviour {
	private Vector2 current;
	private Vector2 target;
	private int alphaNum=1;
	private int goldScale=30;
	void Start () {
		// The random offset runs from -10 to 9 pixels because the integer range excludes its upper
		// bound.
		target.x=-Screen.width/2+Random.Range(-10,10);
		target.y=Screen.height/4+30;		
		var temp=Random.Range(30,50);
		Rect inset=guiTexture.pixelInset;
		inset.y=temp;
		inset.width=20;
		inset.height=20;
		guiTexture.pixelInset=inset;
		Color color=guiTexture.color;
		color.a=0;
		guiTexture.color=color;
	}
	
	void Update () {
		current.x=guiTexture.pixelInset.x;
		current.y=guiTexture.pixelInset.y;
		// Each frame covers a deltaTime*2 share of the remaining distance, so the motion eases
		// out; at 60 fps that share is about 3%.
		var dis=Vector2.Lerp(current,target, Time.deltaTime*2);
		Rect inset=guiTexture.pixelInset;
		inset.x=dis.x;
		inset.y=dis.y;
		inset.width +=0.5f;
		inset.height +=0.5f;
		if(inset.width>goldScale)
		{
			inset.width=goldScale;
		}
		if(inset.height>goldScale)
		{
			inset.height=goldScale;
		}
		guiTexture.pixelInset=inset;
		Color color=guiTexture.color;
		// Once the alpha reaches 1 it falls by 0.03 each frame.
		if(color.a>=1)
		{
			alphaNum=-1;
		}
		color.a+=0.03f*alphaNum;
		guiTexture.color=color;
		float distance=Vector2.Distance(current,target);

		// Distance is measured from the position before this frame's step.
		if(distance<5) Destroy(gameObject);

	}
}
