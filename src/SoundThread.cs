using UnityEngine;
using System.Threading;

[System.Serializable]                                        
public class SoundThread : MonoBehaviour
{
	public int count;
	public string thrdName;
	public Thread newThrd;
	
	
	public static AudioSource startBGM;
	/// <summary>
	/// The worker thread is created only once; Start on a thread that has already started throws.
	/// </summary>
	public virtual void  Start (){
		if (newThrd==null) {
			newThrd = new Thread(run);
		}
		this.newThrd.Start();
	}
	
	public virtual  void  run (){
		Debug.Log ("start run a thread");
		// Checks once a second for 20 seconds, restarting startBGM whenever it has stopped.
		while(true){
			Thread.Sleep(1000);
			Debug.Log("in child thread"+"count="+count);
			count++;
			if (!startBGM.isPlaying) {
				startBGM.Play();
			}
			if(count >= 20){
				break;
			}
		}
		
		Debug.Log("end thread");
	}
}
