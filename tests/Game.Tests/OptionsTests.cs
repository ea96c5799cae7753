/*
 * Opens the options from the main menu's info button and checks its second tab, the music and
 * sound toggles, and links that go through the parental gate.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenIds.Screens;

public class OptionsTests
{
	static EScreenOptions Open()
	{
		Game.Start();
		Game.Click("btnInfo");
		return Game.Screen<EScreenOptions>();
	}

	[Fact]
	public void InfoOpensTheOptionsWhoseSecondTabHidesTheToggles()
	{
		EScreenOptions options = Open();
		Assert.Equal(new[] { SCREEN_OPTIONS }, Game.Screens());
		Assert.True(options.toggleMusic.isOn && options.toggleSfx.isOn);
		// 'Button2' selects the second tab, and the toggles are inactive in the hierarchy while it
		// shows.
		Game.Click("Button2");
		Assert.False(options.toggleMusic.gameObject.activeInHierarchy);
		Game.Click("btnBack");
		Assert.Equal(new[] { SCREEN_MAIN_MENU }, Game.Screens());
	}

	[Fact]
	public void TheMusicPlaysFromTheStartAndItsToggleStopsAndRestartsIt()
	{
		Open();
		// The music source is picked by its name among the controller's audio sources; Single
		// fails if none or several carry it.
		AudioSource music = GameController.Instance.GetComponentsInChildren<AudioSource>().Single(it => it.name == "music_clip");
		Assert.True(music.isPlaying);
		Assert.Equal("main_music", music.clip.name);
		Game.Click("toggleMusic");
		Assert.False(music.isPlaying);
		Game.Click("toggleMusic");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheSoundToggleMutesAndRestoresTheMixer()
	{
		Open();
		Game.Click("toggleSfx");
		// Muting sets the mixer's MasterVolume to -80. Unmuting clears the value rather than
		// setting it back, so the key is gone.
		Assert.Equal(-80f, GameController.Instance.audioMixerController.mixer.floats["MasterVolume"]);
		Game.Click("toggleSfx");
		Assert.False(GameController.Instance.audioMixerController.mixer.floats.ContainsKey("MasterVolume"));
	}

	[Fact]
	public void TheLinksOpenTheirPagesThroughTheGate()
	{
		Open();
		Game.Click("Button2");
		// Each link first opens the parental gate. Only a right answer opens the page, which
		// appears as a '[url]' line in the output.
		Game.Click("linkSite");
		Assert.Equal(new[] { SCREEN_OPTIONS, PARENT_GATE_POPUP }, Game.Screens());
		Assert.Contains("[url] https://example.org/bus-game", Game.Output(() => Game.Type(Game.GateAnswer())));
		Game.Click("linkPrivacy");
		Assert.Contains("[url] https://example.org/en/privacy", Game.Output(() => Game.Type(Game.GateAnswer())));
	}
}
