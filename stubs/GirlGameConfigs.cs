// Stand-in for the studio's Android plugin for ads, in-app billing, toasts, share, rating and the
// promo-code dialog. Results go to CallBAcksVideoInapps on the same object. Rewarded videos count
// as fully watched. Billing answers unpaid: only a test's own call to PayForTest lets BUY succeed.
using System;
using Prime31;
using UnityEngine;

public enum GTARewardType
{
    videoRewardCoinsToAdd,
    videoRewardCoinsDouble,
    unlockWeapon,
    unlockmissions,
    fullhealthresume,
    videoRewardCoins = videoRewardCoinsToAdd
}

public enum AdsPageType
{
    menu,
    upgradeOrLevelSelection,
    ingame,
    lc,
    lf
}

public class GirlGameConfigs : MonoBehaviour
{
    public static GirlGameConfigs mee;
    public static GTARewardType currentRewardDetrails;
    public static AdsPageType currentPageType;
    public static string NoAdsDone = "NoAdsDone";
    public static string discountID = "discount";
    public static bool no4Popups;
    public static bool isTester;
    public static float LCDelayPre = 1;
    public static Sprite popupAdImg;
    static bool pays;

    /// <summary>Product ids: no ads, unlock bikes, unlock levels, unlock both, free resumes.</summary>
    public string[] skus;
    public int videoRewardCoinsToAdd;

    void Awake()
    {
        mee = this;
    }

    /// <summary>For tests only: makes the next purchases succeed (or be refused again).</summary>
    public static void PayForTest(bool succeed)
    {
        pays = succeed;
    }

    CallBAcksVideoInapps Callbacks { get { return GetComponent<CallBAcksVideoInapps>(); } }

    public static void jarToast(string message)
    {
        Console.WriteLine("Toast: " + message);
    }

    public void showRotationAds(int level, AdsPageType page, bool flag)
    {
        currentPageType = page;
        if (no4Popups || PlayerPrefs.GetString(NoAdsDone) == "true")
            return;
        Callbacks.showRotationAds_Start();
        Callbacks.showRotationAds_End();
    }

    public void showAnyRewardedVideo(GTARewardType reward)
    {
        currentRewardDetrails = reward;
        Callbacks.VideoWatchedCallBacks(true);
    }

    public void showAnyRewardedVideoHere(Action<bool> onDone)
    {
        onDone(true);
    }

    public void BUY(int index, bool flag = true)
    {
        if (!pays)
        {
            Console.WriteLine("Billing: " + skus[index] + " not bought (unpaid)");
            return;
        }
        Callbacks.InappSuccessCallBacks(new GooglePurchase { productId = skus[index] });
    }

    public void shareFB(string text)
    {
        Console.WriteLine("Share: " + text);
    }

    public void rateNow()
    {
        Application.OpenURL("market://details?id=this.game");
    }

    /// <summary>Shows the title and takes the code typed as the next line of standard input.</summary>
    public void usePromoCode(string title)
    {
        Console.WriteLine(title);
        Callbacks.onPromoCodeCallBack(Console.ReadLine() ?? string.Empty);
    }
}
