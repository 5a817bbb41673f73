/*
 * Stores the top-three score ranking and the car catalogue in PlayerPrefs. Each car is a
 * pipe-separated record of name, life, aSpeed, maxSpeed, control, price and an unlock flag, saved
 * under CarModel1 onwards and loaded into AssetsManager.carData from index 1.
 */
using UnityEngine;

[System.Serializable]
public class GameConfig : MonoBehaviour {


	static private UnityScript.Lang.Array ConfigInfo;
	static private UnityScript.Lang.Array topList;

		
	static private UnityScript.Lang.Array localData = new string[]{
	"car1|1|1|1|1|0|1",
	"car2|2|2|2|2|1250|0",
	"car3|2|3|3|2|2500|0",
	"car4|2|3|3|3|3750|0",
	"car5|3|3|3|3|5000|0",
	"car6|3|4|4|3|7500|0", 
	};

		
	static private int initCoin=100000;
	static public string version="zh_1.0";
	/// <summary>
	/// Adds score to the saved ranking, sorts it highest first, keeps at most three entries and
	/// rewrites the top0 to top2 keys. For example, with a saved ranking of 500 and 300 and a score
	/// of 400, topNum becomes 3 and the stored ranking becomes 500, 400, 300.
	/// </summary>
	static public UnityScript.Lang.Array checkTop(double score)
	{

			topList = new UnityScript.Lang.Array();
			double top;
			if (PlayerPrefs.HasKey("topNum")) {
				top = PlayerPrefs.GetInt("topNum");
				// topNum is raised before the loop, so only the previously saved entries are read;
				// the new score is added after it.
				if(top<3)
				{
					PlayerPrefs.SetInt("topNum",(int)(top+1));
				}
				else{
					top=3;
					PlayerPrefs.SetInt("topNum",3);
				}
				for (int i = 0; i < top; ++i ) 
				{
					topList.push(PlayerPrefs.GetInt("top"+i));
				}
			}else{
				PlayerPrefs.SetInt("topNum",1);
			}
			topList.push(score);
			object[] sorted = (object[])topList.ToBuiltin(typeof(object));
			System.Array.Sort(sorted, compareScores);
			topList.Clear();
			foreach (object entry in sorted)
			{
				topList.push(entry);
			}

			var length = topList.length;
			if(length>=3) length=3;
			// clearTop reads the updated topNum, so it deletes each slot that is rewritten below.
			clearTop();
			
			for (int i=0; i < length; ++i ) 
			{
				PlayerPrefs.SetInt("top"+i,System.Convert.ToInt32(topList[i]));
			}
			// lastScore is kept only for a positive score.
			if(score>0) PlayerPrefs.SetInt("lastScore",(int)score);		
			return topList;
	}

	
	static public UnityScript.Lang.Array getTopList()
	{
		// Reads the saved ranking without adding to it.
		topList = new UnityScript.Lang.Array();
		// A missing topNum gives 0, and the list comes back empty.
		for (int i = 0; i < PlayerPrefs.GetInt("topNum"); ++i ) 
		{
			topList.push(PlayerPrefs.GetInt("top"+i));
		}
		return topList;
	}
	
	static public void clearTop()
	{
		double top=PlayerPrefs.GetInt("topNum");
		for (int i = 0; i < top; ++i ) 
		{
			PlayerPrefs.DeleteKey("top"+i);				
		}
	}
	/// <summary>
	/// b-a puts the larger score first; for example, a=400 and b=500 gives 100, so 400 sorts after
	/// 500.
	/// </summary>
	static private double sortNumber(double a,double b)
	{
		return b-a;
	}
	
	static private int compareScores(object a,object b)
	{
		// Sign turns the double difference into the -1, 0 or 1 that Array.Sort expects.
		return System.Math.Sign(sortNumber(System.Convert.ToDouble(a),System.Convert.ToDouble(b)));
	}
	
	static public UnityScript.Lang.Array getConfig(){

		
		// The catalogue loads only once per session. Its effect lands in AssetsManager.carData;
		// ConfigInfo itself is returned as created.
		if(ConfigInfo==null){
			ConfigInfo = new UnityScript.Lang.Array();
			getLocalConfig();
		}
		return ConfigInfo;
	}
	
	static public void getLocalConfig(){
			
			Debug.Log("获取用户信息");
			// A missing saved record falls back to the matching default string in localData.
			if (PlayerPrefs.HasKey("FirstWrite")) {
				AssetsManager.carData=new UnityScript.Lang.Array();
				for (int i = 1; i < localData.length+1; ++i ) 
				{
					var key="CarModel"+i;
					string[] datas = PlayerPrefs.GetString(key,(string)localData[i-1]).Split('|');
					var car = new CarModel();

					car.carName = datas[0];
					car.life = datas[1];
					Debug.Log("car.life:"+car.life);
					car.aSpeed = datas[2];
					car.maxSpeed = datas[3];
					car.control = datas[4];
					car.price = datas[5];
					// A car is unlocked only when the seventh field is exactly "1".
					car.unLock = datas[6]=="1";
					// carData is filled from index 1, matching the CarModel1 key numbering and
					// Carshower.selectedIndex.
					AssetsManager.carData[i]=car;		
				}

			}else{
				// On the first run, DeleteAll also wipes any saved scores. The defaults are then
				// written and the method calls itself once more, and that call takes the
				// FirstWrite branch.
				PlayerPrefs.DeleteAll(); 			
				PlayerPrefs.SetString("FirstWrite", "1");
				for (int i = 0; i < localData.length; ++i )
				{
					var key2="CarModel"+(i+1);
					PlayerPrefs.SetString(key2, (string)localData[i]); 	
				}
				getLocalConfig();
			}	
	}

	
	static public void unlockCar() {
		CarModel car = (CarModel)AssetsManager.carData[Carshower.selectedIndex];
		car.unLock=true;
		AssetsManager.carData[Carshower.selectedIndex]=car;
		// selectedIndex counts from 1, so localData is offset by one. The saved record is rebuilt
		// from the localData string, not from the saved one.
		string item =(string)localData[Carshower.selectedIndex-1];
		string[] items = item.Split('|');
		items[6]="1";
		localData[Carshower.selectedIndex-1]=string.Join("|",items);
		PlayerPrefs.SetString("CarModel"+Carshower.selectedIndex, (string)localData[Carshower.selectedIndex-1]); 
		// The selection coroutine is restarted so the screen can show the new state.
		SelectCarUI.instance.StartCoroutine(SelectCarUI.instance.changeSelect());		
	} 
	
	static public void QuitGame(){
		AdunionIns.Instance.CloseBannerAdCs();
		AdunionIns.Instance.DestroyAdsCs();
		Application.Quit();
	}	
}
