using UnityEngine;

/// <summary>
/// Hands a new coin total on: asks each coin screen that exists to show GameManager.SavedCoins.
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
        if (Complete.ins)
            Complete.ins.updateCoinsNew();
        if (Fail.obj)
            Fail.obj.updateCoinsNew();
        if (SelectLevel.obj)
            SelectLevel.obj.UpdateCoins();
        if (Upgrade.mee)
            Upgrade.mee.UpdateCoins();
    }
}
