using UnityEngine;
using System.Threading;

[System.Serializable]                                        
public class SoundThread : MonoBehaviour
{
	public int count;
	public string thrdName;
	public Thread newThrd;
	
	
	public static AudioSource startBGM;
	// Set by the worker thread once a second; Update does the audio check on the main thread.
	volatile bool isCheck;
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
		// Asks once a second for 20 seconds for startBGM to be restarted whenever it has stopped.
		while(true){
			Thread.Sleep(1000);
			Debug.Log("in child thread"+"count="+count);
			count++;
			isCheck = true;
			if(count >= 20){
				break;
			}
		}
		
		Debug.Log("end thread");
	}
	
	public virtual void Update (){
		if (isCheck) {
			isCheck = false;
			if (!startBGM.isPlaying) {
				startBGM.Play();
			}
		}
	}
}
