/*
 * Checks the level selection scene: the count stored under "1_" decides which of ten level buttons
 * are locked, and Play, Back and Escape each lead to another scene once engine time passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : TestBase
{
	[Fact]
	public void LevelsBelowTheUnlockedCountAreOpenAndTheRestLocked ()
	{
		PlayerPrefs.SetInt ("1_", 3);
		Scenes.Open ("LevelSelection");
		GameObject[] locks = Find<LevelUIController> ().stagesArray;
		for (int i = 0; i < 10; i++)
		{
			// With a count of 3, indices 0 to 2 show no lock and accept clicks, and 3 to 9 are
			// locked.
			Assert.Equal (i >= 3, locks[i].activeSelf);
			Assert.Equal (i < 3, locks[i].transform.parent.GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void PlayHidesTheBannerAndLoadsThePlayScene ()
	{
		Scenes.Open ("LevelSelection");
		LevelUIController levels = Find<LevelUIController> ();
		levels.Play ();
		Assert.Equal (1, Printed ("Ads: banner hidden"));
		Assert.Equal (1, Printed ("Sound ButtonClick plays"));
		Assert.True (levels.loadingPanel.activeSelf);
		// The scene change lands only after time runs, so the check waits 0.1 seconds.
		Engine.Run (0.1f);
		Assert.Equal ("PlayScene", Engine.scene);
	}

	[Fact]
	public void BackAndEscapeLoadTheMissionSelection ()
	{
		Scenes.Open ("LevelSelection");
		Find<LevelUIController> ().BackClicked ();
		Engine.Run (0.1f);
		Assert.Equal ("MissionSelection", Engine.scene);
		Scenes.Open ("LevelSelection");
		// Holding Escape for 0.02 seconds is enough, with no further run.
		Engine.Hold (KeyCode.Escape, 0.02f);
		Assert.Equal ("MissionSelection", Engine.scene);
	}
}
