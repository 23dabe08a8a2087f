/*
 * Main menu controller. On start it plays the menu music and sound, shows the banner ad and slides
 * the settings button into place after one second. Play, Cross and Settings run one coroutine that
 * plays the click sound and fades the screen through the Fading component on the sound controller.
 * It then loads the gameplay scene asynchronously, opens the exit panel or opens settings. Update
 * turns the async load progress into the loading bar's fill.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuUiController : MonoBehaviour
{
	public GameObject ExitUI;
	public GameObject SettingsUI;
	public GameObject StoreUI;
	public GameObject popUp;
	public GameObject SpinUI;


	public GameObject skinstore;
	UIHandler uiHandler;

	public GameObject exitBtn, backBtn, loadingScene;
	/// <summary>
	/// Stays null until Play starts the async load. Update checks it before reading progress.
	/// </summary>
	AsyncOperation ap;
	public Image progressSlider;
	public GameObject settingsBtn,moreGamesBtn,removeAdsBtn,playBTn;


	void Start()
	{
		
		uiHandler = FindObjectOfType<UIHandler> ();
		Singleton<GameController>.Instance.soundController.PlayMainMenuMusic ();

		if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowBanner ();
		}

		StartCoroutine (waitToShowAnim());
		if(Singleton<GameController>.Instance.soundController)
		{
			Singleton<GameController>.Instance.soundController.PlayMainMenuSound();
		}
		
	}

	IEnumerator waitToShowAnim ()
	{
		yield return new WaitForSeconds(1F);
		// Slides the settings button to local x -183 over 0.25 s with an ease-in curve.
		LeanTween.moveLocalX (settingsBtn,-183f, 0.25f).setEase (LeanTweenType.easeInExpo);
	}


	void Update()
	{
		if(ap != null)
		{
			// Progress runs from 0 to 1, which matches Image.fillAmount, so it is used without
			// scaling.
			progressSlider.fillAmount = ap.progress;
		}
	}


	//================================================================
	public void Play()
	{
		StartCoroutine (waitforSound(0));
	}

	//================================================================
	public void Share()
	{
	}



	//================================================================
	public void settingPressed()
	{
		StartCoroutine (waitforSound(8));
		print ("Settings Btn click");
	}

	public void SkinStoreClick()
	{
		skinstore.SetActive (true);
	}

	//================================================================
	public void CrossPressed()
	{
		StartCoroutine (waitforSound(7));
	}


	/// <summary>
	/// The val argument is not read; the product id is fixed. The handler is attached before the
	/// purchase starts so it can catch the success callback.
	/// </summary>
	public void RomoveAdsPressed(string val)
	{
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnPurchaseSucceedCallBack += AdsManager_Instance_OnPurchaseSucceedCallBack;
			AdsManager.Instance.PurchaseProduct("remove_ads");
		}
	}

	/// <summary>
	/// Saves the remove-ads flag only for the matching sku, but unsubscribes on any callback, so
	/// each purchase attempt listens for a single success.
	/// </summary>
	void AdsManager_Instance_OnPurchaseSucceedCallBack (string sku)
	{
		if(sku == "remove_ads")
		{
			PlayerPrefs.SetString("RemoveAds","true");
			print ("Remove_ads");
		}
		AdsManager.Instance.OnPurchaseSucceedCallBack -= AdsManager_Instance_OnPurchaseSucceedCallBack;
	}

	/// <summary>
	/// The id picks the action after a 0.2 s click delay: 0 for play, 7 for exit, 8 for settings.
	/// Other ids do nothing more. Unlike other screens, the click plays whether or not sound is
	/// enabled.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		yield return new WaitForSeconds (0.2f);
		switch (id)
		{
		case 0:
			// Fading is enabled with alpha 0 before BeginFade(1), so each fade starts from fully
			// clear. Its returned duration is waited out before the component is turned off again.
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

			// Menu panels are swapped for the loading screen before the load starts, so the
			// progress bar is visible while it runs.
			uiHandler.mainMenuPanel.SetActive (false);
			exitBtn.SetActive (false);
			backBtn.SetActive (true);
			loadingScene.SetActive (true);
			if (AdsManager.Instance)
			{
				AdsManager.Instance.HideBanner ();
			}
			// The handle is kept so that Update can show its progress every frame.
			ap = SceneManager.LoadSceneAsync ("GamePlay");
			break;
		case 7:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float exitFadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(exitFadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			// The exit panel appears only after the fade finishes.
			ExitUI.SetActive (true);
			if (AdsManager.Instance)
			{
				AdsManager.Instance.OnExit ();
			}
			break;
		case 8:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
			float settingsFadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
			yield return new WaitForSeconds(settingsFadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			if (AdsManager.Instance)
			{
				AdsManager.Instance.OnSettings ();
			}
			SettingsUI.SetActive (true);
			break;
		}
	}


}
