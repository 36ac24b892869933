using UnityEngine;

public class BoosterPrefab : MonoBehaviour
{

	/// <summary>
	/// Public so Unity serializes it and it can be set per prefab in the Inspector.
	/// </summary>
	public Booster booster;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
