/*
 * Marks the level completed and shows the complete panel the first time char_anim enters this
 * trigger.
 */
using UnityEngine;

public class LCCheck : MonoBehaviour
{

    bool lc;
    public static bool completed = false;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "char_anim" && !lc)
        {
            lc = true;
            completed = true;
            UIManager.Instance.ShowComplete();
        }
    }
}
