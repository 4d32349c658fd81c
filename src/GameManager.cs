/*
 * Holds the chosen level and bike as statics across scene loads, and keeps the coin total in
 * PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int selectedlevel = 1;
    public static int selectedbike = 1;

    public static int SavedCoins
    {
        get
        {
            return PlayerPrefs.GetInt("BMX_RACERCOINS", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BMX_RACERCOINS", value);
        }
    }
}
