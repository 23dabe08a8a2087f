/*
 * Drives the main menu through its menu, top bar and store controllers and checks printed lines,
 * PlayerPrefs values, cash totals and which panels are active. Every test starts from empty prefs.
 * Tests that need cash set it before opening the scene, because the top bar reads the total when
 * the scene opens.
 */
using UnityEngine;
using Xunit;

public class MenuTests : TestBase
{
	MainMenuUiController menu;
	TopBarUI topBar;
	StoreHandling store;

	/// <summary>
	/// The three fields stay null until this runs, so each test calls it before touching them.
	/// </summary>
	void Open ()
	{
		Scenes.Open ("MainMenu");
		menu = Find<MainMenuUiController> ();
		topBar = Find<TopBarUI> ();
		store = Find<StoreHandling> ();
	}

	[Fact]
	public void OpeningPlaysMusicShowsTheBannerAndSlidesTheSettingsButton ()
	{
		Open ();
		Assert.Equal (1, Printed ("Sound MainMenuMusic plays"));
		Assert.Equal (1, Printed ("Sound MainMenuSound plays"));
		Assert.Equal (1, Printed ("Ads: banner shown"));
		// The settings button is still at x 0 after 0.9 seconds and reaches -183 by 1.4 seconds.
		Engine.Run (0.9f);
		Assert.Equal (0, menu.settingsBtn.transform.localPosition.x);
		Engine.Run (0.5f);
		Assert.Equal (-183, menu.settingsBtn.transform.localPosition.x);
	}

	[Fact]
	public void PlayFadesShowsTheLoadingScreenAndLoadsGamePlay ()
	{
		Open ();
		GameObject panel = Find<UIHandler> ().mainMenuPanel;
		menu.Play ();
		Assert.Equal (1, Printed ("Sound ButtonClick plays"));
		Engine.Run (1.1f);
		// Compared to two decimal places. By 1.1 seconds the fade on the sound controller has
		// reached full alpha.
		Assert.Equal (1, Singleton<GameController>.Instance.soundController.GetComponent<Fading> ().alpha, 2);
		Assert.False (panel.activeSelf);
		Assert.True (menu.backBtn.activeSelf && menu.loadingScene.activeSelf);
		Assert.Equal (1, Printed ("Ads: banner hidden"));
		Assert.Equal ("GamePlay", Engine.scene);
	}

	[Fact]
	public void SettingsAndExitFadeInTheirPanelsAndTellTheAds ()
	{
		Open ();
		menu.settingPressed ();
		menu.CrossPressed ();
		// Both panels fade in, so they are checked only after time runs.
		Engine.Run (1.1f);
		Assert.True (menu.SettingsUI.activeSelf && menu.ExitUI.activeSelf);
		Assert.Equal (1, Printed ("Ads: told of settings"));
		Assert.Equal (1, Printed ("Ads: told of exit"));
	}

	[Fact]
	public void RemoveAdsIsStoredOnlyWhenPaid ()
	{
		Open ();
		// Before succeedPurchases is set, neither the menu nor the top bar stores the flag.
		menu.RomoveAdsPressed ("remove_ads");
		topBar.PurchaseNonConsumable ("remove_ads");
		Assert.Equal ("", PlayerPrefs.GetString ("RemoveAds"));
		AdsManager.Instance.succeedPurchases = true;
		menu.RomoveAdsPressed ("remove_ads");
		Assert.Equal ("true", PlayerPrefs.GetString ("RemoveAds"));
		// Clearing the flag shows that the top bar's purchase stores it by itself.
		PlayerPrefs.SetString ("RemoveAds", "");
		topBar.PurchaseNonConsumable ("remove_ads");
		Assert.Equal ("true", PlayerPrefs.GetString ("RemoveAds"));
	}

