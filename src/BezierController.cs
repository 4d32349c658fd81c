using UnityEngine;

/// <summary>
/// Once started, moves this object along the Bezier curve of its points, from the first to the
/// last, in duration seconds.
/// </summary>
public class BezierController : MonoBehaviour
{
    public Transform[] points;
    public float duration = 5;
    public bool started;

    float t;

    void Update()
    {
        if (!started || t >= 1)
            return;
        t = System.Math.Min(1, t + Time.deltaTime / duration);
        Vector3[] p = new Vector3[points.Length];
        for (int i = 0; i < p.Length; i++)
            p[i] = points[i].position;
        // De Casteljau: blend neighbouring points until one is left.
        for (int n = p.Length - 1; n > 0; n--)
            for (int i = 0; i < n; i++)
                p[i] = p[i] + (p[i + 1] - p[i]) * t;
        transform.position = p[0];
    }
}
