/*
 * Tints a bike material to match the selected bike when the scene starts, and exposes the instance
 * through the static obj field, which is set in Awake. Start first picks col1..col5 from
 * GameManager.selectedbike. If currentcolor is above 0, it then overrides that choice with the
 * matching color. The default of -1 leaves the bike-based color in place.
 */
using UnityEngine;

public class UpgradeColors : MonoBehaviour {
    public static UpgradeColors obj;
    public Material mat;
    public Color col1, col2, col3, col4, col5;
    public int currentcolor = -1;

    void Awake()
    {
        obj = this;
    }
    void Start () {
      
        if (GameManager.selectedbike == 1)
        {
            mat.color = col1;
        }
        else if (GameManager.selectedbike == 2)
        {
            mat.color = col2;
        }
        else if (GameManager.selectedbike == 3)
        {
            mat.color = col3;
        }
        else if (GameManager.selectedbike == 4)
        {
            mat.color = col4;
        }
        else if (GameManager.selectedbike == 5)
        {
            mat.color = col5;
        }


         // Applied after the bike-based choice, so a value from 1 to 5 wins over it. Values above
         // 5 leave the bike color unchanged.
         if(currentcolor > 0)
        {
            if (currentcolor == 1)
                mat.color = col1;
            if (currentcolor == 2)
                mat.color = col2;
            if (currentcolor == 3)
                mat.color = col3;
            if (currentcolor == 4)
                mat.color = col4;
            if (currentcolor == 5)
                mat.color = col5;
        }

        

    }

   
	
	
}
