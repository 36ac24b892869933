/*
 * Sizes the attached sprite to the screen height minus 100 and places it 50 units above its
 * parent's origin once, at start.
 */
using UnityEngine;

public class AutoScaleFormInput : MonoBehaviour {

	void Start () {
		Debug.Log ("height  : " + Screen.height);
		transform.GetComponent<UISprite> ().height = Screen.height - 100;
		transform.localPosition = new Vector3(0,50,0);
	}
}
