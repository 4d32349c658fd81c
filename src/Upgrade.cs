/*
 * Drives a five-bike upgrade screen: one bike and its lock panel are shown at a time, and
 * prev/next buttons step through them. Lock state lives in PlayerPrefs as a five-character string
 * with one flag per bike, where '1' means unlocked. Each unlock path ends in UnlockBikeNo followed
 * by ConditionalBike, so the stored flags and the visible panel stay in step: coin purchase,
 * rewarded video, share, or unlock-all. OnEnable replays the entry tweens each time the page is
 * shown, and UsingBike hands the chosen bike to GameManager and loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour {
    /// <summary>
    /// Lock panels indexed 0..4 for bikes 1..5. In each panel, child 0 is shown when the bike is
    /// locked and child 1 when it is unlocked.
    /// </summary>
    public GameObject [] lockrs;
    /// <summary>
    /// Bike visuals, indexed in parallel with lockrs. ConditionalBike loops over five entries, so
    /// both arrays need at least five elements.
    /// </summary>
    public GameObject [] bikes;

    public Button nxt , prev;
    public Text _displaycoins;

    [UnityEngine.HeaderAttribute("Anim Prop")]

    public GameObject title;
   
    public GameObject back;
   
    public GameObject coins;
   

    public GameObject unlockallbicyclesbtn;
   
    public GameObject moregamesbtn;
   
    public GameObject giftbtn;


    public GameObject videobtn;
   
    /// <summary>
    /// Optional bike objects that are tweened in by ConditionalBike only while they are active in
    /// the hierarchy.
    /// </summary>
    public GameObject cycle1,cycle2,cycle3,cycle4,cycle5;
  
    /// <summary>
    /// Objects that slide up from y = -1200 in ConditionalBike, again only when active in the
    /// hierarchy.
    /// </summary>
    public GameObject  cst1,cst2,cst3,cst4,cst5;
    public InitTweens _initween;

    /// <summary>
    /// Bike number shown in the carousel, kept within 1..5 by the prev/next handlers.
    /// </summary>
    int selectedbike = 1;
    /// <summary>
    /// Static handle set in Start, so other scripts can reach the screen once it has started.
    /// </summary>
    public static Upgrade mee;

    /// <summary>
    /// PlayerPrefs key for the lock string. When the key is absent, reads fall back to "10000",
    /// which leaves only bike 1 unlocked.
    /// </summary>
    string UNLOCKBIKEKEY = "BMXBIKEUNLOCKERSKEY";
	/// <summary>
	/// Shows the current bike, then disables prev at bike 1 and next at bike 5, so the carousel
	/// cannot step past either end.
	/// </summary>
	void Start () {

        mee = this;

        ConditionalBike(selectedbike);
        if (selectedbike == 1)
        {
            prev.interactable = false;
            nxt.interactable = true;
        }
        else if (selectedbike == 5)
        {
            prev.interactable = true;
            nxt.interactable = false;
        }
        else
        {
            prev.interactable = true;
            nxt.interactable = true;
        }
	}

    /// <summary>
    /// SetTweenPosi runs first, so each MoveFrom below starts from the resting layout rather than
    /// from wherever a previous tween left an object. The staggered delays bring in the title, back
    /// button, coin counter and buttons one after another.
    /// </summary>
    void OnEnable()
    {
        _initween.SetTweenPosi();
        _displaycoins.text = GameManager.SavedCoins.ToString();
     
        iTween.MoveFrom(title, iTween.Hash("x", -800, "time", 0.4, "delay", 0.1f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
      
        iTween.MoveFrom(back, iTween.Hash("x", -800,"time", 0.4f, "delay", 0.3f,"easeType", iTween.EaseType.easeOutSine, "islocal", true));
     
        iTween.MoveFrom(coins, iTween.Hash("x", 1500, "time",0.4f, "delay", 0.4f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
       

        //FIRST ROW 
        iTween.MoveFrom(moregamesbtn, iTween.Hash("y", -420, "time", 0.4f, "delay", 0.6f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));


        // This reads the same key as UNLOCKBIKEKEY. "11111" means every bike is unlocked, so the
        // unlock-all button is hidden instead of animated in, and UnlockAllBikes_int refreshes the
        // panel.
        if (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY") == "11111")
        {
            UnlockAllBikes_int();
            unlockallbicyclesbtn.SetActive(false);
        }
        else {
            iTween.MoveFrom(unlockallbicyclesbtn, iTween.Hash("y", -420, "time", 0.4f, "delay", 0.7f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
        }

        iTween.MoveFrom(giftbtn, iTween.Hash("x", 800, "time", 0.5f, "delay", 1.1f,  "islocal", true));
        iTween.MoveFrom(videobtn, iTween.Hash("x", 800, "time", 0.5f, "delay", 0.9f,  "islocal", true));

        // Rotation ads are requested only when the GirlGameConfigs instance exists.
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel, AdsPageType.upgradeOrLevelSelection, false);
            
        }
    }
    /// <summary>
    /// Refreshes the coin label from GameManager.SavedCoins. It is called after every unlock, so a
    /// purchase shows its deduction at once.
    /// </summary>
    public void UpdateCoins()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
    }
    /// <summary>
    /// Passes the unlock-all request to GirlGameConfigs when an instance exists; otherwise it does
    /// nothing.
    /// </summary>
    public void UnlockAllBikes()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.BUY(1, false);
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
       
            Debug.LogError("kkk___video code herer");
            
        

    }

    public void moregamesclick()
    {
        if (NewUI.Instance)
        {
            NewUI.Instance.MoreGames();
        }
    }

    /// <summary>
    /// Shows the panel for bike no (1..5) and hides the other four. Its locked or unlocked child is
    /// picked from IsBikeLocked, and the optional cycle/cst objects are then re-tweened. Any other
    /// value of no hides nothing and only replays the tweens.
    /// </summary>
    void ConditionalBike(int no)
    {
        
        _initween.SetTweenPosi();
        if (no == 1)
        {
            for (int a = 0; a < 5; a++)
            {

                lockrs[a].SetActive(false);
                bikes[a].SetActive(false);
            }
            

            lockrs[0].SetActive(true);
            bikes[0].SetActive(true);

            // Each branch first turns off all five lockers and bikes, then shows only the entry for
            // no.
            if (IsBikeLocked(1))
            {
                lockrs[0].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[0].transform.GetChild(1).gameObject.SetActive(false);
            }
            else {
                lockrs[0].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[0].transform.GetChild(1).gameObject.SetActive(true);
            }

            

             
        }
        else if (no == 2)
        {
            for (int a = 0; a < 5; a++)
            {

                lockrs[a].SetActive(false);
                bikes[a].SetActive(false);
            }

            lockrs[1].SetActive(true);
            bikes[1].SetActive(true);

            if (IsBikeLocked(2))
            {
                lockrs[1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[1].transform.GetChild(1).gameObject.SetActive(true);
            }

        }
        else if (no == 3)
        {
            for (int a = 0; a < 5; a++)
            {

                lockrs[a].SetActive(false);
                bikes[a].SetActive(false);
            }

            lockrs[2].SetActive(true);
            bikes[2].SetActive(true);

            if (IsBikeLocked(3))
            {
                lockrs[2].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[2].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[2].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[2].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 4)
        {
            for (int a = 0; a < 5; a++)
            {

                lockrs[a].SetActive(false);
                bikes[a].SetActive(false);
            }

            lockrs[3].SetActive(true);
            bikes[3].SetActive(true);

            if (IsBikeLocked(4))
            {
                lockrs[3].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[3].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[3].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[3].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 5)
        {
            for (int a = 0; a < 5; a++)
            {

                lockrs[a].SetActive(false);
                bikes[a].SetActive(false);
            }

            lockrs[4].SetActive(true);
            bikes[4].SetActive(true);

            if (IsBikeLocked(5))
            {
                lockrs[4].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[4].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[4].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[4].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
     







        //AnimationPurpose

        if (cycle1.activeInHierarchy)
        {
            // MoveFrom with x = 0 and y = 0 starts the object at its local origin and slides it
            // back to its current position over 0.2 s.
            iTween.MoveFrom(cycle1, iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cycle2.activeInHierarchy)
        {
            iTween.MoveFrom(cycle2, iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cycle3.activeInHierarchy)
        {
            iTween.MoveFrom(cycle3, iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cycle4.activeInHierarchy)
        {
            iTween.MoveFrom(cycle4, iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cycle5.activeInHierarchy)
        {
            iTween.MoveFrom(cycle5, iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        Debug.Log("anim____kkkk" + cst1.activeInHierarchy);

        if (cst1.activeInHierarchy)
        {
            iTween.MoveFrom(cst1, iTween.Hash("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cst2.activeInHierarchy)
        {
            iTween.MoveFrom(cst2, iTween.Hash("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cst3.activeInHierarchy)
        {
            iTween.MoveFrom(cst3, iTween.Hash("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cst4.activeInHierarchy)
        {
            iTween.MoveFrom(cst4, iTween.Hash("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (cst5.activeInHierarchy)
        {
            iTween.MoveFrom(cst5, iTween.Hash("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        


    }


    /// <summary>
    /// Plays the click clip, hides this page and returns to level selection.
    /// </summary>
    public void OnBackClick()
    {
        if (RPlayer.Instance) RPlayer.Instance.PlayClip1();
        gameObject.SetActive(false);
        UIManager.Instance.ShowLevelSelection();
    }
    /// <summary>
    /// Records this page as PrevPage after opening the shop, so the shop can return here.
    /// </summary>
    public void OnCoinsClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = gameObject;

        if (RPlayer.Instance) RPlayer.Instance.PlayClip1();
    }
    public void OnVideo_200_Coins()
    {
        if (RPlayer.Instance) RPlayer.Instance.PlayClip1();
    }
    /// <summary>
    /// Moving back always leaves room to go forward again, so next is re-enabled on every step.
    /// </summary>
    public void OnPrevBikeClick()
    {
        // Clamped at 1, where the prev button is also disabled.
        selectedbike = selectedbike <= 1 ? 1 : selectedbike - 1;
        ConditionalBike(selectedbike);
        print("selected bikd prev:" + selectedbike);

        if (selectedbike == 1)
        {
            prev.interactable = false;
            nxt.interactable = true;
        }
        else {
            nxt.interactable = true;
        }



        if(RPlayer.Instance)RPlayer.Instance.PlayClip2();
    }
    public void OnNextBikeClick()
    {
        // Clamped at 5. Reaching 5 disables next, and every step forward re-enables prev.
        selectedbike = selectedbike >= 5 ? 5 : selectedbike + 1;
        ConditionalBike(selectedbike);
        print("selected bikd nxt:" + selectedbike);

        if (selectedbike >= 5)
        {
            nxt.interactable = false;
            prev.interactable = true;
            
        }
        else {
            prev.interactable = true;
        }


        if (RPlayer.Instance)RPlayer.Instance.PlayClip2();
    }

    /// <summary>
    /// Unlocks bike 2 three seconds after the share call, through Invoke. The unlock does not wait
    /// for any share result.
    /// </summary>
    public void ShareSecondBike()
    {
        print("share second Bike");
		if (GirlGameConfigs.mee)
			GirlGameConfigs.mee.shareFB (string.Empty);
        Invoke("sharedSecondBike", 3f);
    }

    public void ShareFourthBike()
    {
        print("share fourth Bike");
		if (GirlGameConfigs.mee)
			GirlGameConfigs.mee.shareFB (string.Empty);
        Invoke("sharedFourthBike", 3f);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks ShareSecondBike silently.
    /// </summary>
    void sharedSecondBike()
    {
        UnlockBikeNo(2);
        ConditionalBike(2);
    }

    /// <summary>
    /// Invoke target of ShareFourthBike; it unlocks bike 4 and shows its panel.
    /// </summary>
    void sharedFourthBike()
    {
        UnlockBikeNo(4);
        ConditionalBike(4);
    }

    /// <summary>
    /// Prices are 500, 1500, 2000 and 3000 coins for bikes 2 to 5, and bike 1 has no price. At most
    /// one branch matches a given bikeno. With too few coins nothing changes, but the log and click
    /// clip still run. Example: 1800 coins buying bike 3 leaves 300.
    /// </summary>
    public void OnBuyClick(int bikeno)
    {
        if(bikeno == 2 &&  GameManager.SavedCoins >= 500)
        {
            GameManager.SavedCoins = GameManager.SavedCoins - 500;
            UnlockBikeNo(bikeno);
            ConditionalBike(bikeno);
        }
        if (bikeno == 3 && GameManager.SavedCoins >= 1500)
        {
            GameManager.SavedCoins = GameManager.SavedCoins - 1500;
            UnlockBikeNo(bikeno);
            ConditionalBike(bikeno);
        }
        if (bikeno == 4 && GameManager.SavedCoins >= 2000)
        {
            GameManager.SavedCoins = GameManager.SavedCoins - 2000;
            UnlockBikeNo(bikeno);
            ConditionalBike(bikeno);
        }
        if (bikeno == 5 && GameManager.SavedCoins >= 3000)
        {
            GameManager.SavedCoins = GameManager.SavedCoins - 3000;
            UnlockBikeNo(bikeno);
            ConditionalBike(bikeno);
        }

        print("req unlock bikeno:"+bikeno);

        if (RPlayer.Instance)RPlayer.Instance.PlayClip1();
    }
    /// <summary>
    /// Bike index (0-based) remembered between starting a video or share and the refresh done by
    /// checkVideoUnlockButtons.
    /// </summary>
    int cuurentWatchIndex;
    /// <summary>
    /// The unlock happens only inside the callback, and only when isVideoComplete is true. An
    /// aborted video leaves the lock string unchanged.
    /// </summary>
    public void WatchVideoUnlock(int bno )
    {
        if (RPlayer.Instance)RPlayer.Instance.PlayClip1();
        cuurentWatchIndex = bno - 1;
        GirlGameConfigs.mee.showAnyRewardedVideoHere((isVideoComplete) =>
            {
                if (isVideoComplete)
                {
                    UnlockBikeNo(bno);
                    checkVideoUnlockButtons();
                }
            });
    }
    /// <summary>
    /// Only records the bike index and plays the click clip; no unlock is done here.
    /// </summary>
    public void sharetoUnlock(int bno)
    {
        if (RPlayer.Instance)RPlayer.Instance.PlayClip1();
        cuurentWatchIndex = bno - 1;
    }

    /// <summary>
    /// Re-shows the bike stored in cuurentWatchIndex, converted back to a 1-based number.
    /// </summary>
    public void checkVideoUnlockButtons()
    {
        ConditionalBike(cuurentWatchIndex + 1);

    }
    /// <summary>
    /// Reads flag no-1 of the stored string, where '1' means unlocked. For "10000", bike 1 is
    /// unlocked and bike 3 is locked. no must be between 1 and the string length, or indexing
    /// throws.
    /// </summary>
    public bool IsBikeLocked(int no)
    {
        bool locked = false;
        string result = PlayerPrefs.GetString(UNLOCKBIKEKEY,"10000");
        if (result[no-1] == '1')
            locked = false;
        else
            locked = true;

        print("Bikelock:" + no + "is:" + locked+"str:"+result);

        return locked;

    }
    /// <summary>
    /// Rebuilds the string one character at a time, forcing position no-1 to '1' and copying the
    /// rest. Example: "10000" with no = 3 gives "10100". If no is outside the string, the result
    /// equals the input.
    /// </summary>
    void UnlockBikeNo(int no)
    {
        string result = PlayerPrefs.GetString(UNLOCKBIKEKEY, "10000");
        string updated = string.Empty;

        for (int a = 0; a < result.Length; a++)
        {
            if(no-1 == a)
            {
                updated += "1";
            }
            else
            {
                updated += result[a];
            }
        }
        PlayerPrefs.SetString(UNLOCKBIKEKEY,updated);

        print("lockeed string.. got:" + updated);
        UpdateCoins();
    }
    /// <summary>
    /// Sets all five flags, giving "11111", then refreshes the currently shown bike.
    /// </summary>
    public void UnlockAllBikes_int()
    {
        for (int a = 1; a <= 5; a++)
        {
            UnlockBikeNo(a);
        }
        ConditionalBike(selectedbike);
    }

    /// <summary>
    /// On level 1, the Help scene loads first until the "bmxracerhelpkey" pref exists. Otherwise
    /// the loading screen shows and LoadLevel runs after one second. Other levels load immediately.
    /// </summary>
    public void UsingBike(int no)
    {
        GameManager.selectedbike = no;



        if (GameManager.selectedlevel == 1)
        {
            if (!PlayerPrefs.HasKey("bmxracerhelpkey"))
            {

                UIManager.Instance.ShowLoading();
                Application.LoadLevel("Help");
            }
            else {
                UIManager.Instance.ShowLoading();
                Invoke("LoadLevel", 1);
            }



        }
        else
        {
            UIManager.Instance.ShowLoading();
            LoadLevel();
        }
    }
    /// <summary>
    /// Builds the scene name from the level number, so selectedlevel 3 loads "Level 3".
    /// </summary>
    void LoadLevel()
    {
        Application.LoadLevel("Level " + GameManager.selectedlevel);
    }

   
}
