/*
 * Animates a UISprite by stepping its sprite name through a fixed frame sequence on a timer. Each
 * run of the coroutine waits, shows the next frame, then starts itself again with the `stime`
 * delay, looping for as long as it runs.
 */
using UnityEngine;
using System.Collections;

public class CharacterRun : MonoBehaviour {
	int index;
	public float stime=0.1f;

	/// <summary>
	/// Frame names run 1 up to 10 and back down to 2, so the loop plays forward and back without
	/// repeating either end frame.
	/// </summary>
	int[] arrSprite = new int[] {1,2,3,4,5,6,7,8,9,10,9,8,7,6,5,4,3,2};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		StartCoroutine(Run(0.1f));
	}

	/// <summary>
	/// The first wait uses 0.1 seconds and every later one uses `stime`. Because `index` is
	/// advanced before it is shown, a fresh start displays frame "2" first.
	/// </summary>
	IEnumerator Run(float time){
		yield return new WaitForSeconds (time);
		if (index < arrSprite.Length-1) {
			index = index + 1;
			GetComponent<UISprite> ().spriteName = string.Empty + (arrSprite [index]).ToString ();
			StartCoroutine(Run (stime));
		} else {
			index = 0;
			GetComponent<UISprite> ().spriteName = string.Empty + (arrSprite [index]).ToString ();
			StartCoroutine(Run (stime));
		}
	}

}
