/*
 * Drives the main menu scene, which Play loads first, by clicks and the Escape key. It checks the
 * panels shown, the saved sound and lock settings, the volume, scene loads, interstitial requests,
 * and the printed url and quit lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SoundOffThenOn()
	{
		// The button method named soundOn turns the sound off; the setting, volume 0 and swapped
		// icons follow, and each click plays the bubble sound once.
		Type("click soundOnButtonMethod");
		Assert.Equal("off", PlayerPrefs.GetString("isVolume"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Active("soundOn"));
		Assert.True(Active("soundOff"));

		Type("click soundOffButtonMethod");
		Assert.Equal("on", PlayerPrefs.GetString("isVolume"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Active("soundOn"));
		Assert.False(Active("soundOff"));
		Assert.Equal(2, Count("sound: bubbleClick"));
	}

	[Fact]
	public void ALockHidesOnceTheSavedLockReachesIt()
	{
		Assert.True(Active("lock2"));
		PlayerPrefs.SetInt("lock", 5);
		// The menu picks up the new lock only after a frame; lock 5 hides the icons up to lock5
		// and leaves lock6.
		Type("wait 0.02");
		Assert.False(Active("lock2"));
		Assert.False(Active("lock5"));
		Assert.True(Active("lock6"));
	}

	[Fact]
	public void LevelSelectionOpensAndTheBackKeyClosesIt()
	{
		Type("click start");
		Assert.True(Active("levelselection"));
		Type("key Escape");
		Assert.False(Active("levelselection"));
		Assert.False(Active("quitdialog"));
		Assert.True(Active("StartButton"));
	}

	[Fact]
	public void PlayLoadsTheLevelScene()
	{
		Type("click play4");
		// play4 stores level 5, and the level scene sits at build index 2.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.True(Active("level5"));
		Assert.Equal("8", Hud("bulletcount"));
	}

	[Fact]
	public void PlayLevel1StoresLevelOneBeforeTheDeferredLoad()
	{
		GameObject.Find("mainmenu").GetComponent<mainmenu>().PlayLevel1();
		Assert.True(Active("loading"));
		// LoadLevel waits for the next frame, so the loading panel shows while the menu is still
		// loaded.
		Assert.Equal(0, Application.loadedLevel);
		Player.Frame();
		Assert.True(Active("level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void HelpOpensClosesAndReturnsToTheMenu()
	{
		Type("click showhelp");
		Assert.True(Active("helpdialog"));
		Assert.Equal(1, Count("ads: interstitial"));
		Type("click closebtnsetting");
		Assert.False(Active("helpdialog"));
		Type("click ReturnToMenu");
		Assert.Equal(2, Count("scene: mainmenu loaded"));
	}

	[Fact]
	public void TheQuitDialogOpensCancelsAndQuits()
	{
		Type("key Escape");
		Assert.True(Active("quitdialog"));
		Assert.False(Active("StartButton"));
		Assert.Equal(1, Count("ads: interstitial"));
		Type("click CancelQuit");
		Assert.False(Active("quitdialog"));
		Assert.True(Active("StartButton"));
		Type("click ShowExitDialog");
		Assert.True(Active("quitdialog"));
		Assert.False(Active("StartButton"));
		// showquit opens the dialog without hiding the start button, and reopening the dialog asks
		// for no further interstitial.
		Type("click CancelQuit", "click showquit");
		Assert.True(Active("quitdialog"));
		Assert.True(Active("StartButton"));
		Assert.Equal(1, Count("ads: interstitial"));

		Type("click QuitGame");
		Assert.True(Player.quit);
		// Carriage returns are dropped so that the check holds for either line ending.
		Assert.Contains("quit\n", Output.Replace("\r", ""));
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Type("click moregames");
		Assert.Contains("url: https://play.google.com/store/apps/developer?id=Sample+Studio", Output);
	}

	[Fact]
	public void TheBackKeyClosesHelpThenLevelSelectionThenTogglesQuit()
	{
		// Escape closes the innermost open panel first, help and then level selection, and only
		// then toggles the quit dialog.
		Type("click lvlselect", "click showhelp", "key Escape");
		Assert.False(Active("helpdialog"));
		Assert.True(Active("levelselection"));
		Type("key Escape");
		Assert.False(Active("levelselection"));
		Assert.False(Active("quitdialog"));
		Type("key Escape");
		Assert.True(Active("quitdialog"));
		Assert.False(Active("StartButton"));
		Type("key Escape");
		Assert.False(Active("quitdialog"));
		Assert.True(Active("StartButton"));
	}
}
