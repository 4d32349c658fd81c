using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's coin counter: shows GameManager.SavedCoins in its Text when asked.
/// </summary>
public class Updatecoins : MonoBehaviour
{
    public static Updatecoins obj;

    void Awake()
    {
        obj = this;
    }

    public void updateandDispalyCoins()
    {
        GetComponent<Text>().text = GameManager.SavedCoins.ToString();
    }
}
