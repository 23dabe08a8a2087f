// The start: it does the engine's part. Scenes builds each scene's objects as the editor would
// hold them; Program passes a player's commands from standard input to the scripts and prints
// what a player would see change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// What the first scene holds, kept across loads, and a builder for each scene, in build order.
	/// </summary>
	public static void Start ()
	{
		// Each Register call appends to Engine.order, so the two aliases take indexes of their
		// own: MainMenu 0, MainMenuScene 1, LevelSelection 2, GamePlay 3, PlayScene 4. These are
		// the numbers that Application.LoadLevel(int) looks up.
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("MainMenuScene", MainMenu);
		Engine.Register ("LevelSelection", LevelSelection);
		Engine.Register ("GamePlay", GamePlay);
		Engine.Register ("PlayScene", GamePlay);
		Application.bundleIdentifier = "com.example.carcombat";
		// With no GameController in the scene yet, Instance creates one on a new root GameObject
		// and marks it persistent. The sound sources are made its children, so a load, which
		// destroys only non-persistent roots and their trees, keeps them.
		GameController game = Singleton<GameController>.Instance;
		GameObject sound = Child ("SoundController", game.gameObject);
		game.soundController = sound.AddComponent<SoundController> ();
		game.soundController.buttonClickSource = Child ("ButtonClick", sound).AddComponent<AudioSource> ();
		game.soundController.mainMenuMusicSource = Child ("MainMenuMusic", sound).AddComponent<AudioSource> ();
		game.soundController.mainMenuSoundSource = Child ("MainMenuSound", sound).AddComponent<AudioSource> ();
		game.soundController.carSoundSource = Child ("CarSound", sound).AddComponent<AudioSource> ();
		game.soundController.inGameAmbientSource = Child ("InGameAmbient", sound).AddComponent<AudioSource> ();
		sound.AddComponent<Fading> ();
		// The ads object is a persistent root of its own with the Admob tag, so
		// FindGameObjectWithTag and AdsManager.Instance still reach it after each load.
		GameObject ads = new GameObject ("AdsManager");
		ads.tag = "Admob";
		ads.AddComponent<AdsManager> ();
		GameObject.DontDestroyOnLoad (ads);
	}

	/// <summary>Loads a scene and runs the frames that start its scripts.</summary>
	public static void Open (string scene)
	{
		// LoadLevel only sets Engine.pending. The first frame still runs the old scene and loads
		// the new one at its end; the second frame calls Start on the new scripts before their
		// first Update.
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>
	/// The GameObject constructor adds the object as a root, and SetParent takes it out of the
	/// roots again. An inactive child, with everything under it, is skipped by Frame,
	/// FindObjectOfType and Report until it is activated.
	/// </summary>
	static GameObject Child (string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent.transform);
		g.SetActive (active);
		return g;
	}

	static Text Label (string name, GameObject parent)
	{
		return Child (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// Taken out of the roots, a prefab lies outside Engine.Objects, so it never runs, is never
	/// found and is not destroyed by a load. Only copies made with Instantiate enter the scene.
	/// </summary>
	static GameObject Prefab (string name)
	{
		return Engine.Prefab (new GameObject (name));
	}

	static void MainMenu ()
	{
		GameObject canvas = new GameObject ("MainMenuCanvas");
		UIHandler handler = canvas.AddComponent<UIHandler> ();
		MainMenuUiController menu = canvas.AddComponent<MainMenuUiController> ();
		handler.mainMenuPanel = Child ("MainMenuPanel", canvas);
		handler.backMoreGame = Child ("BackMoreGameBtn", canvas, false);
		menu.settingsBtn = Child ("SettingsBtn", handler.mainMenuPanel);
		menu.exitBtn = Child ("ExitBtn", canvas);
		menu.backBtn = Child ("BackBtn", canvas, false);
		menu.loadingScene = Child ("LoadingScreen", canvas, false);
		menu.progressSlider = Child ("ProgressBar", menu.loadingScene).AddComponent<Image> ();
		menu.ExitUI = Child ("ExitUI", canvas, false);
		menu.SettingsUI = Child ("SettingsUI", canvas, false);

		GameObject storeObj = Child ("Store", canvas);
		StoreHandling store = storeObj.AddComponent<StoreHandling> ();
		GameObject bar = Child ("TopBar", storeObj);
		TopBarUI topBar = bar.AddComponent<TopBarUI> ();
		topBar.totalCash_txt = Label ("TotalCashText", bar).gameObject;
		topBar.storeUI = Child ("StoreUI", canvas, false);
		topBar.backBtn = Child ("StoreBackBtn", canvas, false);
		topBar.MoreGamesPanel = Child ("MoreGamesPanel", canvas, false);
		topBar.popUpParent = Child ("PopUps", canvas);
		topBar.freeCashUI = Prefab ("FreeCashPopUp");
		topBar.popUp = Prefab ("VideoPopUp");
		store.StoreHadlepanal = menu.skinstore = Child ("SkinStore", storeObj, false);
		store.BuyBtn = Child ("BuyBtn", store.StoreHadlepanal);
		store.SelectBtn = Child ("SelectBtn", store.StoreHadlepanal, false);
		store.msg = Label ("SkinMsgText", store.StoreHadlepanal);
		store.purchaseConformationpanal = Child ("PurchaseConfirmationPanel", storeObj, false);
		store.NotEnoughCashpanal = Child ("NotEnoughCashPanel", storeObj, false);
		store.CongratsPanal = Child ("CongratsPanel", storeObj, false);
		store.title = Label ("TitleText", store.CongratsPanal);
		store.description = Label ("DescriptionText", store.CongratsPanal);
	}

	static void LevelSelection ()
	{
		GameObject canvas = new GameObject ("LevelSelectionCanvas");
		LevelUIController levels = canvas.AddComponent<LevelUIController> ();
		levels.stagesArray = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject button = Child ("Level" + (i + 1), canvas);
			button.AddComponent<Button> ();
			levels.stagesArray[i] = Child ("Level" + (i + 1) + "Lock", button);
		}
		levels.loadingPanel = Child ("LoadingPanel", canvas, false);
	}

	static void GamePlay ()
	{
		GameObject car = new GameObject ("Car");
		PlayerController player = car.AddComponent<PlayerController> ();
		RCCCarControllerV2 carController = car.AddComponent<RCCCarControllerV2> ();
		// Frame skips disabled scripts. The tests expect a control choice made through
		// CarControlSettings to turn this controller on.
		carController.enabled = false;
		player.weaponLauncher = new[] { Child ("Gun", car).AddComponent<WeaponLauncher> (), Child ("MissileLauncher", car).AddComponent<WeaponLauncher> () };
		GameSceneController level = new GameObject ("GameScene").AddComponent<GameSceneController> ();
		// The tests read these values back as the "0/5" target label and as a timer of 59 after
		// one second.
		level.totalTargetToKill = 5;
		level.totalTimeToKill = 60;

		GameObject hud = new GameObject ("HUD");
		UIManager ui = hud.AddComponent<UIManager> ();
		ui.TargetStatus_lbl = Label ("TargetText", hud);
		ui.timer_lbl = Label ("TimerText", hud);
		ui.cashCollect_lbl = Label ("CashCollectText", hud);
		ui.missileCount_txt = Label ("MissileCountText", hud);
		ui.EndingMsg_txt = Label ("EndingMsgText", hud);
		ui.pausePanel = Child ("PausePanel", hud, false);
		ui.pausePanel.AddComponent<BaseUI> ();
		ui.LevelComppleteUI_Prefab = Prefab ("LevelCompleteUI");
		ui.LevelComppleteUI_Prefab.AddComponent<BaseUI> ();
		ui.GameOverUI_Prefab = Prefab ("GameOverUI");
		ui.GameOverUI_Prefab.AddComponent<BaseUI> ();
		ui.UIParent = Child ("UIParent", hud);
		ui.coin_particle = Prefab ("CoinParticle");
		ui.CoinEffectPos = Child ("CoinEffectPos", hud);
		new GameObject ("ControlChooser").AddComponent<CarControlSettings> ().carControllerObj = carController;
	}
}

