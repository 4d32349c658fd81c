// Stand-in for the studio plugin's cross-promotion panel: more games opens the store page, the gift
// button shows the promotion.
using System;
using UnityEngine;

public class NewUI : MonoBehaviour
{
    public static NewUI Instance;

    void Awake()
    {
        Instance = this;
    }

    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:studio");
    }

    public void GiftAction()
    {
        Console.WriteLine("Gift: cross-promotion panel shown");
    }
}
