/*
 * Shows a help image for 2 seconds, then fades it out in 0.05 steps about every 0.05 s. It then
 * records that help was seen and loads the selected level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Help : MonoBehaviour
{
    public Image helpimg;

    void Start()
    {
        Invoke("CloseImg", 2);
    }

    void CloseImg()
    {
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeIn()
    {
        Color col = helpimg.color;
        float ft = 0;
        while (ft <= 10)
        {
            col.a = ft;
            helpimg.color = col;
            yield return new WaitForSeconds(0.1f);
            ft += 0.01f;
        }
    }

    IEnumerator FadeOut()
    {
        // The image's alpha steps from 1 down to 0.
        Color col = helpimg.color;
        float ft = 1;
        while (ft > 0)
        {
            yield return new WaitForSeconds(0.05f);
            ft -= 0.05f;
            col.a = ft;
            helpimg.color = col;
        }

        PlayerPrefs.SetString("bmxracerhelpkey", "keysetted");
        Application.LoadLevel("Level " + GameManager.selectedlevel);
    }
}
