/*
 * Drives the level scene through the Play harness with typed clicks, shots, key presses, touches
 * and waits. It then checks which objects are active, the HUD texts, PlayerPrefs, Time.timeScale,
 * AudioListener and the printed lines. A menu button named playN shows level N+1, so play8 leads
 * to level9. Active reads false both for hidden panels and for destroyed bottles.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Breaks the three bottles the scene names bottleN.1 to N.3, then waits past the 0.1 s each
	/// one takes to go.
	/// </summary>
	static void Win(int level) => Type($"shoot bottle{level}.1", $"shoot bottle{level}.2", $"shoot bottle{level}.3", "wait 0.5");

	/// <summary>
	/// Find sees only active objects, so this throws when the hurdles that hold the train are
	/// hidden, as on level ten.
	/// </summary>
	static float TrainZ => GameObject.Find("train").transform.position.z;

	[Fact]
	public void TheStoredLevelIsShownAndMarkedClear()
	{
		Type("click play8");
		Assert.True(Active("level9"));
		Assert.False(Active("level1"));
		Assert.True(Active("hurdles"));
		Assert.Equal("clear", PlayerPrefs.GetString("level9"));
	}

	[Fact]
	public void LevelTenHidesTheHurdles()
	{
		Type("click play9");
		Assert.True(Active("level10"));
		Assert.False(Active("hurdles"));
	}

	[Fact]
	public void AnUnsetLevelShowsLevelOne()
	{
		// With no stored level, loading the level scene directly still shows level one with eight
		// bullets.
		Application.LoadLevel("tortezo");
		Player.Frame();
		Assert.True(Active("level1"));
		Assert.Equal("clear", PlayerPrefs.GetString("level1"));
		Assert.Equal("8", Hud("bulletcount"));
		Type("click next2");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void EscapePausesAndResumeButtonResumes()
	{
		Type("click PlayLevel1", "key Escape");
		Assert.True(Active("pausepanel"));
		Assert.True(Time.timeScale < 1e-9);
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Count("ads: interstitial"));
		Type("click resumeButton");
		Assert.False(Active("pausepanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ThePauseButtonPausesAndEscapeThenResumes()
	{
		Type("click PlayLevel1", "click showPasuepanel");
		Assert.True(Active("pausepanel"));
		Assert.True(Time.timeScale < 1e-9);
		Type("key Escape");
		Assert.False(Active("pausepanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WhilePausedTheCountdownStandsAndTheBulletsAreStillCounted()
	{
		Type("click PlayLevel1", "key Escape");
		string time = Hud("mytime");
		// Scaled time stands, so the bottle's delayed removal never comes due. Player.time grows
		// by deltaTime, which is zero at timeScale 0. The shot still uses a bullet, taking the
		// count from 8 to 7.
		Type("shoot bottle1.1", "wait 5");
		Assert.Equal(time, Hud("mytime"));
		Assert.Equal("7", Hud("bulletcount"));
		Assert.True(Active("bottle1.1"));
	}

	[Fact]
	public void RestartReloadsTheLevelAndMenuLoadsTheMainMenu()
	{
		Type("click PlayLevel1", "shoot bottle1.1", "wait 1", "click restartButton");
		// Each load prints a scene line, so two matches mean the restart reloaded the scene, which
		// brings back the bottle and the full clip.
		Assert.Equal(2, Count("scene: tortezo loaded"));
		Assert.True(Active("bottle1.1"));
		Assert.Equal("8", Hud("bulletcount"));
		Type("click manuButton");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Active("StartButton"));
	}

	[Fact]
	public void NextLoadsTheFollowingLevel()
	{
		Type("click PlayLevel1", "click next2");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, PlayerPrefs.GetInt("lock"));
		Assert.Equal(2, Count("scene: tortezo loaded"));
		Assert.True(Active("level2"));
	}

	[Fact]
	public void NextAdvancesOnlyAClearedLevelAndNeverLowersTheLock()
	{
		Type("click play2");
		PlayerPrefs.SetString("level3", "");
		Type("click next2");
		// play2 shows level 3. With level3's mark emptied, Next stays on 3 and shows it again,
		// which writes the mark back. The second Next then moves to 4, and the lock, already 9, is
		// not lowered.
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.True(Active("level3"));
		PlayerPrefs.SetInt("lock", 9);
		Type("click next2");
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(9, PlayerPrefs.GetInt("lock"));
		Assert.True(Active("level4"));
	}

	[Fact]
	public void TheFacebookPageOpens()
	{
		Type("click PlayLevel1", "click OpenFacebookPage");
		Assert.Contains("url: https://social.example/example-studio", Output);
	}

	[Fact]
	public void TheHudCountsDownTimeBottlesAndBullets()
	{
		// Physics at twice the frame rate; the countdown still follows the clock.
		Time.fixedDeltaTime = Player.frame / 2;
		Type("click play2");
		// Level three starts with 69 seconds, three bottles and 22 bullets; one shot and one
		// second later, each has dropped by one.
		Assert.Equal("69", Hud("mytime"));
		Assert.Equal("3", Hud("bottlecount"));
		Assert.Equal("22", Hud("bulletcount"));
		Type("shoot bottle3.1", "wait 1");
		Assert.Equal("68", Hud("mytime"));
		Assert.Equal("2", Hud("bottlecount"));
		Assert.Equal("21", Hud("bulletcount"));
	}

	[Fact]
	public void RunningOutOfTimeLosesTheLevel()
	{
		// play14 is level 15, whose countdown runs out within 20.5 s.
		Type("click play14", "wait 20.5");
		Assert.True(Active("gameoverr"));
		Assert.False(Active("gamecomplete"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ads: interstitial", Output);
	}

	[Fact]
	public void AnEmptyClipLosesTheLevel()
	{
		Type("click play9");
		for (int shot = 0; shot < 6; shot++) {
			// These shots hit no bottle, and the test needs six of them to empty level ten's clip.
			Type("shoot level10");
		}
		Type("wait 0.3");
		Assert.True(Active("gameoverr"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ClearingTheBottlesWinsAndUnlocksTheNextLevel()
	{
		Type("click PlayLevel1");
		PlayerPrefs.SetString("level1", "");
		// The last bullet breaks the last bottle.
		for (int shot = 0; shot < 5; shot++) {
			// Five misses here and three hits in Win use all eight bullets that level one starts
			// with.
			Type("shoot level1");
		}
		Win(1);
		Assert.True(Active("gamecomplete"));
		Assert.False(Active("gameoverr"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, PlayerPrefs.GetInt("lock"));
	}

	[Fact]
	public void BottlesClearedAfterTheTimeRanOutDoNotWin()
	{
		// After game over, each pause and resume lets scaled time run for one frame.
		Type("click PlayLevel1", "wait 41", "shoot bottle1.1", "shoot bottle1.2", "shoot bottle1.3");
		// Twenty cycles let about 0.4 s of scaled time pass, past the 0.1 s a hit bottle takes to
		// go, so the count reaches zero while the level stays unwon.
		for (int cycle = 0; cycle < 20; cycle++) {
			Type("key Escape", "key Escape", "wait 0.02");
		}
		Assert.Equal("0", Hud("bottlecount"));
		Assert.False(Active("gamecomplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void WinningAdvancesOnlyAClearedLevelAndNeverLowersTheLock()
	{
		Type("click play2");
		PlayerPrefs.SetString("level3", "");
		Win(3);
		Assert.True(Active("gamecomplete"));
		// With its mark emptied, clearing level three keeps the stored level at 3. The restart
		// marks level three again, so the second win stores 4 and keeps the higher lock.
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("lock", 9);
		Type("click restartButton");
		Win(3);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(9, PlayerPrefs.GetInt("lock"));
	}

	[Fact]
	public void FinishingLevelFifteenSavesNothing()
	{
		Type("click play14");
		Win(15);
		Assert.True(Active("gamecomplete"));
		Type("click next2");
		// Level 15 is the last: winning and Next leave the level at 15 and the lock unset, which
		// reads 0.
		Assert.Equal(15, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("lock"));
	}

	[Fact]
	public void AHitBottleBreaksAndGoesATenthOfASecondLater()
	{
		Type("click PlayLevel1", "shoot bottle1.1");
		Assert.Contains("sound: bullethit", Output);
		Assert.Contains("sound: bottlebreak plays on other", Output);
		Assert.True(Active("explode(Clone)"));
		Assert.True(Active("bottle1.1"));
		Type("wait 0.1");
		Assert.False(Active("bottle1.1"));
	}

	[Fact]
	public void ABulletLeavesAnObjectNotTaggedAInPlace()
	{
		Type("click PlayLevel1");
		// Only bottles tagged "a", as the scene tags them all, break; a retagged one only plays
		// the hit sound.
		GameObject.Find("bottle1.1").tag = "Untagged";
		Type("shoot bottle1.1", "wait 0.5");
		Assert.True(Active("bottle1.1"));
		Assert.Contains("sound: bullethit", Output);
		Assert.DoesNotContain("bottlebreak", Output);
	}

	[Fact]
	public void ATrainStopsAtAHurdleAndRestartsTenSecondsLater()
	{
		Type("click PlayLevel1");
		float z = TrainZ;
		Type("wait 1");
		Assert.True(TrainZ > z);
		Type("touch train stop");
		trainmove train = GameObject.Find("train").GetComponent<trainmove>();
		Assert.Equal(0, train.speed);
		Assert.False(Active("stop"));
		// Checking at 9.9 s and again at 10 s pins the train's restart to the tenth second after
		// the touch.
		Type("wait 9.9");
		Assert.Equal(0, train.speed);
		Type("wait 0.1");
		Assert.Equal(0.1f, train.speed);
	}

	[Fact]
	public void TrainsThatMeetEndTheGame()
	{
		Type("click PlayLevel1", "touch train train2", "wait 0.2");
		Assert.True(Active("gameoverr"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, GameObject.Find("train").GetComponent<trainmove>().speed);
	}

	[Fact]
	public void APausedTrainDoesNotMove()
	{
		Type("click PlayLevel1", "key Escape");
		float z = TrainZ;
		Type("wait 1");
		Assert.Equal(z, TrainZ);
	}

	[Fact]
	public void AShotPlaysTheBlastAfterAReloadWithoutError()
	{
		// The restart ends the first scene's objects, which then compare equal to null. A shot in
		// the fresh scene must still play the blast, with no error line.
		Type("click PlayLevel1", "click restartButton", "shoot level1");
		Assert.Contains("sound: blast", Output);
		Assert.DoesNotContain("error:", Output);
	}

	[Fact]
	public void ASecondSoundEffectsHelperLogsAnError()
	{
		Type("click PlayLevel1");
		new GameObject("helper2").AddComponent<SoundEffectsHelper>();
		// This frame calls Awake on the newly active second helper, which must log the duplicate.
		Player.Frame();
		Assert.Contains("error: Multiple instances of SoundEffectsHelper!", Output);
	}
}
