/*
 * Turns game sound on or off by setting AudioListener.volume to 1 or 0 and saving the string
 * "false" or "true" under MuteSounds. Each click then shows the other button, the one that would
 * reverse the choice. The back, home and share handlers route to other pages, the Menu scene, or
 * GirlGameConfigs.
 */
using UnityEngine;

public class Setting : MonoBehaviour {
	public GameObject OnBtn;
	public GameObject OffBtn;


	void Start ()
	{
		// Only the exact string "false" counts as sound on, so an unset key shows OnBtn. Start
		// sets only the buttons and leaves AudioListener.volume as it is.
		if(PlayerPrefs.GetString("MuteSounds") == "false")  
		{
			OffBtn.SetActive (true);
			OnBtn.SetActive (false);
		}
		else
		{
			OffBtn.SetActive (false);
			OnBtn.SetActive (true);
		}
	}
	public void On_Click ()
	{
		OffBtn.SetActive (true);
		OnBtn.SetActive (false);
		AudioListener.volume = 1;
		PlayerPrefs.SetString ("MuteSounds", "false");

	}

	public void Off_Click ()
	{
		OffBtn.SetActive (false);
		OnBtn.SetActive (true);
		AudioListener.volume = 0;
		PlayerPrefs.SetString ("MuteSounds", "true");
	}

	public void OnBackClick ()
	{
		gameObject.SetActive (false);
		// Returns to the page that opened Settings: the pause panel, else the menu with its music.
		if (UIManager.Instance.PrevPage == UIManager.Instance.Pause)
			UIManager.Instance.ShowPause ();
		else
			UIManager.Instance.ShowMenu ();

	}

	public void OnSignoutClick ()
	{
		GooglePlayManager.signOut ();
        Debug.LogError("pls add signout code here");
	}

	public void PromoClick ()
	{
		
		GirlGameConfigs.mee.usePromoCode ("Enter Promo Code.");
	}




	public void OnHomeClick ()
	{
		// Time scale is reset before loading so a game paused at 0 does not stay frozen. Setting
		// Externalload makes the Menu scene's UIManager open the menu page.
		Time.timeScale = 1;
		UIManager.isGamePause = false;
		UIManager.Externalload = UIManager.DefaultPage.showMenu;
		Application.LoadLevel ("Menu");
	
	}

	public void OnMoregamesbtnClick()
	{
		if (NewUI.Instance) {
			NewUI.Instance.MoreGames ();
		}
	}

	public void OnSharebtnClick ()
	{
		GirlGameConfigs.mee.shareFB (string.Empty);
	}
}
