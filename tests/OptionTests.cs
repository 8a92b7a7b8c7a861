// The options panel and the sound manager it drives.
using UnityEngine;
using Xunit;

public class OptionTests : GameTest
{
	[Fact]
	public void TogglesAreSavedAndReachTheSoundManager()
	{
		Load("empty");
		// the loading scene saved the vibration setting on first launch; the sound manager saves its volumes itself
		ES2.Save(1, "Vibrate");
		pnb_option option = Scenes.OptionPanel(null);
		option.open_set();
		SoundMgr sound = option.soundMgr;
		Assert.Equal("SoundMgr(Clone)", sound.name);
		Assert.True(option.music_on && option.sound_on && option.vibration_on);
		// A knob x of -44 marks music on; the off case in the next test reads 44.
		Assert.Equal(-44f, option.button_trans[0].localPosition.x);
		// Each button turns its setting off here, saving 0 under its key and silencing the
		// matching sources; a second press of music turns it back on at full volume and saves 1.
		option.music_button();
		option.sound_button();
		option.vibration_button();
		Assert.Equal(0, ES2.Load<int>("MusicVol"));
		Assert.Equal(0, ES2.Load<int>("SoundVol"));
		Assert.Equal(0, ES2.Load<int>("Vibrate"));
		Assert.Equal(0f, sound.targetBGMAudio.volume);
		Assert.All(sound.targetAudios, a => Assert.Equal(0f, a.volume));
		Assert.Equal("botton_off_board", option.button_bar_sprite[0].spriteName);
		option.music_button();
		Assert.Equal(1f, sound.targetBGMAudio.volume);
		Assert.Equal(1, ES2.Load<int>("MusicVol"));
	}

	[Fact]
	public void ASavedOffSettingOpensOffAndAnyOtherValueReadsAsOff()
	{
		Load("empty");
		// MusicVol 0 reads as off, and SoundVol 7, neither 0 nor 1, reads as off too, while
		// Vibrate 1 stays on.
		ES2.Save(0, "MusicVol");
		ES2.Save(7, "SoundVol");
		ES2.Save(1, "Vibrate");
		pnb_option option = Scenes.OptionPanel(null);
		option.open_set();
		Assert.False(option.music_on);
		Assert.False(option.sound_on);
		Assert.True(option.vibration_on);
		// Off shows the music knob at 44, its off overlay fully opaque, and a silent background
		// music source.
		Assert.Equal(44f, option.button_trans[0].localPosition.x);
		Assert.Equal(1f, option.button_off[0].alpha);
		Assert.Equal(0f, option.soundMgr.targetBGMAudio.volume);
	}

	[Fact]
	public void SoundManagerPlaysNamedClipsRoundTheRing()
	{
		Load("empty");
		SoundMgr sound = ((GameObject)Object.Instantiate(Resources.Load("sound/SoundMgr"))).GetComponent<SoundMgr>();
		sound.PlayBGM("2_BGM_Lobby");
		Assert.Equal("2_BGM_Lobby", sound.targetBGMAudio.clip.name);
		Assert.True(sound.targetBGMAudio.loop && sound.targetBGMAudio.isPlaying);
		// Alternating clips go to the effect sources in turn, so sources 0 and 1 hold the first
		// two clips and source 9 is still playing after the eleven plays.
		for (int i = 0; i < 11; i++)
			sound.PlaySound(i % 2 == 0 ? "3_Button" : "13_GetStar");
		Assert.Equal("3_Button", sound.targetAudios[0].clip.name);
		Assert.Equal("13_GetStar", sound.targetAudios[1].clip.name);
		Assert.True(sound.targetAudios[9].isPlaying);
		// An unknown clip name leaves the sources' clips as they were.
		sound.PlaySound("no_such_clip");
		Assert.Equal("13_GetStar", sound.targetAudios[1].clip.name);
	}
}
