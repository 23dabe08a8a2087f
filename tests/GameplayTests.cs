/*
 * Drives the gameplay scene that Scenes builds. Each test loads it, calls button methods or holds
 * keys, and runs seconds of 60 frames each. It then checks the labels, PlayerPrefs, car
 * controller, time scale and printed lines that follow.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : TestBase
{
	UIManager ui;
	RCCCarControllerV2 car;

	/// <summary>
	/// These lookups run after the two frames of Scenes.Open, so the new scene's objects exist and
	/// have started.
	/// </summary>
	void Open ()
	{
		Scenes.Open ("GamePlay");
		ui = Find<UIManager> ();
		car = Find<PlayerController> ().GetComponent<RCCCarControllerV2> ();
	}

	[Fact]
	public void ChoosingControlsSetsSteeringAndStartsTheCar ()
	{
		Open ();
		Find<CarControlSettings> ().TiltControl ();
		Assert.True (car.useAccelerometerForSteer && car.enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("WhichCarControlSelect"));
		Engine.Frame ();
		Assert.Null (Find<CarControlSettings> ());
		Open ();
		Find<CarControlSettings> ().ButtonsControl ();
		Assert.False (car.useAccelerometerForSteer);
		Assert.True (car.enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("WhichCarControlSelect", -1));
	}

	[Fact]
	public void TheHudShowsTargetsTimeAndMissilesAndSwitchesControls ()
	{
		PlayerPrefs.SetInt ("WhichCarControlSelect", 1);
		Open ();
		Assert.Equal ("0/5", ui.TargetStatus_lbl.text);
		Assert.Equal ("3", ui.missileCount_txt.text);
		Assert.True (car.useAccelerometerForSteer);
		Assert.Equal (2f, car.gyroTiltMultiplier);
		Engine.Run (1);
		Assert.Equal ("59", ui.timer_lbl.text);
		ui.ControlSwitchingBtnClicked ();
		Assert.False (car.useAccelerometerForSteer);
		Assert.Equal (0.01f, car.gyroTiltMultiplier);
		Assert.Equal (0, PlayerPrefs.GetInt ("WhichCarControlSelect", -1));
	}

	[Fact]
	public void HoldingFireShootsOncePerInterval ()
	{
		Open ();
		// Engine.Hold runs 60 frames with F held and then one frame with it released.
		Engine.Hold (KeyCode.F, 1);
		Assert.Equal (4, Printed ("Gun fired"));
		ui.FireBtn (true);
		Engine.Run (0.5f);
		ui.FireBtn (false);
		Engine.Run (0.5f);
		// Holding the button for half a second and then releasing it adds two shots in all.
		Assert.Equal (6, Printed ("Gun fired"));
	}

	[Fact]
	public void AMissileIsFiredAndSpentOnlyWhileAnyAreLeft ()
	{
		Open ();
		Engine.Hold (KeyCode.G, 0.05f);
		Assert.Equal (1, Printed ("MissileLauncher fired"));
		Assert.Equal ("2", ui.missileCount_txt.text);
		Constants.SetTotalMissile (-2);
		// After the earlier shot and this change, the label is expected to read 0, and this press
		// fires no missile.
		ui.MissileBtn ();
		Assert.Equal (1, Printed ("MissileLauncher fired"));
		Assert.Equal ("0", ui.missileCount_txt.text);
	}

	[Fact]
	public void RefreshUprightsTheCarAndIgnoresPressesForASecond ()
	{
		Open ();
		Transform carTransform = car.transform;
		carTransform.eulerAngles = new Vector3 (30, 90, 10);
		ui.RefreshBtn ();
		Assert.Equal (new Vector3 (0, 90, 0), carTransform.eulerAngles);
		carTransform.eulerAngles = new Vector3 (30, 90, 10);
		// A second press within the following second leaves the tilt as it was.
		ui.RefreshBtn ();
		Assert.Equal (30, carTransform.eulerAngles.x);
		Engine.Run (1.1f);
		ui.RefreshBtn ();
		Assert.Equal (0, carTransform.eulerAngles.x);
	}

	[Fact]
	public void GameCallsUpdateTheLabelsAndTheCoinEffect ()
	{
		Open ();
		ui.UITargetStatus (2);
		Assert.Equal ("2/5", ui.TargetStatus_lbl.text);
		ui.TotalCashEarn = 40;
		ui.UICollectCash ();
		Assert.Equal ("40", ui.cashCollect_lbl.text);
		ui.CoinParticle ();
		// The coin effect is a clone of the CoinParticle prefab placed under CoinEffectPos. The
		// later check expects it to be gone after about a second.
		Assert.NotNull (ui.CoinEffectPos.transform.Find ("CoinParticle(Clone)"));
		Engine.Run (1.1f);
		Assert.Null (ui.CoinEffectPos.transform.Find ("CoinParticle(Clone)"));
		ui.EndingMsg ("Well done");
		Assert.Equal ("Well done", ui.EndingMsg_txt.text);
	}

	[Fact]
	public void TimeRunningOutShowsTheFailureThenGameOverOnce ()
	{
		Open ();
		ui.timerCounter = 0.5f;
		// The test leaves half a second on the timer, then runs a little over half a second, so
		// the timer runs out.
		Engine.Run (0.6f);
		Assert.Equal ("You Are failed to complete this misison", ui.EndingMsg_txt.text);
		Engine.Run (3);
		Assert.Equal (0, Time.timeScale);
		// Assert.Single checks that three more seconds of frames made no second game-over screen.
		Assert.Single (Engine.Objects (), g => g.name == "GameOverUI(Clone)");
		Assert.NotNull (ui.UIParent.transform.Find ("GameOverUI(Clone)"));
	}

	[Fact]
	public void GameCompletedShowsTheLevelCompleteScreen ()
	{
		Open ();
		ui.GameCompleted ();
		Engine.Run (1);
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (ui.UIParent.transform.Find ("LevelCompleteUI(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsItAndTheSounds ()
	{
		Open ();
		ui.PauseBtnPressed ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (ui.pausePanel.activeSelf);
		// The pause panel holds the only BaseUI in the scene, because the other two sit on prefabs
		// kept outside it.
		Find<BaseUI> ().wResume ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Printed ("Sound CarSound plays"));
		Assert.Equal (1, Printed ("Sound InGameAmbient plays"));
		// This passes once the panel is destroyed or the field is null.
		Assert.False (ui.pausePanel);
	}

	[Fact]
	public void ReplayReloadsTheLevelAndHomeLoadsTheMainMenu ()
	{
		Open ();
		Time.timeScale = 0;
		// The clone is a root in the scene, made from the game-over prefab with its BaseUI copied.
		Object.Instantiate (ui.GameOverUI_Prefab).GetComponent<BaseUI> ().Replay ();
		Engine.Frame ();
		Assert.Equal ("GamePlay", Engine.scene);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Printed ("Ads: told of replay"));
		Object.Instantiate (ui.GameOverUI_Prefab).GetComponent<BaseUI> ().Home ();
		Engine.Frame ();
		Assert.Equal ("MainMenuScene", Engine.scene);
		Assert.Equal (1, Printed ("Ads: told of main menu"));
		// Two presses give two click sounds.
		Assert.Equal (2, Printed ("Sound ButtonClick plays"));
	}
}
