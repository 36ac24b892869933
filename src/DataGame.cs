using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using com.mivalia.user;
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs as JSON under "DataGame" and read back at the next start.
/// </summary>
public class DataGame
{
	public static DataGame Instance = LoadDataLocal();
	/// <summary>
	/// The booster picked during play; not saved.
	/// </summary>
	public static Booster currentItemOnPlay;

	public int LevelMax = 1;
	public List<StarObj> Star = new List<StarObj>();
	public StoreObj Store = new StoreObj();
	public HeartObj Heart = new HeartObj();
	/// <summary>
	/// One entry for each level file the game holds.
	/// </summary>
	[JsonIgnore]
	public List<LevelTxt> LevelsTxt = new List<LevelTxt>();

	public static DataGame LoadDataLocal()
	{
		string saved = PlayerPrefs.GetString("DataGame", "");
		DataGame data = saved == "" ? new DataGame() : JsonSerializer.Deserialize<DataGame>(saved, LevelDataTemp.json);
		foreach (TextAsset file in Resources.LoadAll<TextAsset>("Levels")) {
			LevelTxt level = new LevelTxt();
			level.Level = int.Parse(file.name);
			data.LevelsTxt.Add(level);
		}
		return data;
	}

	public void SaveDataLocal()
	{
		PlayerPrefs.SetString("DataGame", JsonSerializer.Serialize(this, LevelDataTemp.json));
		PlayerPrefs.Save();
	}
}