public static class Program
{
	/// <summary>
	/// The keys are each active GameObject, with the value null, and each active Text, with its
	/// text as the value, as found by the last Report.
	/// </summary>
	static Dictionary<object, string> seen = new Dictionary<object, string> ();
	static string lastScene;
	static float lastTimeScale = 1;

	public static void Main (string[] args)
	{
		Scenes.Start ();
		Scenes.Open (args.Length > 0 ? args[0] : "MainMenu");
		Report ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// An empty or blank line gives no words, so words[0] throws and the catch below prints
			// the failure.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words[0])
				{
				case "click":
					Click (words);
					Engine.Frame ();
					break;
				case "key":
					// For example, "key F 1" holds F for 60 frames and then releases it for one
					// more frame. The invariant culture makes "0.5" parse the same way in every
					// locale.
					Engine.Hold (Enum.Parse<KeyCode> (words[1]), float.Parse (words[2], CultureInfo.InvariantCulture));
					break;
				case "wait":
					Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
					break;
				default:
					Console.WriteLine ("Unknown command: " + line);
					break;
				}
			}
			catch (Exception e)
			{
				// An exception thrown inside an invoked method arrives wrapped in
				// TargetInvocationException, so the inner exception carries the message worth
				// showing.
				Console.WriteLine ("Cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
			}
			// A click or a wait can load a scene at the end of its last frame. Without this extra
			// frame, Report would list the new scene before any of its scripts had run Start.
			if (Engine.scene != lastScene)
			{
				// A new scene's scripts start on the frame after its load.
				Engine.Frame ();
			}
			Report ();
		}
	}

	/// <summary>
	/// Presses a button: calls the method on the first active component of the type, or on the
	/// static class.
	/// </summary>
	static void Click (string[] words)
	{
		// "UIManager.FireBtn true" splits at the last dot into the type UIManager and the method
		// FireBtn, with one argument after the name.
		int dot = words[1].LastIndexOf ('.');
		string typeName = words[1].Substring (0, Math.Max (dot, 0));
		Type type = typeof (GameController).Assembly.GetType (typeName) ?? typeof (AdsManager).Assembly.GetType (typeName);
		// Overloads are told apart only by how many arguments follow; the first method with that
		// name and that count is used.
		MethodInfo method = type?.GetMethods ().FirstOrDefault (m => m.Name == words[1].Substring (dot + 1) && m.GetParameters ().Length == words.Length - 2);
		object target = method == null || method.IsStatic ? null : GameObject.FindObjectOfType (type);
		if (method == null || !method.IsStatic && target == null)
		{
			Console.WriteLine ("No " + words[1] + " here");
			return;
		}
		// Each word is converted to its parameter's type, so "true" becomes a bool and "2" an int.
		// A word that does not convert throws, and Main prints the failure.
		method.Invoke (target, method.GetParameters ().Select ((p, i) => Convert.ChangeType (words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
	}

	/// <summary>Prints the scene, the time scale, the objects that appeared or went and the texts that changed.</summary>
	static void Report ()
	{
		if (Engine.scene != lastScene)
		{
			Console.WriteLine ("Scene: " + (lastScene = Engine.scene));
		}
		if (Time.timeScale != lastTimeScale)
		{
			Console.WriteLine ("Time scale: " + (lastTimeScale = Time.timeScale));
		}
		Dictionary<object, string> now = new Dictionary<object, string> ();
		foreach (GameObject g in Engine.Objects ().Where (g => g.activeInHierarchy))
		{
			Text text = g.GetComponent<Text> ();
			// Every active object is recorded, whether or not it has a label, so one that appears
			// or goes is printed even without text.
			now[g] = null;
			if (text)
			{
				now[text] = text.text;
			}
		}
		// An object that was destroyed, deactivated or put under an inactive parent since the last
		// report is printed as gone. Text keys are filtered out here.
		foreach (GameObject g in seen.Keys.Except (now.Keys).OfType<GameObject> ())
		{
			Console.WriteLine ("- " + g.name);
		}
		foreach (KeyValuePair<object, string> p in now.Where (p => !seen.ContainsKey (p.Key) || seen[p.Key] != p.Value))
		{
			// A new object with a Text prints both its + line and its text. A label that already
			// existed prints only when its text has changed.
			Console.WriteLine (p.Key is GameObject g ? "+ " + g.name : ((Text)p.Key).gameObject.name + ": \"" + p.Value + "\"");
		}
		seen = now;
	}
}
