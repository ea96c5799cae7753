using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenIds.Screens;

public class OptionsTests
{
	[Fact]
	public void InfoOpensTheOptionsWithTabsMusicSoundAndLinks()
	{
		GameController game = Game.Start();
		AudioSource music = game.GetComponentsInChildren<AudioSource>().Single(it => it.name == "music_clip");
		Assert.True(music.isPlaying);
		Assert.Equal("main_music", music.clip.name);
		Game.Click("btnInfo");
		Assert.Equal(new[] { SCREEN_OPTIONS }, Game.Screens());
		EScreenOptions options = Game.Screen<EScreenOptions>();
		Assert.True(options.toggleMusic.isOn && options.toggleSfx.isOn);

		Game.Click("toggleMusic");
		Assert.False(music.isPlaying);
		Game.Click("toggleMusic");
		Assert.True(music.isPlaying);
		Game.Click("toggleSfx");
		Assert.Equal(-80f, game.audioMixerController.mixer.floats["MasterVolume"]);
		Game.Click("toggleSfx");
		Assert.False(game.audioMixerController.mixer.floats.ContainsKey("MasterVolume"));

		Game.Click("Button2");
		Assert.False(options.toggleMusic.gameObject.activeInHierarchy);
		Game.Click("linkSite");
		Assert.Equal(new[] { SCREEN_OPTIONS, PARENT_GATE_POPUP }, Game.Screens());
		Assert.Contains("[url] https://example.org/bus-game", Game.Output(() => Game.Type(Game.GateAnswer())));
		Game.Click("linkPrivacy");
		Assert.Contains("[url] https://example.org/en/privacy", Game.Output(() => Game.Type(Game.GateAnswer())));

		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_MAIN_MENU }, Game.Screens());
	}
}
