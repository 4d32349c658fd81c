using UnityEngine;

/// <summary>
/// Sits on rigid_bike. Each frame it reads the bike's speed in km/h from its Rigidbody and adds the
/// distance ridden to distance and to the static kkdist, which the HUD, Complete and Fail show.
/// kkdist starts from 0 on a run started afresh and carries on through a resume at a checkpoint.
/// </summary>
public class Speedfind : MonoBehaviour
{
    public static Speedfind obj;
    public static double kkdist;
    public float distance;
    public float speedf;
    public bool lowenergy;

    Rigidbody rb;

    void Awake()
    {
        obj = this;
        rb = GetComponent<Rigidbody>();
    }

    void Start()
    {
        if (CheckPointController.obj.TriggeredIndex() < 0)
            kkdist = 0d;
    }

    void Update()
    {
        float travelled = rb.velocity.magnitude * Time.deltaTime;
        speedf = (float)System.Math.Round(rb.velocity.magnitude * 3.6f);
        distance += travelled;
        kkdist += travelled;
    }
}
