/*
 * Drives the menu scene through the shared GameTest helpers. Each test launches or boots the game,
 * feeds it scripted steps through Do (taps, waits, key presses, slides, list snaps, alert
 * answers), then checks the logged lines with Said and Count or inspects scene objects directly.
 * Timing matters throughout: most waits are sized to let the intro, a camera move or a panel
 * transition finish before the next assertion.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LaunchPlaysTheIntroThenUnlocksTheMenuAndShowsTheNoticeOnce()
	{
		Launch();
		// The intro's gun shot must fall between 1.5 and 4 seconds after launch: absent at 1.5,
		// present after 2.5 more.
		Do("wait 1.5");
		Assert.False(Said("sound: Gun_Shot"));
		Do("wait 2.5");
		Assert.True(Said("sound: Gun_Shot"));
		Assert.Equal(10f, CameraY());
		Assert.NotNull(GameObject.Find("btnBackMenu"));
		// The notice alert appears exactly once on a fresh launch.
		Assert.Equal(1, Count("alert: Achievements/Leaderboards"));
		Do("tap btnAbout");
		Assert.True(Said("analytics: m_About"));

		// Relaunching with the stored prefs kept must not show the notice again, so whether it
		// appears depends on what the first run saved.
		LaunchToMenu(keepPrefs: true);
		Assert.True(Said("sound: Gun_Shot"));
		Assert.False(Said("alert: Achievements/Leaderboards"));
	}

	[Theory]
	[InlineData("Android Phone", 0.061f, 0.879f)]
	[InlineData("Amazon Kindle Fire", 0f, 1f)]
	public void TheViewportKeepsTheDesignedAspectButOnKindleFire(string device, float x, float width)
	{
		// A 1024x600 screen does not match the designed aspect on most devices, so the camera is
		// pillarboxed: x 0.061 on each side plus width 0.879 gives 0.061 + 0.879 + 0.061 ≈ 1. On
		// the second device the viewport fills the whole screen instead.
		Launch(device, 1024, 600);
		Do("wait 0.1");
		Rect rect = Find<Camera>("Main Camera").rect;
		// Compared to three decimal places, because the derived rect values are not exact.
		Assert.Equal(x, rect.x, 3);
		Assert.Equal(width, rect.width, 3);
		Assert.Equal(1f, rect.height);
	}

	[Fact]
	public void StatsOpensThroughTheFlowerAndTheBackKeyReturnsToTheMenu()
	{
		LaunchToMenu();
		Do("tap btnStatsBulb");
		Assert.True(Said("fades to Jalmefen@topFlower on layer 2"));
		Do("wait 0.6");
		// Two gun shots in total: one from the intro and one from tapping the flower.
		Assert.Equal(2, Count("sound: Gun_Shot"));
		Assert.True(Said("flowerOpening plays Opening"));
		Assert.True(Find<PackedSprite>("flowerOpening").renderer.enabled);
		// During the opening animation the stats panel must not exist yet; it appears only after
		// the further 2.5 seconds.
		Assert.Null(GameObject.Find("pnl_Stats"));
		Do("wait 2.5");
		Assert.Equal("pnl_Stats", Find<UIPanelManager>("pMenuPanels").CurrentPanel.name);
		// With the panel shown, the camera sits at -10; the back key moves it back to the menu's
		// 10 and clears the current panel.
		Assert.Equal(-10f, CameraY());
		Assert.False(Find<PackedSprite>("flowerOpening").renderer.enabled);

		Do("key Escape", "wait 2");
		Assert.Null(Find<UIPanelManager>("pMenuPanels").CurrentPanel);
		Assert.Equal(10f, CameraY());
	}

	[Fact]
	public void AMenuButtonDoesNothingDuringTheIntroOrACameraMove()
	{
		Launch();
		// A tap one second into the intro is dropped, not queued: it still has no effect three
		// seconds later, after the intro has ended.
		Do("wait 1", "tap btnAbout", "wait 3");
		Assert.False(Said("m_About"));
		// Tapping the store starts a camera move, and taps half a second into it are ignored as
		// well; after 1.5 more seconds the move is done and About responds.
		Do("tap btnStore", "wait 0.5", "tap btnAbout", "tap btnStatsBulb");
		Assert.False(Said("m_About"));
		Assert.False(Said("Jalmefen@topFlower"));
		Do("wait 1.5", "tap btnAbout");
		Assert.True(Said("m_About"));
	}

	[Fact]
	public void TheStatsPanelListsTheFiveBestScoresAndDistancesBestOnTop()
	{
		PlayerPrefs.DeleteAll();
		// The stored arrays are deliberately out of order, so the test also checks that the panel
		// sorts them.
		PlayerPrefsX.SetIntArray("HighPointScores", new int[] { 10, 50, 20, 40, 30 });
		PlayerPrefsX.SetIntArray("HighDistanceScores", new int[] { 5, 1, 4, 2, 3 });
		LaunchToMenu(keepPrefs: true);
		Do("tap btnStatsStem", "wait 3");
		string[] scores = { "50", "40", "30", "20", "10" };
		for (int i = 1; i <= 5; i++)
		{
			Assert.Equal(scores[i - 1], Find<SpriteText>("score" + i).Text);
			// Distances are listed best first, so row i shows 6 - i: row 1 shows "5" and row 5
			// shows "1".
			Assert.Equal((6 - i).ToString(), Find<SpriteText>("distance" + i).Text);
		}
	}

	[Fact]
	public void OptionsSlidersSetTheVolumesAndStartAtOneOnKindleFire()
	{
		LaunchToMenu("Amazon Kindle Fire");
		Do("tap btnOptionsBulb", "wait 3");
		// On this device model both sliders start at full volume.
		Assert.Equal(1f, Find<UISlider>("sliderMusicVolume").Value);
		Assert.Equal(1f, Find<UISlider>("sliderSFXVolume").Value);
		Do("slide sliderMusicVolume 0.3", "slide sliderSFXVolume 0.4");
		Assert.Equal(0.3f, Managers.SoundMgr.GetComponent<AudioSource>().volume);
		// The effects slider plays a sample sound at the new volume, logged with two decimals (0.4
		// becomes "0.40").
		Assert.True(Said("sound: Hit_Cloth, volume 0.40"));
	}

	[Fact]
	public void TheAboutListAndItsRadioButtonsFollowEachOther()
	{
		LaunchToMenu();
		Do("tap btnAbout", "wait 2");
		Assert.True(Find<UIRadioBtn>("btnRadioJalmefen").Value);
		Do("snap sListAbout 2");
		// Snapping the list to item 2 selects the matching radio button and clears the previous
		// one, so only one radio is on at a time.
		Assert.True(Find<UIRadioBtn>("btnRadioCollective").Value);
		Assert.False(Find<UIRadioBtn>("btnRadioJalmefen").Value);
		// After tapping a radio and then snapping, the tapped radio must still be the selected one
		// once the 1.1 second wait ends.
		Do("tap btnRadioThruster", "snap sListAbout 2", "wait 1.1");
		Assert.True(Find<UIRadioBtn>("btnRadioThruster").Value);
		Assert.False(Find<UIRadioBtn>("btnRadioCollective").Value);
	}

	[Fact]
	public void ALinkOpensItsPageAndLogsItsEvent()
	{
		LaunchToMenu();
		Do("tap btnAbout", "wait 2", "tap btnAboutJalmefenFacebook");
		// A link both logs its own analytics event and opens its page.
		Assert.True(Said("analytics: m_About_FW_FB"));
		Assert.True(Said("open: http://www.facebook.com/exampleartistpage"));
	}

	[Fact]
	public void TheBackKeyOnTheMenuAsksToQuitAndYesQuits()
	{
		LaunchToMenu();
		// Cancelling the quit alert keeps the app running, and the back key can raise the same
		// alert again.
		Do("key Escape", "alert Cancel");
		Assert.False(EngineHost.HasQuit);
		Do("key Escape");
		Assert.Equal(2, Count("alert: Quitting? | Would you like to quit the app? | [Yes, Quit] [Cancel]"));
		Do("alert Yes, Quit");
		Assert.True(EngineHost.HasQuit);
	}

	[Theory]
	[InlineData("iPad", PLATFORM.IPAD)]
	[InlineData("iPhone", PLATFORM.IPHONE_TOUCH)]
	[InlineData("Amazon Kindle Fire", PLATFORM.AMAZONKINDLEFIRE)]
	[InlineData("Barnes&Noble BNTV250", PLATFORM.NOOKTABLET)]
	[InlineData("Nexus One", PLATFORM.ANDROID)]
	public void ThePlatformComesFromTheDeviceModel(string device, PLATFORM platform)
	{
		Launch(device);
		// Each known device model maps to its own platform; a model not matched to any specific
		// platform falls back to the generic Android value.
		Assert.Equal(platform, Managers.CurrentPlatform);
	}

	[Fact]
	public void AnUnknownDeviceOffAndroidLogsAnError()
	{
		// Boots without Launch so that the editor-like Windows player platform is kept, for which
		// no device model applies.
		EngineHost.Reset();
		EngineHost.Platform = RuntimePlatform.WindowsPlayer;
		Scenes.Boot();
		Assert.True(Said("error: ERROR: (Managers) Cannot determine the platform"));
	}
}
