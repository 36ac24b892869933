using UnityEngine;

/// <summary>
/// Counts the level's progress on each MissionType.
/// </summary>
public class MissionManager : MonoBehaviour {
	public static MissionManager Instance;

	public int[] count = new int[System.Enum.GetValues(typeof(MissionType)).Length];

	void Awake () {
		Instance = this;
	}

	public void AddScore (int amount, MissionType type) {
		count[(int)type] += amount;
	}

	/// <summary>
	/// True when every mission of the level is met; a goal of 0 is no mission.
	/// </summary>
	public bool CheckMissionsDone () {
		for (int i = 0; i < count.Length; i++) {
			int goal = LevelData.GetMission((MissionType)i).amount;
			if (goal > 0 && count[i] < goal) {
				return false;
			}
		}
		return true;
	}
}
