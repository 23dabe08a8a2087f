/*
 * Gameplay HUD and round flow. It counts down the mission timer, throttles gun fire, spends
 * missiles, shows target and cash counts, and switches between button and tilt steering. When time
 * runs out it shows a fail message, and two seconds later it fades out, freezes time and spawns
 * the result panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
	
	public GameObject[] PlayerList;
	public RCCCarCamera rccCarCamera;
	public Text TargetStatus_lbl;

	public Text timer_lbl,cashCollect_lbl;

	bool IsGameStart;

	public GameObject pausePanel;
	[HideInInspector]
	public PlayerController playerController;
	GameSceneController gameSceneController;

	public GameObject LevelComppleteUI_Prefab;
	public GameObject GameOverUI_Prefab;
	public GameObject UIParent;
	public int TotalCashEarn;
	public int TotalTargetKill;

	public GameObject coin_particle, CoinEffectPos;
	public Scrollbar playerHealthSlider;

	public Text missileCount_txt;

	public Text EndingMsg_txt;

	/// <summary>
	/// Cleared by RefreshBtn and set again by Delay one second later, so refresh fires at most once
	/// per second.
	/// </summary>
	bool isRefreshReady = true;

	WeaponLauncher[] playerWeaponLauncher;
	bool isFire;
	float fireTimer;
	// Use this for initialization
	void Start () {
		playerController = FindObjectOfType<PlayerController> ();
		gameSceneController = FindObjectOfType<GameSceneController> ();
		// Passing 0 adds nothing and only draws the starting label, such as "0/5".
		UITargetStatus (0);
		InitializeTimer ();
		IsGameStart = true;

		// Index 0 is the gun used by GogaFire and index 1 the missile used by MissileBtn, so the
		// launcher array needs at least two entries.
		playerWeaponLauncher = FindObjectOfType<PlayerController> ().weaponLauncher;
		MissileCountUI ();
		// The saved control choice is applied at the start of each round.
		ControlSwitching ();
	}

	void Update()
	{
		// Once the game is completed, all input, firing and the timer stop.
		if(Singleton<GameController>.Instance.isGameCompleted)
		{
			return;
		}


		// Holding F acts like holding the on-screen fire button.
		if (Input.GetKeyDown(KeyCode.F))
		{
			FireBtn (true);
		}
		else if (Input.GetKeyUp (KeyCode.F)) 
		{
			FireBtn (false);
		}

		if (Input.GetKeyDown (KeyCode.G))
		{
			MissileBtn ();
		}


		Timer ();

		// Fires at most once every 0.22 s while held. A press at t=5.0 fires first after 5.22,
		// then again at least 0.22 s after each shot.
		if (isFire && playerWeaponLauncher!=null && Time.time - fireTimer > 0.22f) 
		{
			GogaFire ();
			fireTimer = Time.time;
		}
	}

	public void FireBtn(bool val)
	{
		isFire = val;
		if (val) 
		{
			// Resetting the timer on press delays the first shot by the full interval rather than
			// firing at once.
			fireTimer = Time.time;
		}
	}

	public void GogaFire()
	{
		playerWeaponLauncher[0].Shoot();
	}

	public void RefreshBtn()
	{
		if (isRefreshReady)
		{
			playerController.RefreshClicked ();
			isRefreshReady = false;
			Invoke ("Delay", 1f);
		}
	}

	void Delay()
	{
		isRefreshReady = true;
	}

	public void MissileBtn()
	{
		// A missile is fired and taken off the saved count only when one is left. The label is
		// refreshed either way.
		if (Constants.GetTotalMissile () > 0) 
		{
			playerWeaponLauncher[1].Shoot();
			Constants.SetTotalMissile (-1);
		}
		MissileCountUI ();
	}

	void MissileCountUI()
	{
		missileCount_txt.text = Constants.GetTotalMissile ().ToString();
	}



	public void CoinParticle()
	{
		GameObject obj = Instantiate (coin_particle);
		obj.transform.SetParent (CoinEffectPos.transform, false);
		// The coin effect removes itself after one second.
		Destroy (obj, 1f);
	}


	public void GameCompleted()
	{
		// The value 2 marks completion and 1 marks game over. Fading runs the same sequence for
		// both and differs only in the prefab it spawns.
		StartCoroutine (Fading(LevelComppleteUI_Prefab, 2));

	}

	public void EndingMsg(string val)
	{
		EndingMsg_txt.gameObject.SetActive (true);
		EndingMsg_txt.text = val;
	}

	public void GameOver()
	{
		StartCoroutine (Fading (GameOverUI_Prefab, 1));
	}
		



	#region  Control  Button 

	public void ControlSwitchingBtnClicked ()
	{
		// Toggles the saved scheme: 0 becomes 1, and any other value becomes 0.
		int WhichControl = PlayerPrefs.GetInt ("WhichCarControlSelect", 0);
		if (WhichControl == 0) 
		{
			PlayerPrefs.SetInt ("WhichCarControlSelect", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("WhichCarControlSelect", 0);
		}
		ControlSwitching ();
	}
		
	void ControlSwitching()
	{
		print ("Control Switching call ");
		int WhichControl = PlayerPrefs.GetInt ("WhichCarControlSelect", 0);
		if (WhichControl == 0) 
		{
			ButtonsControl ();
		}
		else
		{
			TiltControl ();
		}
	}

	void ButtonsControl()
	{
		// A tiny tilt multiplier keeps button steering from reacting to the tilt value.
		playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 0.01f;
		SetValues (false, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 0);
	}

	void TiltControl()
	{
		playerController.gameObject.GetComponent<RCCCarControllerV2>().gyroTiltMultiplier = 2f;
		SetValues (true, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 1);

	}

	void SetValues(bool tilt, bool steering)
	{
		playerController.gameObject.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = tilt;
		playerController.gameObject.GetComponent<RCCCarControllerV2> ().steeringWheelControl = steering;

	}
	#endregion
		
	/// <summary>
	/// Disables the car and player control first, so nothing moves during the fade. The fade is
	/// then waited out and Time.timeScale is set to 0 before the panel is placed under UIParent, so
	/// the panel appears over a frozen scene.
	/// </summary>
	IEnumerator Fading(GameObject objPrefab, int val)
	{
		if (val == 1)
		{
		}

		else if (val == 2) 
		{
		}
		playerController.gameObject.GetComponent<RCCCarControllerV2>().enabled = false;
		playerController.enabled = false;
		// Waits one frame before starting the fade.
		yield return new WaitForSeconds(0f);
		Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
		Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
		float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
		Time.timeScale = 0;
		GameObject obj = Instantiate (objPrefab);
		obj.transform.SetParent(UIParent.transform, false);
	}

	public void UITargetStatus(int val)
	{
		TotalTargetKill += val;

		TargetStatus_lbl.text = TotalTargetKill + "/" + gameSceneController.GetTotalTargetTokill();
	}

	public void UICollectCash ()
	{
		cashCollect_lbl.text = TotalCashEarn.ToString ();
	}

	void InitializeTimer()
	{
		// The countdown length comes from the scene's mission settings.
		timerCounter = gameSceneController.GetTotalTimeTokill ();
	}

	public float timerCounter;
	void Timer()
	{
		if (!IsGameStart) 
		{
			return;
		}
		// Counts down in scaled time, so the timer stops while the game is paused at timeScale 0.
		timerCounter -= Time.deltaTime;
		// IsGameStart is cleared first so the game-over sequence starts only once.
		if (timerCounter <= 0) 
		{
			IsGameStart = false;
			DelayGameOver ();
		}
		// Convert.ToInt16 rounds to the nearest whole number, so 4.6 seconds shows as 5.
		timer_lbl.text = System.Convert.ToInt16 (timerCounter).ToString ();
	}

	public void DelayGameOver()
	{
		EndingMsg_txt.enabled = true;
		EndingMsg_txt.text = "You Are failed to complete this misison";
		// GameOver runs after a 2 s delay in scaled time, which leaves the message on screen
		// before the fade starts.
		Invoke ("GameOver",2f);
	}



	public void PauseBtnPressed()
	{
		// Freezing time also halts the timer and any scaled-time delays until a resume sets
		// timeScale back to 1.
		Time.timeScale = 0f;
		pausePanel.SetActive (true);
		AdsCalling ();
	}

	public void AdsCalling()
	{
	}

}
