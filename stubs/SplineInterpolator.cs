// Stand-in for the outside spline script behind SplineController: a Hermite curve through the
// added points at their times, with tangents from the neighbouring points.
using System.Collections.Generic;
using UnityEngine;

public class SplineInterpolator : MonoBehaviour
{
    List<Vector3> positions = new List<Vector3>();
    List<Quaternion> rotations = new List<Quaternion>();
    List<float> times = new List<float>();
    eWrapMode wrapMode = eWrapMode.ONCE;

    public void Reset()
    {
        positions.Clear();
        rotations.Clear();
        times.Clear();
    }

    public void AddPoint(Vector3 pos, Quaternion quat, float timeInSeconds, Vector2 easeInOut)
    {
        positions.Add(pos);
        rotations.Add(quat);
        times.Add(timeInSeconds);
    }

    /// <summary>
    /// Closes the curve: the first point comes again at that time.
    /// </summary>
    public void SetAutoCloseMode(float joiningPointTime)
    {
        AddPoint(positions[0], rotations[0], joiningPointTime, Vector2.zero);
    }

    /// <summary>
    /// Arms the curve for sampling with the wrap mode; it moves nothing itself.
    /// </summary>
    public void StartInterpolation(bool useRotations, eWrapMode mode)
    {
        wrapMode = mode;
    }

    /// <summary>
    /// The segment that holds the time (clamped, or wrapped for LOOP) and how far along it is.
    /// </summary>
    int Segment(float t, out float along)
    {
        float first = times[0], last = times[times.Count - 1];
        if (wrapMode == eWrapMode.LOOP && last > first)
            t = first + ((t - first) % (last - first) + (last - first)) % (last - first);
        t = Mathf.Clamp(t, first, last);
        int i = 0;
        while (i < times.Count - 2 && t > times[i + 1])
            i++;
        float span = times[i + 1] - times[i];
        along = span > 0.0f ? (t - times[i]) / span : 0.0f;
        return i;
    }

    public Vector3 GetHermiteAtTime(float t)
    {
        if (positions.Count < 2)
            return positions.Count == 1 ? positions[0] : Vector3.zero;
        float u;
        int i = Segment(t, out u);
        Vector3 p0 = positions[i], p1 = positions[i + 1];
        Vector3 m0 = (p1 - positions[Mathf.Max(i - 1, 0)]) * 0.5f;
        Vector3 m1 = (positions[Mathf.Min(i + 2, positions.Count - 1)] - p0) * 0.5f;
        float u2 = u * u, u3 = u2 * u;
        return p0 * (2 * u3 - 3 * u2 + 1) + m0 * (u3 - 2 * u2 + u) + p1 * (-2 * u3 + 3 * u2) + m1 * (u3 - u2);
    }

    public Quaternion GetQuaternionAtTime(float t)
    {
        if (rotations.Count < 2)
            return rotations.Count == 1 ? rotations[0] : Quaternion.identity;
        float u;
        int i = Segment(t, out u);
        return Quaternion.Slerp(rotations[i], rotations[i + 1], u);
    }
}
