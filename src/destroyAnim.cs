using UnityEngine;

public class destroyAnim : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Any left click or tap hides the object without destroying it.
		if (Input.GetMouseButtonDown (0)) {
			DestroyAnimation();
		}
	}

	void DestroyAnimation() {
		gameObject.SetActive (false);
	}
}
