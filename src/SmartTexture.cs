using UnityEngine;

/// <summary>
/// A map editor palette entry: id is the number of the enum value it picks.
/// </summary>
[System.Serializable]
public class SmartTexture
{
	public int id;
	public string text;
	public Texture2D texture;
}
