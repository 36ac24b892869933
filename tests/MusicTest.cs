/*
 * Loads scenes and reads the AudioSource, clip and sprite of named objects to check music and
 * sound.
 */
using UnityEngine;
using Xunit;

/// <summary>Music and sound.</summary>
public class MusicTest : GameTest
{
	static AudioSource Audio(string name) { return Find(name).GetComponent<AudioSource>(); }

	[Fact]
	public void SelectLevelMusicFollowsTheSettingAndTheSoundButtonFlipsIt()
	{
		// A bgMusic of 1 leaves the music silent with the bt_music2 sprite; each soundSetting call
		// flips playback, the sprite and the saved value.
		PlayerPrefs.SetInt("bgMusic", 1);
		Load("SelectLevel");
		Assert.False(Audio("bgMusic").isPlaying);
		Assert.Equal("bt_music2", Find("btn_sound").GetComponent<UISprite>().spriteName);
		Find("Music").SendMessage("soundSetting");
		Assert.True(Audio("bgMusic").isPlaying);
		Assert.Equal("bt_music1", Find("btn_sound").GetComponent<UISprite>().spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("bgMusic"));
		Find("Music").SendMessage("soundSetting");
		Assert.False(Audio("bgMusic").isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("bgMusic"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void PlayGamePlaysTheWinMusicOnlyWithMusicOn(int setMusic, bool on)
	{
		PlayerPrefs.SetInt("setMusic", setMusic);
		managerMusic.flag_music = on;
		Load("PlayGame");
		Assert.Equal(on, Audio("Win2").isPlaying);
		Assert.Equal(!on, Audio("Win2").mute);
		Assert.Equal("win", Audio("Win2").clip.name);
	}

	[Fact]
	public void ASoundEffectPlaysAClipOfItsBank()
	{
		Load("PlayGame");
		// The random seed is 1, so the sound picked from the Explosion bank is Explosion1.
		SoundEffect.Instance.PlaySoundRandom(SoundEffect.Explosion);
		Assert.True(Audio("SoundEffect").isPlaying);
		Assert.Equal("Explosion1", Audio("SoundEffect").clip.name);
	}
}
