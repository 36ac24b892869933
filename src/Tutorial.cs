using UnityEngine;

/// <summary>
/// The tutorial hint of the PlayGame scene; checkeatcombo is set once the player has cleared a run.
/// </summary>
public class Tutorial : MonoBehaviour {
	public static bool checkeatcombo;
}
