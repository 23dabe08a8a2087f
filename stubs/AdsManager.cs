// Stand-in for the ads and in-app billing service. It shows no ad, and every purchase is unpaid
// unless a test's own call sets succeedPurchases.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public bool succeedPurchases;
	public event Action<string> OnPurchaseSucceedCallBack;
	public event Action<int, string> OnRewardedVideoCallBack;

	/// <summary>The service in the scene, false when it has none.</summary>
	public static AdsManager Instance
	{
		get { return FindObjectOfType<AdsManager> (); }
	}

	public void ShowBanner ()
	{
		print ("Ads: banner shown");
	}

	public void HideBanner ()
	{
		print ("Ads: banner hidden");
	}

	public void OnReplayButton ()
	{
		print ("Ads: told of replay");
	}

	public void OnMainMenuButton ()
	{
		print ("Ads: told of main menu");
	}

	public void OnExit ()
	{
		print ("Ads: told of exit");
	}

	public void OnSettings ()
	{
		print ("Ads: told of settings");
	}

	/// <summary>Plays as a video watched to the end.</summary>
	public void ShowRewardedVideo (int amount, string type)
	{
		print ("Ads: rewarded video for " + amount + " " + type);
		OnRewardedVideoCallBack?.Invoke (amount, type);
	}

	public void PurchaseProduct (string sku)
	{
		print ("Billing: " + sku + (succeedPurchases ? " paid" : " unpaid"));
		if (succeedPurchases)
		{
			OnPurchaseSucceedCallBack?.Invoke (sku);
		}
	}
}
