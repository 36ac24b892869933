/*
 * Runs a Unity map screen that shows five world maps, tracks which one is in view through trigger
 * contacts, and reports the player's level progress and star total for that world. Start loads the
 * map and dot textures and sums the stars for each block of 100 levels from DataGame.
 * OnTriggerEnter then sets the static world and updates the labels, while FixedUpdate redraws the
 * dots from world. The static layout, set before the scene loads, decides which objects Awake
 * shows and where Escape returns. checkPopup is set while a popup trigger is touched and cleared a
 * second after leaving it, and it makes Escape hide popups rather than leave the scene.
 */
using UnityEngine;
using System.Collections;

public class ControlMap : MonoBehaviour {
	//texture dot
	public UITexture vt1;
	public UITexture vt2;
	public UITexture vt3;
	public UITexture vt4;
	public UITexture vt5;
	//level max
	public UILabel lv;
	//star max
	public UILabel starMax;
	//map
	public UITexture m1;
	public UITexture m2;
	public UITexture m3;
	public UITexture m4;
	public UITexture m5;
	//level max user pass
	int lvMax;
	//star user by map
	int stars1;
	int stars2;
	int stars3;
	int stars4;
	int stars5;
	//display
	public static int layout;
	public GameObject bg1;
	public GameObject pos1;
	public GameObject bg2;
	public GameObject heart;
	public GameObject coins;
	public GameObject wheel;
	public GameObject btnop;
	//status
	bool kt_Star=true;
	/// <summary>
	/// Static, so the flag is shared by every instance and persists across scene loads.
	/// </summary>
	static bool checkPopup;
	
