using UnityEngine;

/// <summary>
/// On each coin. The rider collider char_anim collects it once: it is counted, the coin sound
/// plays and the coin is hidden. The count starts at 0 when a level loads.
/// </summary>
public class Coincollect : MonoBehaviour
{
    public static int coinscollected = 0;

    void Awake()
    {
        coinscollected = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "char_anim")
        {
            coinscollected++;
            if (RPlayer.Instance)
            {
                RPlayer.Instance.PlayCoinSound();
            }
            gameObject.SetActive(false);
        }
    }
}
