using UnityEngine;

/// <summary>
/// The level select screen's buttons, and the state kept between its visits: the layer of popups open,
/// the world shown and the five page positions.
/// </summary>
public class ControllerUI : MonoBehaviour {
	public static int CurrentLayer = 1;
	public static int checklv;
	public static int animWin;
	public static Vector3 xpo1;
	public static Vector3 xpo2;
	public static Vector3 xpo3;
	public static Vector3 xpo4;
	public static Vector3 xpo5;

	/// <summary>
	/// A world's button: the screen comes back with the levels of the world in view (ControlMap.world).
	/// </summary>
	public void worldButtonHandler () {
		ControlMap.layout = 1;
		Application.LoadLevel("SelectLevel");
	}

	/// <summary>
	/// A level's button, named "Level" and its number. A level above LevelMax is locked, and a level
	/// without a level file in the game (DataGame.LevelsTxt) starts nothing either.
	/// </summary>
	public void levelButtonHandler (GameObject button) {
		int level = int.Parse(button.name.Substring("Level".Length));
		if (level <= DataGame.Instance.LevelMax && DataGame.Instance.LevelsTxt.Exists(obj => obj.Level == level)) {
			xpo1 = GameObject.Find("map_20").transform.position;
			xpo2 = GameObject.Find("map_40").transform.position;
			xpo3 = GameObject.Find("map_60").transform.position;
			xpo4 = GameObject.Find("map_80").transform.position;
			xpo5 = GameObject.Find("map_100").transform.position;
			GamePlay.currentLevel = level;
			Application.LoadLevel("PlayGame");
		}
	}
}
