/*
 * Restores the sound and music switches from PlayerPrefs, where 0 means on, and starts the scene's
 * audio. In PlayGame it plays the win clip when music is on. In SelectLevel it plays the
 * background music when sound is on. The sound button flips the setting, saves it, then applies it
 * through OnChangeMusicSetting.
 */
using UnityEngine;


public class managerMusic : MonoBehaviour {
	/// <summary>
	/// Set to 1 by soundSetting to request one apply; OnChangeMusicSetting then sets it to 2, so
	/// later calls do nothing until the next toggle.
	/// </summary>
	public static int km ;  
	public static bool flag_music = true;
	public static bool flag_sound = true;
	public AudioClip c;
	// Use this for initialization
	void Start () {
		int bgMusic = PlayerPrefs.GetInt("bgMusic",0);
		int setMusic = PlayerPrefs.GetInt("setMusic",0);
		// In MainMenu the flags are not reloaded and keep their values from the previous scene, or
		// true at startup.
		if(Application.loadedLevelName.CompareTo("MainMenu")!=0){
			if(bgMusic == 0 ){
				flag_sound = true;
			}else {
				flag_sound = false;
			}
			if(setMusic==0){
				flag_music = true;
			}else {
				flag_music = false;
			}
		}
				if (Application.loadedLevelName == "PlayGame"){
			//sound music win
			SoundEffect.soundwin = GameObject.Find ("Win2").GetComponent<AudioSource> ();
			c = Resources.Load("Sounds/win") as AudioClip;
			SoundEffect.soundwin.clip = c;
			if (flag_music == true) {
				SoundEffect.soundwin.Play ();
			}
			if (flag_music == false) {
				SoundEffect.soundwin.Pause();	
			}
		
				}
		if (Application.loadedLevelName == "SelectLevel") {
			SoundEffect.sound = GameObject.Find ("bgMusic").GetComponent<AudioSource> ();
			c = Resources.Load("Sounds/backgroundMusic") as AudioClip;
			SoundEffect.sound.clip = c;
			if (flag_sound == true) {
				SoundEffect.sound.Play ();
			}
			if (flag_sound == false) {
				SoundEffect.sound.Pause();	
				// "bt_music2" is the sprite for sound off and "bt_music1" for sound on.
				GameObject.Find("btn_sound").transform.GetComponent<UIButton>().normalSprite = "bt_music2";
			}
		
		}
	
	}
	/// <summary>
	/// The sound button: flips the sound setting, stores it under "bgMusic" (0 is on) and applies it.
	/// </summary>
	public void soundSetting(){
		flag_sound = !flag_sound;
		PlayerPrefs.SetInt("bgMusic", flag_sound ? 0 : 1);
		km = 1;
		OnChangeMusicSetting();
	}


	public static void OnChangeMusicSetting() {
		if(km == 1){
			if (flag_sound == true) {
				// SoundEffect.sound is assigned only when Start runs in SelectLevel, so the button
				// works only after that scene has loaded.
				SoundEffect.sound.Play ();
				GameObject.Find("btn_sound").transform.GetComponent<UIButton>().normalSprite = "bt_music1";
			}
			if (flag_sound == false) {
				SoundEffect.sound.Pause();	
				GameObject.Find("btn_sound").transform.GetComponent<UIButton>().normalSprite = "bt_music2";
			}
			km = 2;
		}
	}
}
