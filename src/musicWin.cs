using UnityEngine;

//Este script se encarga de encender y apagar la melodia segun el estado con el que se salio del juego
public class musicWin : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Runs in Awake so the mute state is set before any audio source starts playing.
		if(managerMusic.flag_music){
			gameObject.audio.mute = false;
		}else{
			// Player left the game with music off, so the melody stays silent here.
			gameObject.audio.mute = true;
		}
	}	
	// Update is called once per frame
	void Update () {
	}
}
