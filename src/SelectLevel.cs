/*
 * Runs the level-selection page. It collects level icons from the children of LRoot, locks or
 * unlocks each one from a string of '0' and '1' characters saved in PlayerPrefs under LOCKKEY, and
 * slides LRoot to show the furthest unlocked group. A second saved string, VideosUnlocks, holds
 * one character per level. The character's index in vidnos counts the rewarded videos still
 * needed, and when that count reaches 0, InitVids writes '1' for that level. OnEnable plays the
 * entry tweens and then runs InitVids before InitLocks, so video unlocks are saved before the
 * icons are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {
	public GameObject LRoot;
	public GameObject[] LIcon;
	public GameObject[] vids;
	int totallevels;
	public Text _displaycoins;

	[Header("Anim Props")]
	public GameObject title;
	public GameObject backbtn;
	public GameObject coins;
	public GameObject unlockallLevelsbtn;
	public GameObject moregamesbtn;
	public GameObject giftbtn;
	public GameObject videobtn;

	public InitTweens _initween;

	int unlokedlevelcount=0;

	public static SelectLevel obj;

	string LOCKKEY="BMXRACERLEVELLOCKS";

	/// <summary>
	/// A character's position in this array is its number. getindxonchar maps a character to that
	/// position, and DecVidIndx maps a lowered number back to a character.
	/// </summary>
	char[] vidnos = new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y' };

	/// <summary>
	/// Level number waiting for a rewarded video to finish. -1 means none is pending.
	/// </summary>
	int vidclicklevel=-1;

	void Start ()
	{

		// LIcon is rebuilt to match the child count, which replaces any array set in the
		// inspector.
		totallevels = LRoot.transform.childCount;
		LIcon = new GameObject[totallevels];
		InitLevels ();
		InitLocks ();
		obj = this;

	}
	public void UnlockAllLevels()
	{
		// Writes '1' for levels 1 to 15 one at a time, with a PlayerPrefs read and write for each.
		// Positions past the saved string's length are left unchanged.
		for(int i=1;i<=15;i++)
		SetUnlockLevel(i);

		InitLocks();
	}
	
	void InitVids()
	{
		string st = PlayerPrefs.GetString ("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");
		
		for (int i=0; i<vids.Length; i++) {
			
			// Index 0 is skipped, so the first level is never unlocked by video here. For i = 1
			// the default string gives 'c', index 2, so the label shows 2.
			if(i>0){
				int id=getindxonchar(st[i]);
			vids [i].transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = id.ToString();

			// A count of 0 unlocks level i + 1, because level numbers start at 1 while string
			// positions start at 0.
			if(id<=0){//unlock the level
					SetUnlockLevel(i+1);}
			}
			
		}
	}

	public void DecVidIndx(int lno)
	{
		
		string st = PlayerPrefs.GetString ("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");
		// Level lno is stored at position lno - 1.
		char ch = st[lno-1];
		int id=getindxonchar(ch);
		
		// The count stops at 0. For example 'c' (2) becomes 'b' (1), while 'a' stays 'a'.
		if(id>0)
			id--;
		
		string newst=string.Empty;
		print ("Getting Saved string:" + st);

		// Rebuilds the string character by character, replacing only position lno - 1.
		for (int i=0; i<st.Length; i++) {
			
			if(i==lno-1)
			{
				newst+=vidnos[id];
			}else
			{
				newst+=st[i];
			}
			
		}
		
		PlayerPrefs.SetString ("VideosUnlocks", newst);
		
		// Refreshing here means a count that just reached 0 unlocks its level and updates the
		// icons straight away.
		InitVids ();
		InitLocks ();
		
	}
	/// <summary>
	/// Returns -1 when the character is not in vidnos.
	/// </summary>
	int getindxonchar(char st)
	{
		int ind=-1;
		for (int i=0; i<vidnos.Length; i++) {
			
			if(st==vidnos[i])
			{
				ind=i;
				break;
			}
			
		}
		
		return ind;
	}
	
	public void UpdateCoins()
	{
		_displaycoins.text = GameManager.SavedCoins.ToString ();
	}

	void ShowLevels()
	{
		// Staggers the first 15 icons 0.2 s apart, each rising from 800 units below its place.
		for(int i=0;i<15;i++){
			float delay=i*0.2f;
			iTween.MoveFrom(LIcon[i].gameObject,iTween.Hash("y",-800,"time",1,"delay",delay,"islocal",true));
			print(LIcon[i].gameObject.name);
		}
	}



	void OnEnable ()
	{
		_displaycoins.text = GameManager.SavedCoins.ToString ();
		_initween.SetTweenPosi ();
		iTween.MoveFrom(title,iTween.Hash("y",800,"time",0.4f,"delay",0f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom(backbtn,iTween.Hash("x",-800,"time",0.4f,"delay",0.3f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom(coins,iTween.Hash("x",1500,"time",0.4f,"delay",0.3f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("y",-420,"time",0.4f,"delay",0.6f,"easeType",iTween.EaseType.easeOutBack,"islocal",true));
		iTween.MoveFrom(giftbtn,iTween.Hash("x",800,"time",0.5f,"delay",1.1f,"islocal",true));
		iTween.MoveFrom(videobtn,iTween.Hash("x",800,"time",0.5f,"delay",0.9f,"islocal",true));
		
		// An exact match of fifteen '1' characters means every level is unlocked, so the buy
		// button is hidden.
		if (PlayerPrefs.GetString (LOCKKEY) == "111111111111111") {
			unlockallLevelsbtn.SetActive (false);
			UnlockAllLevels();
		}else{
			// The button's tween runs only if the button is still visible.
			if(unlockallLevelsbtn.activeInHierarchy)
			iTween.MoveFrom(unlockallLevelsbtn,iTween.Hash("y",-420,"time",0.4f,"delay",0.6f,"easeType",iTween.EaseType.easeOutBack,"islocal",true));
		}
		
		
		if(GirlGameConfigs.mee)
			GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel,AdsPageType.upgradeOrLevelSelection,false);

		InitVids ();
		InitLocks ();

			}
	
	public void OnIconClick (int levelno)
	{
		CheckPointController.Reset ();
		
		GameManager.selectedlevel = levelno;
		UIManager.Instance.ShowUpgrade ();
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
		}
	}
public void OnVidClick(int no)
{
        vidclicklevel = no;
		// The callback acts only on a finished video. Any other result leaves vidclicklevel set
		// until the next click replaces it.
		GirlGameConfigs.mee.showAnyRewardedVideoHere ((isVideoComplete) => {
			if (isVideoComplete)
				WatchUnlockVidSuccess ();
		});
	}

	public void WatchUnlockVidSuccess()
	{
		// Returns early when no level is pending, so a repeated success call does nothing.
		if(vidclicklevel==-1)
			return;

		DecVidIndx (vidclicklevel);
		vidclicklevel = -1;
	}
	void InitLevels ()
	{
		for (int i=0; i<LRoot.transform.childCount; i++) {
			LIcon [i] = LRoot.transform.GetChild (i).gameObject;
		}
	}

	void InitLocks ()
	{
		unlokedlevelcount=0;

		// The key needs at least as many characters as there are icons, because each icon reads
		// its own position.
		string _key = PlayerPrefs.GetString (LOCKKEY);
		
		for (int i=0; i<LIcon.Length; i++) {
			if (_key [i] == '1') {
				unlokedlevelcount++;
				LIcon [i].transform.GetChild (0).gameObject.SetActive (false);
				LIcon [i].GetComponent<Button> ().interactable = true;
			} else {
				LIcon [i].transform.GetChild (0).gameObject.SetActive (true);
				LIcon [i].GetComponent<Button> ().interactable = false;
			}
		}
		// Shifts LRoot left by unlocked count: 5 to 8 gives -990, 9 to 12 gives -1980, 13 or more
		// gives -2740, and fewer than 5 gives 0. For example, 7 unlocked levels gives -990.
		if (unlokedlevelcount > 4 && unlokedlevelcount < 9) {
			Vector3 posi = new Vector3 (-990, LRoot.transform.localPosition.y, LRoot.transform.localPosition.z);
			LRoot.transform.localPosition = posi;
		} else if (unlokedlevelcount > 8 && unlokedlevelcount < 13) {
			Vector3 posi = new Vector3 (-1980, LRoot.transform.localPosition.y, LRoot.transform.localPosition.z);
			LRoot.transform.localPosition = posi;
		} else if (unlokedlevelcount > 12) {
			Vector3 posi = new Vector3 (-2740, LRoot.transform.localPosition.y, LRoot.transform.localPosition.z);
			LRoot.transform.localPosition = posi;
		} else {
			Vector3 posi = new Vector3 (0, LRoot.transform.localPosition.y, LRoot.transform.localPosition.z);
			LRoot.transform.localPosition = posi;
		}
		unlokedlevelcount = 0;
	}

	void UnlockAll ()
	{
		for (int i=0; i<15; i++) {
			LIcon [i].transform.GetChild (0).gameObject.SetActive (false);
			LIcon [i].GetComponent<Button> ().interactable = true;
		}
	}

	/// <summary>
	/// Writes '0' at position lno - 1 by copying the string. An lno outside 1 to the string's
	/// length writes the string back unchanged.
	/// </summary>
	public void SetLevelLock (int lno)
	{
		string _key = PlayerPrefs.GetString (LOCKKEY);
		
		string st = string.Empty;
		
		for (int i=0; i<_key.Length; i++) {
			
			if (lno == i+1) {
				st += "0";
				
			}		else {
				st += _key [i];
			}				
		}
		
		_key = st;
		PlayerPrefs.SetString (LOCKKEY, _key);
	}

	/// <summary>
	/// Works like SetLevelLock but writes '1'.
	/// </summary>
	public void SetUnlockLevel (int lno)
	{

		string _key = PlayerPrefs.GetString (LOCKKEY);

		string st = string.Empty;

		for (int i=0; i<_key.Length; i++) {

			if (lno == i+1) {
				st += "1";
				
			}		else {
				st += _key [i];
			}				
		}

		_key = st;
		PlayerPrefs.SetString (LOCKKEY, _key);


	}

	public void OnBackClick ()
	{
		gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
		}

	}

	public void OnVideo_200_Coins ()
	{
		
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();

		
		}
	}

	public void UnlockALlLevelsClick ()
	{
		if (GirlGameConfigs.mee)
		{
			// Product index 2 is the same one Shop.OnUnlockLevelsClick buys.
			GirlGameConfigs.mee.BUY(2,false);
		}
		
	}

	public void openGift ()
	{
		
		if (NewUI.Instance) {
			NewUI.Instance.GiftAction ();
		}
	}
	public void openvideo ()
	{
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
	}
	public void moregamesclick ()
	{
		if (NewUI.Instance) {
			NewUI.Instance.MoreGames ();
		}
	}

	public void OnCoinsClick ()
	{
		gameObject.SetActive (false);
		UIManager.Instance.ShowShop ();
		// Sets PrevPage so that Shop.OnBackClick can return to this page.
		UIManager.Instance.PrevPage=gameObject;
		if (RPlayer.Instance) {
			
			RPlayer.Instance.PlayClip1 ();
			
		}
	}
}
