/*
 * Restores a set of objects to the local positions they had on the first SetTweenPosi call.
 */
using UnityEngine;

public class InitTweens : MonoBehaviour {
    public GameObject[] AllTweenObj;
    Vector3[] AllTweenPosi;

	void Awake () {
	
	}

    bool isonce;

    void InitPosi()
    {
        AllTweenPosi = new Vector3[AllTweenObj.Length];
        for (int i = 0; i < AllTweenObj.Length; i++)
        {
            AllTweenPosi[i]= AllTweenObj[i].transform.localPosition;
        }
        
    }
   public  void SetTweenPosi()
    {
        // Positions are captured once, so the object array must not grow after this first call, or
        // the restore loop indexes past AllTweenPosi.
        if (!isonce)
        {
            isonce = true;
            InitPosi();
        }
        for (int i = 0; i < AllTweenObj.Length; i++)
        {
            AllTweenObj[i].transform.localPosition = AllTweenPosi[i]; ;
        }
    }

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
