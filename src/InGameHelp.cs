/*
 * Shows a help image once: two seconds after load it fades in, wobbles, fades out and is hidden,
 * and a key saved in PlayerPrefs stops it showing again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameHelp : MonoBehaviour {

    public GameObject Imagee;
	void Awake () {
        if (PlayerPrefs.HasKey("HelpIn"))
        {
       
           Imagee.SetActive(false);
        }
        else
        {
            Imagee.SetActive(false);
            // StartHelp runs 2 s later, and each later step is timed from it: fade-in from 0 to 1
            // s, wobble from 1 s, fade-out from 3 s, hidden at 4 s.
            Invoke("StartHelp", 2.0f);
        }
	}
    void StartHelp()
    {
        PlayerPrefs.SetString("HelpIn", "true");
        Imagee.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "SetVal", "time", 1.0f));
        Invoke("Animate", 1.0f);
        Invoke("ReBack", 3.0f);

    }
    void Animate()
    {
       
        iTween.RotateTo(Imagee.gameObject, iTween.Hash("z", -10, "loopType", iTween.LoopType.pingPong,
                                                     "easeType", iTween.EaseType.easeInOutSine));
    }
    void ReBack()
    {
         iTween.ValueTo(gameObject, iTween.Hash("from",1 , "to", 0, "onupdate", "SetVal", "time", 1.0f));
         Invoke("SetActiveBack", 1.0f);
    }
    void SetActiveBack()
    {
        Imagee.SetActive(false);
    }
  /// <summary>
  /// iTween update callback that sets only the image's alpha and keeps its colour.
  /// </summary>
  void   SetVal(float alp)
{
     Image tempimag=Imagee.GetComponent<Image>();
     Color tempcolor = tempimag.color;
           tempcolor.a = alp;
           tempimag.color = tempcolor;
}
}
