/*
 * Makes an object swing back and forth around its starting angle on one chosen local axis. Start
 * offsets the angle by dist_from_center and ping-pongs it to the opposite side. For example, a
 * start of 0 with distance 5 is set to 5 and swings between 5 and -5, each leg taking rtime
 * seconds. Triggered hides the rope object.
 */
using UnityEngine;

public class CraneOperator : MonoBehaviour
{
    public RevAxis axis;
    public GameObject RotObj;
    [Header("Breaking Point")]
    public GameObject breaktrigger;
    public GameObject Rope;

    public float dist_from_center = 5;
    public float rtime = 1;

    void Start()
    {
        // The three branches differ only in which Euler component they offset and tween.
        if (axis == RevAxis.X)
        {
            Vector3 rot = RotObj.transform.localEulerAngles;
            rot.x += dist_from_center;
            RotObj.transform.localEulerAngles = rot;
            float x = rot.x - (dist_from_center * 2);
            iTween.RotateTo(RotObj, iTween.Hash("x", x, "time",
                  rtime, "easeType", iTween.EaseType.easeInOutSine,
                  "loopType", iTween.LoopType.pingPong, "islocal", true));
        }
        if (axis == RevAxis.Y)
        {
            Vector3 rot = RotObj.transform.localEulerAngles;
            rot.y += dist_from_center;
            RotObj.transform.localEulerAngles = rot;
            float x = rot.y - (dist_from_center * 2);
            iTween.RotateTo(RotObj, iTween.Hash("y", x, "time",
                  rtime, "easeType", iTween.EaseType.easeInOutSine,
                  "loopType", iTween.LoopType.pingPong, "islocal", true));
        }
        if (axis == RevAxis.Z)
        {
            Vector3 rot = RotObj.transform.localEulerAngles;
            rot.z += dist_from_center;
            RotObj.transform.localEulerAngles = rot;
            float x = rot.z - (dist_from_center * 2);
            iTween.RotateTo(RotObj, iTween.Hash("z", x, "time",
                  rtime, "easeType", iTween.EaseType.easeInOutSine,
                  "loopType", iTween.LoopType.pingPong, "islocal", true));
        }
    }

    public void Triggered()
    {
        Rope.SetActive(false);
    }
}
