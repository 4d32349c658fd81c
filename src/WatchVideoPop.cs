using UnityEngine;

/// <summary>
/// Popup shown after a coins video. It starts hidden, once Awake has set Instance.
/// </summary>
public class WatchVideoPop : MonoBehaviour
{
    public static WatchVideoPop Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void CloseMe()
    {
        gameObject.SetActive(false);
    }
}
