/*
 * Drives a store popup by toggling panels and buttons wired in the inspector as the player buys an
 * item, lacks cash or watches a rewarded video. RequiredCash sets the price and item index that
 * CheckCash later uses to change cash through Constants and record ownership in PlayerPrefs. A
 * rewarded video subscribes a handler on AdsManager that credits cash and detaches itself when
 * called. OkClicked closes the popups and shows the select button when a skin key is stored as
 * purchased.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreHandling : MonoBehaviour
{    
    public GameObject BuyBtn;
    public GameObject SelectBtn;
    public Text title;
    public Text description;
    public Text msg;
    int cashForBuy;
    public int needCash;
    /// <summary>
    /// Set by RequiredCash and appended to the PlayerPrefs key, so index 2 gives "SkinPurchased2".
    /// </summary>
    public int _index;
    public GameObject StoreHadlepanal;
    public GameObject purchaseConformationpanal;
    public GameObject NotEnoughCashpanal;
    public GameObject CongratsPanal;

    void Start()
    {

    }
    void Update()
    {

    }
    public void SetPopUpStatus(bool isItemPurchase)
    {
        if (isItemPurchase)
        {
            purchaseConformationpanal.SetActive(true);
        }
        else
        {
            NotEnoughCashpanal.SetActive(true);

        }
    }
    public void CheckCash()
    {
        int totalcash = Constants.GetTotalCash();
        Debug.Log("Total Cash Before Purchase==" + totalcash);
        // The local total feeds only the log line; stored cash changes through SetTotalCash, which
        // gets -needCash here, e.g. -500 for a price of 500.
        totalcash = totalcash - needCash;
        Constants.SetTotalCash(-needCash);
        string _key = "SkinPurchased" + _index;
        PlayerPrefs.SetString(_key, "Purchased");
        Debug.Log("Total Cash After Purchase==" + totalcash);
        purchaseConformationpanal.SetActive(false);
        RewardPopUp();
    }
    public void Buy_Clicked()
    {
        CheckCash();
        // Runs after CheckCash, so the purchase is recorded before the message quotes the price.
        description.text = "Congratulation you have purchased this item Successfully for Rs. " + needCash;


    }
    public void CancelBtnClick()
    {
        StoreHadlepanal.SetActive(false);
    }
    public void RequiredCash(int cash, int index)
    {
        _index = index;
        needCash = cash;
    }
    public void BackBtn()
    {
        StoreHadlepanal.SetActive(false);

    }
    public void WatchVideo()
    {
        if (AdsManager.Instance)
        {
            // Subscribed before the video is shown so its reward callback reaches this store.
            AdsManager.Instance.OnRewardedVideoCallBack += AdsManager_Instance_OnRewardedVideoCallBack;
            AdsManager.Instance.ShowRewardedVideo(100, "Cash");
        }
        else
        {
            title.text = "Video";
            description.text = "Video Not Available please chaeck your internet conection or try later ";
            RewardPopUp();
            NotEnoughCashpanal.SetActive(false);

        }

    }

    private void AdsManager_Instance_OnRewardedVideoCallBack(int _valueOfReward, string _rewardAmountType)
    {
        // Only "Cash" rewards credit cash and refresh the top bar.
        if (_rewardAmountType == "Cash")
        {
            Constants.SetTotalCash(_valueOfReward);
            FindObjectOfType<TopBarUI>().TotalCashUI();
            RewardPopUp();
            NotEnoughCashpanal.SetActive(false);

        }
        // Detaching on every callback, whatever its type, stops later rewards from reaching this
        // handler.
        AdsManager.Instance.OnRewardedVideoCallBack -= AdsManager_Instance_OnRewardedVideoCallBack;
    }
    public void StoreBtn()
    {
        StoreHadlepanal.SetActive(false);
        // TopBar is found by name as a direct child of this object.
        transform.Find("TopBar").GetComponent<TopBarUI>().StoreBtnPressed();
    }
    public void OkClicked()
    {

        if (CongratsPanal.activeSelf)
        {
            CongratsPanal.SetActive(false);
        }
        StoreHadlepanal.SetActive(false);
        // The checks run in key order; all three branches set the same owned state.
        if (PlayerPrefs.GetString("SkinPurchased0")=="Purchased")
        {
            msg.text = "Owned ";
            BuyBtn.SetActive(false);
            SelectBtn.SetActive(true);
        }
        else if (PlayerPrefs.GetString("SkinPurchased1") == "Purchased")
        {
            msg.text = "Owned ";
            BuyBtn.SetActive(false);
            SelectBtn.SetActive(true);
        }
        else if (PlayerPrefs.GetString("SkinPurchased2") == "Purchased")
        {
            msg.text = "Owned ";
            BuyBtn.SetActive(false);
            SelectBtn.SetActive(true);
        }
    }
    public void RewardPopUp()
    {
        CongratsPanal.SetActive(true);
    }


}
