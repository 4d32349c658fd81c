/*
 * Holds references to every UI page and switches between them. Each Show method calls HideAll
 * first, which deactivates every page, clears Externalload and stops the music, and then activates
 * one page and starts that page's track. Awake picks the starting page from the inspector value,
 * the scene name and the static Externalload, which a caller sets before loading a scene. During
 * play it also updates the speed and distance text every frame and turns health into the bar fill,
 * opening the fail page once when health runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
	public enum DefaultPage{showMenu,showSetting,showShop,showLevels,showUpgrade,showFail,showComplete,None}
	
	public static UIManager Instance;
	public GameObject Menu;
	public GameObject Setting;
	public GameObject Shop;
	public GameObject LevelSelection;
	public GameObject Upgrade;
	public GameObject Pause;
	public GameObject Fail;
	public GameObject Complete;
	public GameObject Loading;
	public GameObject ingameUI;
	public static string clickvidbtn=string.Empty;
	/// <summary>
	/// Because it is static, it keeps its value across scene loads. Awake uses it to override
	/// showingpage, and HideAll resets it to None.
	/// </summary>
	public static DefaultPage Externalload=DefaultPage.None;
	/// <summary>
	/// Limits the fail page to opening once per scene load.
	/// </summary>
	bool lvlfailonce=false;
	
	public Text DispSpeed;
	public Text DistanceDisp;
	public Image healthbar;
	
	[Header("Default Show Page")]
	public DefaultPage showingpage;
	
	private GameObject prev_page;
	
	public static bool isGamePause;

	void Awake ()
	{
		lvlfailonce = false;
		
		// In the Menu scene an unset page defaults to the menu. In other scenes, None hides
		// everything.
		if (showingpage == DefaultPage.None && (Application.loadedLevelName == "Menu")) {
			
			showingpage = DefaultPage.showMenu;
		}

		// Reset in every Awake before any page is shown, because ShowFailmanager returns early
		// while it is true.
		LCCheck.completed = false;
		if (Externalload != DefaultPage.None) {
			
			showingpage = Externalload;
			
		}


		if (showingpage == DefaultPage.showMenu) {
			ShowMenu ();	
		}

		if (showingpage == DefaultPage.showSetting) {
			ShowSettings ();	
		}	
		if (showingpage == DefaultPage.showShop) {
			ShowShop ();	
		}	

		if (showingpage == DefaultPage.showLevels) {
			ShowLevelSelection ();	
		}	
	
		if (showingpage == DefaultPage.showUpgrade) {
			ShowUpgrade ();	
		}	

		if (showingpage == DefaultPage.showFail) {
			ShowFailmanager ();	
		}	
	
			
		if (showingpage == DefaultPage.None && (Application.loadedLevelName != "Menu")) {
			HideAll ();	
		}
	
		if (showingpage == DefaultPage.showComplete) {
			ShowComplete ();	
		}	

		// Instance is assigned only after the start page is shown, so any Show method called from
		// Awake runs before UIManager.Instance points to this object.
		Instance = this;
		isGamePause = false;
		ShowPlayAreaUI ();


		if(GirlGameConfigs.mee)
			GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel,AdsPageType.ingame,false);

	}	
	
	
	
	
	
	public void Healtheffect ()
	{
		iTween.PunchScale (healthbar.gameObject, iTween.Hash ("x", 0.2, "y", 0.2, "time", 0.9, "eastype", iTween.EaseType.punch,"islocal",true));
	}
	public void HealthShow (float _health)
	{
		// Health is scaled against 200, so 100 fills half the bar. A fill of 0 or less triggers
		// the fail page.
		healthbar.fillAmount = _health / 200;
		if (healthbar.fillAmount <= 0) {
			Speedfind.obj.lowenergy = true;
			ShowFailmanager ();
			Debug.Log("call level fail");
		}
	}
	
	
	
	void Update ()
	{ 
		if (Application.loadedLevelName != "Menu") {
			
			if (DispSpeed) {
				
				DispSpeed.text = "Speed  :  " + (Speedfind.obj.speedf).ToString () + "  km/h";
				
			}
			if (DistanceDisp) {
				
				// kkdist is divided by 4 and rounded to two decimals. For example, 9 shows as
				// 2.25.
				DistanceDisp.text = "Distance :" + (System.Math.Round ((Speedfind.kkdist / 4), 2)).ToString () + " km";
				
			}
			
			
		}
		
	}
	
	void playbgmusic ()
	{
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayMusic2 ();
		}
	}
	public void ShowPlayAreaUI ()
	{
		if (Application.loadedLevelName.Contains ("Level")) {
			
			if (ingameUI) {
				
				ingameUI.SetActive (true);
				
			}
			// Starts the background track after a 1 second delay.
			Invoke ("playbgmusic", 1.0f);
		}
	}
	
	public void HideAll ()
	{
		Menu.SetActive (false);
		Setting.SetActive (false);
		Shop.SetActive (false);
		Upgrade.SetActive (false);
		LevelSelection.SetActive (false);
		Pause.SetActive (false);
		Fail.SetActive (false);
		Loading.SetActive (false);
		Complete.SetActive(false);
		if (ingameUI) {
			
			ingameUI.SetActive (false);
			
		}
		Externalload=DefaultPage.None;
		
		if (RPlayer.Instance) {
			
			RPlayer.Instance.StopMusic();
		}
		
	}
	
	public GameObject PrevPage{
		get { return prev_page; }
		set{ prev_page = value; }
	}
	public void ShowMenu ()
	{
		HideAll ();
		Menu.SetActive (true);
		
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayMusic ();
			
		}
	}
	public void ShowSettings ()
	{
		HideAll ();
		Setting.SetActive (true);
	}
	
	public void ShowShop ()
	{
		HideAll ();
		Shop.SetActive (true);
		
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayMusic ();
		}
	}
	
	public void ShowLevelSelection ()
	{
		HideAll ();
		
		
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayMusicLevelselection ();
		}
		LevelSelection.SetActive (true);
	}

	
	public void ShowUpgrade ()
	{
		HideAll ();
		Upgrade.SetActive (true);
		
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayMusic ();
		}
	}
	public void ShowFailmanager()
	{
		
		
		// Returns without hiding anything when the level is complete or the fail page has already
		// been shown.
		if(LCCheck.completed || lvlfailonce)
			return;
		
		HideAll ();
		if(!Complete.activeInHierarchy)
		{			
			print ("fail in looooop");
			
			if(!lvlfailonce){
				
				lvlfailonce = true;
				Fail.SetActive (true);
			}
		}
		
	}
	
	public void ShowComplete ()
	{
		HideAll ();
		Complete.SetActive (true);
	}
	public void ShowPause ()
	{
		HideAll ();
		Pause.SetActive (true);
		
	}
	
	public void ShowLoading ()
	{
		HideAll ();
		Loading.SetActive (true);	
		
		if (RPlayer.Instance) {
			RPlayer.Instance.StopMusic ();
		}
	}
	
	public void OnPauseBtnClick ()
	{
		
		// Pausing is ignored while the fail page is showing.
		if(Fail.activeInHierarchy)
			return;

		// A time scale of 0 freezes gameplay, and Setting.OnHomeClick sets it back to 1.
		Time.timeScale = 0;
		isGamePause = true;
		HideAll ();
		ShowPause ();
	}
}
