/*
 * Runs the car showroom. The children of CarShower, found by name as che1, che2 and so on, sit in
 * a row along z, and swipes move the shared 1-based selectedIndex. initCars lines the cars up on
 * Awake. nextCar and prevCar clamp the index and call tweenCar only when it changed; tweenCar
 * slides the row so the selected car lands at z 0, hides the LockMC texture and starts
 * SelectCarUI's changeSelect. Other scripts reach this component through instance().
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Carshower : MonoBehaviour {
	
	public GameObject particle;
	private GameObject _selectObject;
	public static int selectedIndex = 1;
	private int MAX_CARS ;
	private int flag = 1;
	private Vector3 posVec = new Vector3();
	private int ROTATION_SPEED;
	
	public Texture texture_start;
	public Texture texture_buy;
	
	Array carList = new Array();
	Vector2 oldLocal = new Vector2();
	bool touched = false;
	
	public Carshower() {
		float speed = 1.5f;
		// The int cast truncates 1.5 to 1.
		ROTATION_SPEED = (int)speed;
	}
	
	public void Awake() {
		initCars();
	}

	// Use this for initialization
	public void Start () {
		
	}
	
	void initCars(){
		GameObject carshower = GameObject.Find("CarShower");
		var  cn= carshower.transform.childCount;
		
		if (cn < 1) {
			return;
		}
		
		MAX_CARS = cn;
	
		
		carList = new Array();
		
		for (int i = 1; i < cn + 1; i++) {
		
			// Sets x and y to 0 and puts car i at z = (i - 1) * -5, so che3 starts at -10.
			Vector3 posVec = GameObject.Find("che" + i).transform.position;
			
			posVec.x = 0;
			GameObject.Find("che" + i).transform.position = posVec;
			
			
			posVec = GameObject.Find("che" + i).transform.position;
			posVec.y = 0;
			GameObject.Find("che" + i).transform.position = posVec;
			
			int z = (i - 1) * (-5);
			
			posVec = GameObject.Find("che" + i).transform.position;
			posVec.z = z;
			GameObject.Find("che" + i).transform.position = posVec;
		}
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.touchCount >= 1)
        {
			// A touch that begins arms one swipe from its start point; lifting the finger disarms
			// it.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				oldLocal.x = Input.GetTouch(0).position.x;
				oldLocal.y = Input.GetTouch(0).position.y;
				touched = true;
			}
			
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				touched = false;	
			}
        }
		
		// A drag of more than 100 pixels counts as one swipe; touched is cleared so one drag moves
		// only one car.
		if (touched) {
			// Dragging right shows the previous car, and dragging left shows the next.
			if (Input.GetTouch(0).position.x - oldLocal.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				prevCar();
				
			} else if (oldLocal.x - Input.GetTouch(0).position.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				nextCar();
				
			}
		}
	}
	
	public void nextCar(){
		selectedIndex ++;
		// At either end the index is put back and no tween runs.
		if(selectedIndex > MAX_CARS){
			selectedIndex = MAX_CARS;	
		}else{
			tweenCar();
		}
	}
	
	public void prevCar(){
		selectedIndex --;
		if(selectedIndex < 1){
			selectedIndex = 1;	
		} else {
			tweenCar();
		}
	}
	
	public void tweenCar(){
		var uiTexture = GameObject.Find("LockMC").guiTexture;
		Color ucolor = uiTexture.color;
		ucolor.a = 0;
		uiTexture.color = ucolor;
		var shower = GameObject.Find("CarShower");
		var  cn= shower.transform.childCount;
		GameObject carOne = null;
		
		
		
		if (selectedIndex > cn) {
			selectedIndex = cn;	
		} 
		 
		if (_selectObject != null) {
			_selectObject = null;
		}
		
		_selectObject = GameObject.Find("che" + selectedIndex);
	
		if (_selectObject == null) {
			return;
		} 
		
		for (int i = 1; i < cn + 1; i++) {
			carOne = GameObject.Find("che" + i);
			
			if (carOne == null) {
				continue;
			}
			// Every branch sends car i to z = (i - selectedIndex) * -5 over 0.5 seconds: with car
			// 3 selected, che5 goes to -10 and che1 to +10.
			if (selectedIndex == 1) {
				Hash args = new Hash();
				args.Add("z", (i - 1) * -5);
				args.Add("y", 0);
				args.Add("x", 0);
				args.Add("time", 0.5f);
				iTween.moveTo(carOne, args);
			} else if(selectedIndex == 2) {
				Hash args = new Hash();
				args.Add("z", (i - 2) * -5);
				args.Add("y", 0);
				args.Add("x", 0);
				args.Add("time", 0.5f);
				iTween.moveTo(carOne, args);
			} else {
				Hash args = new Hash();
				args.Add("z", (i - selectedIndex) * -5);
				args.Add("y", 0);
				args.Add("x", 0);
				args.Add("time", 0.5f);
				iTween.moveTo(carOne, args);
			}
		}
		
		SelectCarUI.instance.StartCoroutine_Auto(SelectCarUI.instance.changeSelect());
	}
	
	[System.NonSerialized]
	static Carshower _instance;
	
	/// <summary>
	/// Finds the scene's Carshower on first use and caches it in the static field.
	/// </summary>
	public static Carshower instance(){
		if (_instance == null) {
			_instance = (Carshower)FindObjectOfType(typeof(Carshower));
		}
		return _instance;
	}
}
