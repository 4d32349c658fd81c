/*
 * Handles pause-panel buttons. Every exit path sets Time.timeScale back to 1 and clears
 * UIManager.isGamePause, because the time scale is global and carries into any scene loaded next.
 * Continue also restarts the music. Settings and earn hide the panel and record it as PrevPage.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    public void OnContinueClick()
    {
        Time.timeScale = 1;
        UIManager.isGamePause = false;
        UIManager.Instance.HideAll();
        UIManager.Instance.ShowPlayAreaUI();
        if (RPlayer.Instance)
        {
            RPlayer.Instance.StopMusic();
            RPlayer.Instance.PlayMusic();
        }
    }

    public void OnHomeClick()
    {
        // Checkpoints are reset before leaving, as in OnReplayClick.
        CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.isGamePause = false;
        UIManager.Instance.HideAll();
        Application.LoadLevel("Menu");
    }
    void Start()
    {

    }

    public void OnsettingsbtnClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowSettings();
        UIManager.Instance.PrevPage = gameObject;
    }

    public void OnmoregamesClick()
    {

        if (NewUI.Instance)
        {
            NewUI.Instance.MoreGames();
        }

    }

    public void OnnoadsClick()
    {
        GirlGameConfigs.mee.BUY(0, false);
    }

    public void OnearnbtnClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = gameObject;
    }

    public void OnReplayClick()
    {
        CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.isGamePause = false;
        UIManager.Instance.HideAll();
        Application.LoadLevel("Level " + GameManager.selectedlevel);
    }
}
