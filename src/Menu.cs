/*
 * Sets first-run PlayerPrefs defaults and drives the main menu. Start writes the level lock
 * string, mute flag, free-resume flag and coin total only when their keys are absent, so existing
 * progress is kept. OnEnable shows the menu ad, applies the stored mute setting and shows the coin
 * total. The button handlers open other UIManager pages, Google Play screens or ad-provider
 * actions.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour 
{



    public GameObject title,playbtn,rateit,fbshare,gplusshare,achivements,leaderboard,Settingsbtn,giftbtn,coins;
    public Text coinstext;

    public InitTweens _initween;
    public Image popupimage;
         void Start () 
   {
        string key = "BMXRACERLEVELLOCKS";
        // Only on the first run, when no lock string exists yet.
        if (!PlayerPrefs.HasKey(key))
        {
            string locks = PlayerPrefs.GetString(key,"1000000000000000000000000");

            if (locks.Length <= 20)
            {
                string updated = string.Empty;
                for (int i = 0; i < locks.Length; i++)
                {
                    updated += locks[i];
                }
                updated += "00000";
                PlayerPrefs.SetString(key, updated);
                PlayerPrefs.SetString("bmxracerbikelevel__25", "IncSuc");


            }

            string vidunlocks = PlayerPrefs.GetString("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");

            if (vidunlocks.Length <= 20)
            {
                vidunlocks += "vvvvv";

                PlayerPrefs.SetString("VideosUnlocks", vidunlocks);
            }

            print("kkkk-____setting levels lock");
            // Fifteen characters, one per level, with only level 1 unlocked; Complete sets
            // positions to '1', and Complete and Fail test for all fifteen.
            PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "100000000000000");
        }

        // Mute is stored as the string "false" or "true"; OnEnable mutes for any value other than
        // "false".
        if (!PlayerPrefs.HasKey("MuteSounds"))
        {
            PlayerPrefs.SetString("MuteSounds", "false");
            AudioListener.volume = 1;

        }

        if (!PlayerPrefs.HasKey("freeResumesPurchased"))
        {
            PlayerPrefs.SetString("freeResumesPurchased", "false");           
        }

        // Creates the key read by GameManager.SavedCoins so the total starts at 0.
        if (!PlayerPrefs.HasKey("BMX_RACERCOINS"))
        {
            PlayerPrefs.SetInt("BMX_RACERCOINS",0);                       
        }
    }



	void OnEnable()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.menu,false);
        }
       
        if (PlayerPrefs.GetString("MuteSounds") == "false")
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        coinstext.text = GameManager.SavedCoins.ToString();

        popupimage.sprite = GirlGameConfigs.popupAdImg;

        if(Updatecoins.obj){
			Updatecoins.obj.updateandDispalyCoins();
		}
    }

    void ShowGplus()
    {
    }


    void playclickanim()
    {
        
    }
    public void OnPlayClick()
    {
        // The 0.5 s delay before playclick lets the punch animation play before the menu is
        // hidden.
        iTween.PunchScale(playbtn, iTween.Hash("x",0.5f,"y",0.5f));

        Invoke("playclick", 0.5f);
    }
    void playclick()
    {
        UIManager.Instance.ShowLevelSelection();
        gameObject.SetActive(false);

        RPlayer.Instance.PlayClip1();
    }

    public void OnSettingClick()
    {       
        // PrevPage records this panel before it is hidden so settings can return to it.
        UIManager.Instance.PrevPage = gameObject;
     
        UIManager.Instance.ShowSettings();

        gameObject.SetActive(false);
    }
    public void OnShopClick()
    {

        UIManager.Instance.ShowShop();
        gameObject.SetActive(false);
        UIManager.Instance.PrevPage = gameObject;

        RPlayer.Instance.PlayClip1();


    }
    public void On_Click()
    {
    }

    public void Off_Click()
    {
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
    public void Achivementsclick()
    {
        GooglePlayManager.showAchievements();
     
    }
    public void LeaderBoardclick()
    {
        GooglePlayManager.showLeaderBoard();
       

    }
    public void Rateusclick()
    {
        GirlGameConfigs.mee.rateNow();
    }
    public void fbshareclick()
    {
        Debug.LogError("kkk___fbsharecode herer");
    }

    public void gplusshareclick()
    {
        Debug.LogError("kkk___gpluscode herer");
    }

    void moreclick()
    {
        RPlayer.Instance.PlayClip1();

        if (NewUI.Instance)
        {
            NewUI.Instance.MoreGames();
        }

    }
}