	void Awake()
	{
		// layout is static and survives scene loads. A value of 1 swaps in the second layout
		// before Start runs.
		if(layout==1){
			bg1.SetActive(false);
			pos1.SetActive(false);
			bg2.SetActive(true);
			heart.SetActive(true);
			coins.SetActive(true);
			wheel.SetActive(true);
			btnop.SetActive(true);
		}
	}
	void Start () {
		//map
		m1.mainTexture = (Texture)Resources.Load("TextureUI/map/bg1");
		m2.mainTexture = (Texture)Resources.Load("TextureUI/map/bg2");
		m3.mainTexture = (Texture)Resources.Load("TextureUI/map/bg3");
		m4.mainTexture = (Texture)Resources.Load("TextureUI/map/bg4");
		m5.mainTexture = (Texture)Resources.Load("TextureUI/map/bg5");
		//texture dot
		vt1.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
		vt2.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		vt3.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		vt4.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		vt5.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		//set status
		kts = 1;
		world = 1;
		//level max user pass
		lvMax = DataGame.Instance.LevelMax;
		lv.text = lvMax.ToString();
		//star user by map
		for (int i = 1; i < 101; i++) {
			StarObj star = DataGame.Instance.Star.Find((StarObj a) => {
				return a.Level == i;
			});
			stars1 += star != null ? star.Amount : 0;
		}
		for (int i = 101; i < 201; i++) {
			StarObj star = DataGame.Instance.Star.Find((StarObj a) => {
				return a.Level == i;
			});
			stars2 += star != null ? star.Amount : 0;
		}
		for (int i = 201; i < 301; i++) {
			StarObj star = DataGame.Instance.Star.Find((StarObj a) => {
				return a.Level == i;
			});
			stars3 += star != null ? star.Amount : 0;
		}
		for (int i = 301; i < 401; i++) {
			StarObj star = DataGame.Instance.Star.Find((StarObj a) => {
				return a.Level == i;
			});
			stars4 += star != null ? star.Amount : 0;
		}
		for (int i = 401; i < 501; i++) {
			StarObj star = DataGame.Instance.Star.Find((StarObj a) => {
				return a.Level == i;
			});
			stars5 += star != null ? star.Amount : 0;
		}
	}
	//map change variables
	public static int world = 1;
	public static int kts = 1;
	/// <summary>
	/// The trigger collider's name picks the world, and the label shows progress within that
	/// world's 100 levels. With lvMax 250, world 1 and 2 show "100", world 3 shows "50" and worlds
	/// 4 and 5 show "0".
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.name=="m1")
		{
			world=1;
			if(lvMax <= 100){
				lv.text = lvMax.ToString();
			}else{
				lv.text = "100";
			}
			starMax.text = stars1.ToString();
		}else if(other.name=="m2")
		{
			world=2;
			if(lvMax < 101){
				lv.text = "0";
			}else if(lvMax >= 101 && lvMax <= 200){
				lv.text = (lvMax - 100).ToString();
			}else{
				lv.text = "100";
			}
			starMax.text = stars2.ToString();
		}else if(other.name=="m3")
		{
			world=3;
			if(lvMax < 201){
				lv.text = "0";
			}else if(lvMax >= 201 && lvMax <= 300){
				lv.text = (lvMax - 200).ToString();
			}else{
				lv.text = "100";
			}
			starMax.text = stars3.ToString();
		}else if(other.name=="m4")
		{
			world=4;
			if(lvMax < 301){
				lv.text = "0";
			}else if(lvMax >= 301 && lvMax <= 400){
				lv.text = (lvMax - 300).ToString();
			}else{
				lv.text = "100";
			}
			starMax.text = stars4.ToString();
		}else if(other.name=="m5")
		{
			world=5;
			if(lvMax < 401){
				lv.text = "0";
			}else if(lvMax >= 401 && lvMax <= 500){
				lv.text = (lvMax - 400).ToString();
			}else{
				lv.text = "100";
			}
			starMax.text = stars5.ToString();
		}
		
		// on popup
		if(other.tag == "popup")
		{
			checkPopup = true;
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.tag == "popup")
		{
			// Clearing is delayed one second, so an Escape press just after leaving a popup
			// trigger still takes the popup branch.
			StartCoroutine(checkPopups());
		}
	}
	
	IEnumerator checkPopups() 
	{
		yield return new WaitForSeconds(1.0f);
		checkPopup = false;
	}
	
	void Update () {
		//onclick button back
			if(Input.GetKeyDown(KeyCode.Escape)){
				
				// With no popup touched, Escape leaves the screen.
				if (!checkPopup)
				{
				ControllerUI.CurrentLayer = 1;

				AdMobInteritial.flag_Interstital = true;
				
				// With kts 1 the screen returns to MainMenu when layout is 0, or to SelectLevel
				// when layout is 1. With kts 2 it always goes to SelectLevel. layout is reset to 0
				// after leaving so that the next visit starts with the default layout.
				if(kts == 1){
					if(layout == 0){
						Application.LoadLevel("MainMenu");
					}
					if(layout == 1){
						Application.LoadLevelAsync("SelectLevel");
					}
					layout=0;
				}else if(kts == 2){
					
					Application.LoadLevelAsync("SelectLevel");
					layout=0;
				}
				}
				else
				{
					// The popup branch acts only when CurrentLayer is 2; it resets it to 1 and
					// plays the hide animations. GameObject.Find returns null for absent or
					// inactive objects, so each named object must be active for these calls to
					// succeed.
					if (ControllerUI.CurrentLayer == 2)
					{
						ControllerUI.CurrentLayer = 1;
						
						GameObject.Find("Option").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("Wheel").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("IAP").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("Popup").GetComponent<Animator>().Play("hiddenPopup");
						GameObject[] button_list = GameObject.FindGameObjectsWithTag("buttonsOption");
						
						foreach (GameObject x in button_list) {
							// Objects tagged buttonsOption without an Animator are skipped.
							if(x.transform.GetComponent<Animator>() != null){
								x.GetComponent<Animator>().Play("Button Hidden");	
							}
						}
						
						GameObject.Find("popupBuyCoin").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("BuyBooster").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("popupEarnCoin").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("Noconnect").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("limitAds").GetComponent<Animator>().Play("hiddenPopup");
						GameObject.Find("Help").GetComponent<Animator>().Play("hiddenPopup");
					}
				}
			}
		
	}
	
	/// <summary>
	/// Runs every physics step and reloads the textures each time. Each branch sets the current
	/// world's dot to o2 and its direct neighbours to o1; dots further away keep whatever texture
	/// they last had.
	/// </summary>
	void FixedUpdate () {
		//map change
		if(world==1)
		{
			vt1.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
			vt2.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		}else if(world==2)
		{
			vt1.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
			vt2.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
			vt3.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		}else if(world==3)
		{
			vt2.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
			vt3.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
			vt4.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		}else if(world==4)
		{
			vt3.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
			vt4.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
			vt5.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
		}else if(world==5)
		{
			vt4.mainTexture = (Texture)Resources.Load("TextureUI/map/o1");
			vt5.mainTexture = (Texture)Resources.Load("TextureUI/map/o2");
		}
	}
}