	[Fact]
	public void TopBarOpensItsPanelsAndShowsTheCash ()
	{
		Constants.SetTotalCash (70);
		Open ();
		Assert.Equal ("70", topBar.totalCash_txt.GetComponent<UnityEngine.UI.Text> ().text);
		topBar.StoreBtnPressed ();
		Assert.True (topBar.storeUI.activeSelf && topBar.backBtn.activeSelf);
		topBar.MoreGames ();
		Assert.True (topBar.MoreGamesPanel.activeSelf);
		// The back object is turned on by hand so that ExitMoreGamePanel hiding it can be seen.
		Find<UIHandler> ().backMoreGame.SetActive (true);
		topBar.ExitMoreGamePanel ();
		Assert.False (topBar.MoreGamesPanel.activeSelf || Find<UIHandler> ().backMoreGame.activeSelf);
		topBar.FreeCashPressed ();
		// The free cash popup is created under popUpParent. The video popup is searched for among
		// all objects.
		Assert.NotNull (topBar.popUpParent.transform.Find ("FreeCashPopUp(Clone)"));
		topBar.WatchVideo ();
		Assert.Contains (Engine.Objects (), g => g.name == "VideoPopUp(Clone)");
		topBar.RateUs ();
		// RateUs prints exactly one open-URL line.
		Assert.Equal (1, Printed ("Open URL https://play.google.com/store/apps/details?id=com.example.carcombat"));
	}

	[Fact]
	public void BuyingTakesThePriceSavesTheSkinAndCongratulates ()
	{
		Constants.SetTotalCash (500);
		Open ();
		// A price of 150 for skin 2 gives 500 - 150 = 350 and the key "SkinPurchased2".
		store.RequiredCash (150, 2);
		store.SetPopUpStatus (true);
		Assert.True (store.purchaseConformationpanal.activeSelf);
		store.Buy_Clicked ();
		Assert.Equal (350, Constants.GetTotalCash ());
		Assert.Equal ("Purchased", PlayerPrefs.GetString ("SkinPurchased2"));
		Assert.False (store.purchaseConformationpanal.activeSelf);
		Assert.True (store.CongratsPanal.activeSelf);
		Assert.EndsWith ("Rs. 150", store.description.text);
	}

	[Fact]
	public void TooLittleCashShowsItsPanelAndABuyLeavesNoLessThanZero ()
	{
		Constants.SetTotalCash (100);
		Open ();
		store.SetPopUpStatus (false);
		Assert.True (store.NotEnoughCashpanal.activeSelf);
		// Cash of 100 against a price of 150: the buy still goes through and the total stops at 0
		// instead of -50.
		store.RequiredCash (150, 1);
		store.Buy_Clicked ();
		Assert.Equal (0, Constants.GetTotalCash ());
	}

	[Fact]
	public void AfterAPurchaseOkShowsOwnedAndTheStoreButtonsMove ()
	{
		Open ();
		menu.SkinStoreClick ();
		// OK with no purchase leaves the Buy button showing.
		store.OkClicked ();
		Assert.True (store.BuyBtn.activeSelf);
		menu.SkinStoreClick ();
		// A price of 0 lets the purchase succeed with empty cash.
		store.RequiredCash (0, 1);
		store.Buy_Clicked ();
		store.OkClicked ();
		Assert.False (store.CongratsPanal.activeSelf || store.StoreHadlepanal.activeSelf || store.BuyBtn.activeSelf);
		Assert.True (store.SelectBtn.activeSelf);
		// The text must match exactly, trailing space included.
		Assert.Equal ("Owned ", store.msg.text);
		menu.SkinStoreClick ();
		store.CancelBtnClick ();
		Assert.False (store.StoreHadlepanal.activeSelf);
		menu.SkinStoreClick ();
		store.BackBtn ();
		Assert.False (store.StoreHadlepanal.activeSelf);
		menu.SkinStoreClick ();
		store.StoreBtn ();
		Assert.False (store.StoreHadlepanal.activeSelf);
		Assert.True (topBar.storeUI.activeSelf);
	}

	[Fact]
	public void WatchingAVideoAddsItsCash ()
	{
		Constants.SetTotalCash (200);
		Open ();
		// One video adds 100, so 200 becomes 300, and the top bar text follows.
		store.WatchVideo ();
		Assert.Equal (300, Constants.GetTotalCash ());
		Assert.Equal ("300", topBar.totalCash_txt.GetComponent<UnityEngine.UI.Text> ().text);
		Assert.True (store.CongratsPanal.activeSelf);
	}

	[Fact]
	public void WithNoAdsServiceTheVideoIsSaidToBeUnavailable ()
	{
		Open ();
		// With the object tagged "Admob" gone, the video fails, a notice is shown and cash stays
		// at its empty-prefs 0.
		Object.Destroy (GameObject.FindGameObjectWithTag ("Admob"));
		store.WatchVideo ();
		Assert.Equal ("Video", store.title.text);
		Assert.StartsWith ("Video Not Available", store.description.text);
		Assert.True (store.CongratsPanal.activeSelf);
		Assert.Equal (0, Constants.GetTotalCash ());
	}
}
