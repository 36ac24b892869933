/*
 * Sets the saved lives and a past timestamp, loads the scene, and checks the shown count and
 * countdown against the refill rule.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Lives, in CheckLive (SelectLevel) and Timer (MainMenu).</summary>
public class LivesTest : GameTest
{
	[Theory]
	[InlineData(2, 2500, "4", "")]
	[InlineData(4, 2500, "5", "FULL")]
	[InlineData(3, 100, "3", "18:")]
	public void CheckLiveGivesALifeForEachFull1200SecondsUpToFiveOrCountsDown(int lives, int secondsAgo, string shown, string countdown)
	{
		DataGame.Instance.Heart.Amount = lives;
		DataGame.Instance.Heart.Time = DateTime.Now.AddSeconds(-secondsAgo).ToString();
		Load("SelectLevel");
		Engine.Frame();
		Assert.Equal(shown, Text("Lives"));
		Assert.StartsWith(countdown, Text("LiveTime"));
		// The saved amount is checked only when the shown count rose.
		if (int.Parse(shown) > lives)
			Assert.Equal(int.Parse(shown), DataGame.LoadDataLocal().Heart.Amount);
	}

	[Fact]
	public void CheckLiveShowsFullAtFiveLives()
	{
		Load("SelectLevel");
		Assert.Equal("FULL", Text("LiveTime"));
		Assert.Equal("5", Text("Lives"));
	}

	[Theory]
	[InlineData(2, 2000, 4, "11:")]
	[InlineData(4, 2000, 5, "FULL")]
	public void TimerGivesALifeForEach900SecondsAndResetsTheDailyVideoLimit(int lives, int secondsAgo, int after, string time)
	{
		DateTime old = DateTime.Now.AddSeconds(-secondsAgo);
		PlayerPrefs.SetInt("hps", lives);
		PlayerPrefs.SetString("OldTime", old.ToString());
		PlayerPrefs.SetInt("checklimitvideo", 3);
		Load("MainMenu");
		Engine.Frame();
		Assert.Equal(after, PlayerPrefs.GetInt("hps"));
		Assert.Equal(after.ToString(), Text("Hearts"));
		Assert.StartsWith(time, Text("HeartTime"));
		// Below five, OldTime moves forward by the two periods counted, 1800 seconds, rather than
		// to now.
		if (after < 5)
			Assert.Equal(old.AddSeconds(1800).ToString(), PlayerPrefs.GetString("OldTime", ""));
		// Loading MainMenu also sets the daily video count back from 3 to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("checklimitvideo"));
	}
}
