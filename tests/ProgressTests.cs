/*
 * Checks progress kept in PlayerPrefs through GameController and Constants: the per-mission count
 * of open levels, mission unlock, totals that never fall below zero, and how sound and music
 * settings steer the sound controller.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : TestBase
{
	[Fact]
	public void NextLevelUnlocksOnlyAfterTheHighestOpenOneUpToTen ()
	{
		GameController game = Singleton<GameController>.Instance;
		game.SelectedMission = 2;
		game.SelectedLevel = 1;
		// From empty prefs, finishing level 1 of mission 2 raises that mission's count under "2_"
		// to 2.
		game.SetUnlockLevels ();
		Assert.Equal (2, game.GetUnlockLevels ());
		// Repeating level 1 leaves the count at 2. It rises only when the selected level is the
		// highest open one.
		game.SetUnlockLevels ();
		Assert.Equal (2, PlayerPrefs.GetInt ("2_"));
		PlayerPrefs.SetInt ("2_", 10);
		game.SelectedLevel = 10;
		// At level 10 the count stays 10, which is the cap.
		game.SetUnlockLevels ();
		Assert.Equal (10, game.GetUnlockLevels ());
		game.MissionUnLock ();
		// The default of -1 tells a missing key apart from the 0 that MissionUnLock writes.
		Assert.Equal (0, PlayerPrefs.GetInt ("Mission_2", -1));
	}

	[Fact]
	public void TotalsAreAddedSpentAndKeptApart ()
	{
		// The missile total starts at 3 from empty prefs, so 2 - 5 stops at 0.
		Assert.Equal (3, Constants.GetTotalMissile ());
		Constants.SetTotalMissile (-1);
		Assert.Equal (2, Constants.GetTotalMissile ());
		Constants.SetTotalMissile (-5);
		Assert.Equal (0, Constants.GetTotalMissile ());
		Constants.SetTotalCash (100);
		Constants.SetTotalScore (50);
		Assert.Equal (50, Constants.GetTotalScore ());
		Assert.Equal (100, Constants.GetTotalCash ());
		// 50 - 80 and 100 - 130 both stop at 0, and score and cash change independently.
		Constants.SetTotalScore (-80);
		Constants.SetTotalCash (-130);
		Assert.Equal (0, Constants.GetTotalScore ());
		Assert.Equal (0, Constants.GetTotalCash ());
	}

	[Fact]
	public void TheSoundControllerFollowsTheSoundAndMusicChoices ()
	{
		// A value of 1 turns sound off while music stays on, so only the music plays.
		Constants.setSound (1);
		Assert.False (Constants.isSoundOn ());
		Assert.True (Constants.isMusicOn ());
		Scenes.Open ("MainMenu");
		Assert.Equal (1, Printed ("Sound MainMenuMusic plays"));
		Assert.Equal (0, Printed ("Sound MainMenuSound plays"));
		Singleton<GameController>.Instance.soundController.ButtonClick ();
		Assert.Equal (0, Printed ("Sound ButtonClick plays"));
		Constants.setMusic (1);
		// The music stop takes effect only on the next frame.
		Engine.Frame ();
		Assert.False (Constants.isMusicOn ());
		Assert.Equal (1, Printed ("Sound MainMenuMusic stops"));
	}
}
