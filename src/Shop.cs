/*
 * Runs the shop page. Each time the page is enabled, it tweens its parts in from off screen with
 * ignoretimescale, so the animation still runs while the game is paused. It also disables buy
 * buttons whose purchases are already recorded in PlayerPrefs and fills each price label from
 * PlayerPrefs, keyed by the matching sku. The four buy handlers play parallel clip 1 and then pass
 * product indexes 0 to 3 to GirlGameConfigs.mee.BUY. The back button reactivates
 * UIManager.PrevPage, which the page that opened the shop has to set first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

	[Header("Anim Prop")]
	public GameObject title;
	public GameObject backbtn;
	public GameObject coinsdisp;
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject doublecoinsbtn;

	public	GameObject icn1;
	public	GameObject icn2;
	public	GameObject icn3;
	public	GameObject icn4;

	public Text txt1;
	public Text txt2;
	public Text txt3;
	public Text txt4;

	public Text coinstext;

	bool bothunlockd;

	public InitTweens _initween;

	// Use this for initialization
	void Start ()
	{
		

	}
	
	void OnEnable ()
	{
		_initween.SetTweenPosi ();

		iTween.MoveFrom(title,iTween.Hash("y",800,"time",0.5f,"delay",0,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(backbtn,iTween.Hash("x",-800,"time",0.5f,"delay",0f,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(coinsdisp,iTween.Hash("x",800,"time",0.5f,"delay",0f,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(homebtn,iTween.Hash("x",800,"time",0.5f,"delay",0f,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("x",800,"time",0.5f,"delay",0f,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(doublecoinsbtn,iTween.Hash("y",-800,"time",0.5f,"delay",0f,"islocal",true,"ignoretimescale",true));

		// The four icons start from the same offset but take 0.4 to 0.7 s, so they arrive one
		// after another.
		iTween.MoveFrom(icn1,iTween.Hash("y",-800,"time",0.4f,"delay",0,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(icn2,iTween.Hash("y",-800,"time",0.5f,"delay",0,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(icn3,iTween.Hash("y",-800,"time",0.6f,"delay",0,"islocal",true,"ignoretimescale",true));
		iTween.MoveFrom(icn4,iTween.Hash("y",-800,"time",0.7f,"delay",0,"islocal",true,"ignoretimescale",true));

		// The child index hidden differs by icon: icons 1 and 2 hide child 1, and icons 3 and 4
		// hide child 2.
		if (PlayerPrefs.GetString (GirlGameConfigs.NoAdsDone) == "true") {
			
			icn1.GetComponent<Button>().interactable=false;
			icn1.transform.GetChild(1).gameObject.SetActive(false);
		}
		// Five '1' characters mean all bikes are unlocked. Fifteen under the level key mean all
		// levels are unlocked, which is the same string SelectLevel checks.
		if(PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY") == "11111")
		{

			icn2.GetComponent<Button>().interactable=false;
			icn2.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString ("BMXRACERLEVELLOCKS") == "111111111111111")
		{
			icn3.GetComponent<Button>().interactable=false;
			icn3.transform.GetChild(2).gameObject.SetActive(false);
		}

		// The combined pack is disabled only when both the bike unlock and the level unlock are
		// complete.
		if(PlayerPrefs.GetString ("BMXRACERLEVELLOCKS") == "111111111111111" &&PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY") == "11111")
		{
			
			icn4.transform.GetChild(2).gameObject.SetActive(false);
			icn4.GetComponent<Button>().interactable=false;
			
		}

		if(GirlGameConfigs.mee)
		{
			// A price string saved under the sku replaces the label, and with none saved the label
			// shows BUY. This needs at least four skus.
			txt1.text = PlayerPrefs.GetString(GirlGameConfigs.mee.skus [0],"BUY");
			txt2.text = PlayerPrefs.GetString(GirlGameConfigs.mee.skus [1],"BUY");
			txt3.text = PlayerPrefs.GetString(GirlGameConfigs.mee.skus [2],"BUY");
			txt4.text = PlayerPrefs.GetString(GirlGameConfigs.mee.skus [3],"BUY");
		}

		coinstext.text = GameManager.SavedCoins.ToString ();

		if(GirlGameConfigs.mee)
			GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel,AdsPageType.upgradeOrLevelSelection,false);

	}

	public void OnNoAdsClick ()
	{
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
			
		}
		GirlGameConfigs.mee.BUY (0);
	}

	public void OnUnlockBikesClick ()
	{
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
			
		}
		GirlGameConfigs.mee.BUY (1);
	}

	public void OnUnlockLevelsClick ()
	{
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
			
		}

		GirlGameConfigs.mee.BUY (2);
	}

	public void OnUnlockBikesnLevelsClick ()
	{
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
			
		}
		GirlGameConfigs.mee.BUY (3);
	}

	public void OnBackClick ()
	{
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
		}

		gameObject.SetActive (false);
		// PrevPage must be non-null here. SelectLevel.OnCoinsClick sets it before opening the
		// shop.
		UIManager.Instance.PrevPage.SetActive (true);

	}

	public void OnHomeClick ()
	{
		gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
	}

	public void OnMoregamesbtnClick()
	{
		if (NewUI.Instance) {
			NewUI.Instance.MoreGames ();
		}
	}

	public void OnDoubleCoinsClick()
	{
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoinsDouble);
	}
}
