using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top bar shared by menu screens. It shows the saved cash total and opens the store, free cash,
/// more games, rate and video pop-ups, each playing the click sound when a sound controller exists.
/// It also starts the remove-ads purchase through AdsManager.
/// </summary>
public class TopBarUI : MonoBehaviour {

	public GameObject storeUI;
	public GameObject backBtn;
	public GameObject totalCash_txt;
	public GameObject popUp;
	public GameObject MoreGamesPanel;
	public GameObject freeCashUI;
	public GameObject popUpParent;
	UIHandler uiHandler;

	void Start()
	{
		// Cash is read from PlayerPrefs only here and whenever TotalCashUI is called again.
		// Callers that change cash must call TotalCashUI themselves to refresh the label.
		TotalCashUI ();
		uiHandler = FindObjectOfType<UIHandler> ();
	}

	public void StoreBtnPressed()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		storeUI.SetActive (true);
		backBtn.SetActive (true);
	}

	public void FreeCashPressed()
	{
		// The pop-up is a new instance each time, placed under popUpParent without keeping its
		// world position, so it lays out as a UI child.
		GameObject obj = Instantiate (freeCashUI);
		obj.transform.SetParent (popUpParent.transform, false);
		print ("Free Cash CLicked");
	}


	public void TotalCashUI()
	{
		totalCash_txt.GetComponent<Text>().text = Constants.GetTotalCash().ToString();
	}

	public void MoreGames()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		MoreGamesPanel.SetActive (true);
	}

	public void RateUs()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		// Opens a store page built from the app's bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}

	public void ExitMoreGamePanel()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		MoreGamesPanel.SetActive (false);
		// Hides the back button kept on UIHandler together with the panel, so both close as a
		// pair.
		uiHandler.backMoreGame.SetActive (false);
	}

	public void WatchVideo()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		// The video pop-up is spawned with no parent.
		Instantiate (popUp);
	}


	/// <summary>
	/// The InAppID argument is not used; the purchase always requests "remove_ads". The success
	/// handler is attached first so the reply is caught.
	/// </summary>
	public void PurchaseNonConsumable(string InAppID)
	{

		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnPurchaseSucceedCallBack += AdsManager_Instance_OnPurchaseSucceedCallBack;
			AdsManager.Instance.PurchaseProduct("remove_ads");
		}
	}

	/// <summary>
	/// Unsubscribes after any success callback, whatever the sku, so it handles a single purchase.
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
}
