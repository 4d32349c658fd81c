/*
 * Runs the level-failed screen. If a checkpoint was reached, the first enable shows a resume page
 * with a 20-second countdown and resume or purchase buttons. Otherwise it goes straight to the
 * fail page. ShowFail plays the fail sound, picks the crash or no-energy message, banks the run's
 * coins and shows the distance. The static failplayonce keeps re-enables from repeating this until
 * a navigation handler clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fail : MonoBehaviour 
{

    static public Fail obj=null;

	public GameObject instantpage;
    public GameObject failpage;
    public Text _displaycoins;
    public Text DispLevelCoins;
    public Text DispDistance;
    public Text _closetimer;


    [Header("Anim Props")]
    public GameObject crashvid;
    public GameObject falldown,noenergy;
    public GameObject watchvid;
    public GameObject coins;
    public GameObject vid2;
    public GameObject homebtn;
    public GameObject replaybtn;
    public GameObject unlockalllevelbtn;
    public GameObject moregamesbtn;

    public GameObject watchVideoBtn;
    public GameObject FreeResumesBtn;
    public GameObject ResumeNow;

    /// <summary>
    /// Static guard so re-enabling the panel in the same attempt does not rerun the sequence. Awake,
    /// which runs before the first OnEnable, and every navigation handler set it back to false.
    /// </summary>
    public static bool failplayonce = false;
    public InitTweens _initween;
    /// <summary>
    /// Seconds left on the resume page countdown; OnEnable sets it to 20 or 0 before use.
    /// </summary>
    int closetime=5;

    int ResumeCoins = 300;

	void Awake()
	{
		obj = this;
		failplayonce = false;
	}
    void OnEnable()
    {
       _initween.SetTweenPosi( );
        print("in fail pageee" + failplayonce);
        if (failplayonce)
        {
            return;
        }
        else
        {
            // A non-negative index means some checkpoint was reached, which is the condition for
            // offering a resume.
            if (CheckPointController.obj.TriggeredIndex() >= 0)
            {
                
                falldown.SetActive(false);
                noenergy.SetActive(false);
                instantpage.SetActive(true);
                failpage.SetActive(false);

                iTween.MoveFrom(crashvid, iTween.Hash("x", -1000, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutSine));
                failplayonce = true;
                print("in fail pageee");
                closetime = 20;
                // RunTimer first fires after one second and then reschedules itself once per
                // second.
                Invoke("RunTimer", 1);
                Invoke("ShowAd", 1);

                // Once free resumes are bought, a single ResumeNow button replaces both the video
                // and purchase buttons.
                if(PlayerPrefs.GetString("freeResumesPurchased") == "true")
                {
                    FreeResumesBtn.gameObject.SetActive(false);
                    watchVideoBtn.gameObject.SetActive(false);
                    ResumeNow.gameObject.SetActive(true);
                }
                else
                {
                    FreeResumesBtn.gameObject.SetActive(true);
                    watchVideoBtn.gameObject.SetActive(true);
                    ResumeNow.gameObject.SetActive(false);
                }
            }
            else
            {
                failplayonce = true;
                closetime = 0;
                ShowFail();
            }
        }
    }

    /// <summary>
    /// Repeats the button toggle from OnEnable, so the resume buttons can be refreshed without
    /// re-enabling the panel.
    /// </summary>
    public void InappFreeResumeDone() {
        if(PlayerPrefs.GetString("freeResumesPurchased") == "true")
        {
            FreeResumesBtn.gameObject.SetActive(false);
            watchVideoBtn.gameObject.SetActive(false);
            ResumeNow.gameObject.SetActive(true);
        }
        else
        {
            FreeResumesBtn.gameObject.SetActive(true);
            watchVideoBtn.gameObject.SetActive(true);
            ResumeNow.gameObject.SetActive(false);
        }
    }

    public void updateCoinsNew()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
    }
    void RunTimer()
    {
        closetime--;
        // Decrements before display, so the page shows 19, 18 … 00; the "00" format pads 9 to
        // "09". At 0, ShowFail runs instead of rescheduling.
        _closetimer.text = closetime.ToString("00");
        if (closetime > 0)
        {
            Invoke("RunTimer", 1);
        }
        else
        {
            ShowFail();
        }
    }

    public void openGift()
    {
        if (NewUI.Instance)
        {
            NewUI.Instance.GiftAction();
        }
    }

    public void openvideo()
    {
        GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
    }
    public void moregamesclick()
    {

        if (NewUI.Instance)
        {
            NewUI.Instance.MoreGames();
        }

    }

    public void UnlockAllLevelsClick()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(2, false);
        }

    }
    void ShowFail()
    {

        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip2();
        }
        instantpage.SetActive(false);
        failpage.SetActive(true);

        iTween.MoveFrom(watchvid, iTween.Hash("y", -1000, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveFrom(coins, iTween.Hash("x", -1000, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutSine));
        iTween.MoveFrom(vid2, iTween.Hash("x", 1000, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutSine));
        iTween.ScaleFrom(replaybtn, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));
        iTween.ScaleFrom(homebtn, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));
      

         

        if (PlayerPrefs.GetString("BMXRACERLEVELLOCKS") == "111111111111111")
        {
            unlockalllevelbtn.SetActive(false);
        }
        else
        {
            iTween.ScaleFrom(unlockalllevelbtn, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));
        }
        iTween.ScaleFrom(moregamesbtn, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));

        // The lowenergy flag chooses the message and is cleared when used, so the next fail shows
        // the crash message unless it is set again.
        if (!Speedfind.obj.lowenergy)
        {
            falldown.SetActive(true);
            noenergy.SetActive(false);
            iTween.ScaleFrom(falldown, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));
        }
        else if (Speedfind.obj.lowenergy)
        {
            Speedfind.obj.lowenergy = false;
            falldown.SetActive(false);
            noenergy.SetActive(true);
            iTween.ScaleFrom(noenergy, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack, "islocal", true));
        }

        // The total is displayed after the level coins are added. coinscollected is then zeroed
        // so those coins are not counted again.
        DispLevelCoins.text = (Coincollect.coinscollected*10).ToString();
        GameManager.SavedCoins += Coincollect.coinscollected * 10;
        _displaycoins.text = GameManager.SavedCoins.ToString();
        // Zeroing here keeps a later ShowFail from adding the same coins twice.
        Coincollect.coinscollected = 0;
        DispDistance.text = System.Math.Round(Speedfind.kkdist / 4f, 2).ToString();
        Invoke("ShowAd", GirlGameConfigs.LCDelayPre);
    }
    public void OnCloseIns()
    {
        // Cancels the pending countdown so it cannot call ShowFail a second time.
        CancelInvoke("RunTimer");
        ShowFail();
    }

    void ShowAd()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.lf,false);
        }
    }

    #region Google SamplePurpose

    public void ResumeOnVideoInsClick()
    {
        iTween.PunchScale(watchvid, iTween.Hash("x", 1.5f, "y", 0.5f, "islocal", true, "time", 1.5f));
        UIManager.clickvidbtn = "Video_ResumeLevel";
        // The callback reports whether the video finished; only a finished video reloads the
        // level.
        GirlGameConfigs.mee.showAnyRewardedVideoHere((isVideoComplete) =>
            {
                if (isVideoComplete)
                {
                    resumeGameDone();
                }
            });
    }

    public void FreeResumes()
    {

        Debug.Log("Free Resumes Btn");

        GirlGameConfigs.mee.BUY(4, false);
    }

	/// <summary>
	/// Clears the guard and reloads the current level's scene; CheckPointController.Reset is not
	/// called here.
	/// </summary>
	public void resumeGameDone(){

		failplayonce = false;
		Application.LoadLevel ("Level " + GameManager.selectedlevel);
	}
    public void ResumeOnVidFailClick()
    {
        failplayonce = false;
        print("Request for Resume..");
    }
    #endregion
    public void OnHomeClick()
    {
        failplayonce = false;
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Despite the name, this opens the Menu scene on the level list instead of reloading the
    /// level.
    /// </summary>
    public void OnReplayClick()
    {
        failplayonce = false;
        UIManager.Externalload = UIManager.DefaultPage.showLevels;
        Application.LoadLevel("Menu");
    }
    public void WatchVideo_200coinsClick()
    {
    }
}
