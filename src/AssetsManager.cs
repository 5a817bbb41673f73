/*
 * Keeps the car configuration XML in static state and turns each Car element into a CarModel in
 * carData, starting at index 1. Every change is written back to the same config file. setXML (from
 * a TextAsset) or loadXML (from disk) fills xml and carData, and unlockCar and checkTop then edit
 * that loaded document, so one of the loaders must run first.
 */
using UnityEngine;
using System.Xml;
using UnityScript.Lang;

[System.Serializable]
public class AssetsManager : MonoBehaviour {
	public static bool isLoad;
	public static XmlDocument xml;
	public static Array carData = new Array();
	static string xmlPath = "/StreamingAssets";
	static string xmlName = "/Config.xml";
	
	static int MAX_TOP_NUM = 3;
	
	public static void init() {
		
	}
	
	public static void setXML(TextAsset data){
		isLoad = true;
		xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(data.text.ToString().Trim());
		
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");  
		var cn = xmlNodeList.Count;
		Console.print(cn +",,,," + xml);
		
		for (int i = 0; i < cn; i++) {
			var node = xmlNodeList[i];
			CarModel cm = new CarModel();
			cm.carName = node.Attributes["carName"].Value;
			cm.life = node.Attributes["life"].Value;
			cm.aSpeed = node.Attributes["aSpeed"].Value;
			cm.maxSpeed = node.Attributes["maxSpeed"].Value;
			cm.control = node.Attributes["control"].Value;
			cm.price = node.Attributes["price"].Value;
			cm.unLock = node.Attributes["unLock"].Value == "1";
			// Slots are 1-based: the first Car element goes to carData[1], which matches the index
			// - 1 lookup in modifyData.
			carData[i + 1] = cm;
		}
		// Stores the parsed asset at the platform's config path, where modifyData and checkTop
		// also save.
		Save();
	}
	
	public static bool loadXML(){
		// Only the first call reads the file; after that, or after setXML, it returns false
		// without reloading.
		if (!isLoad) {
			xml = new XmlDocument();
			xml.XmlResolver = null;
			
			if(Application.platform == RuntimePlatform.Android)
				xml.Load(Application.persistentDataPath + "/" + xmlName);
			else				
				xml.Load(Application.dataPath + xmlPath +xmlName);
			
			isLoad = true;
			
			XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");  
			var cn = xmlNodeList.Count;
			// A file with no Car elements returns false, yet isLoad stays set.
			if (cn == 0) {
				return false;
			}
			
			for (int i = 0; i < cn; i++) {
				var node = xmlNodeList[i];
				CarModel cm = new CarModel();
				cm.carName = node.Attributes["carName"].Value;
				cm.life = node.Attributes["life"].Value;
				cm.aSpeed = node.Attributes["aSpeed"].Value;
				cm.maxSpeed = node.Attributes["maxSpeed"].Value;
				cm.control = node.Attributes["control"].Value;
				cm.price = node.Attributes["price"].Value;
				cm.unLock = node.Attributes["unLock"].Value == "1";
				carData[i + 1] = cm;
			}
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// An empty or non-CarModel slot reads as locked.
	/// </summary>
	public static bool carIsUnlocked(int index){
		var car = carData[index] as  CarModel;
		if (car != null) {
			return car.unLock;
		}else{
			return false;
		}
		
	}
	
	public static void saveUserData(){
		
	}
	
	public static bool unlockCar(int index){
	
		modifyData(index);
		return true;
	}
	
	static void modifyData(int index){
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");  
		// index is 1-based, so index 1 edits the first Car node; only the XML attribute is set and
		// saved here, and carData is left as it is.
		XmlNode xn = xmlNodeList[index - 1];
		XmlElement xe = (XmlElement)xn;
		xe.SetAttribute("unLock","1");
		Save();
	}
	
	static void Save(){
		if(Application.platform == RuntimePlatform.Android)
			xml.Save(Application.persistentDataPath + "/" + xmlName);
		else	
			xml.Save(Application.dataPath + xmlPath +xmlName);
	}
	
	public static void checkTop(int score){
		// Needs an existing Tops element; each score is appended as a new Top child, with no
		// sorting or trimming here.
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Tops");  
		XmlNode xn = xmlNodeList[0];
		
		XmlElement xe = xml.CreateElement("Top");
		xe.SetAttribute("score",score + string.Empty);
		xn.AppendChild(xe);
		
		Save();
	}
}
