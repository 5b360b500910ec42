// Stand-in for iTween's path helpers: the point on a Catmull-Rom path and the editor path gizmo.
using UnityEngine;

public static class iTween
{
    // The path runs through the transforms' positions in order, percent 0 at the first and 1 at
    // the last, each section taking an equal share of 0..1. A path whose last position equals its
    // first is closed: the curve then bends smoothly through that point.
    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        int n = path.Length;
        if (n == 1)
        {
            return path[0].position;
        }

        Vector3[] pts = new Vector3[n + 2];
        for (int i = 0; i < n; i++)
        {
            pts[i + 1] = path[i].position;
        }
        Vector3 first = pts[1];
        Vector3 last = pts[n];
        bool closed = n > 2 && first.x == last.x && first.y == last.y && first.z == last.z;
        if (closed)
        {
            pts[0] = pts[n - 1];
            pts[n + 1] = pts[2];
        }
        else
        {
            pts[0] = Mirror(pts[2], pts[1]);
            pts[n + 1] = Mirror(pts[n - 1], pts[n]);
        }

        float t = percent < 0f ? 0f : (percent > 1f ? 1f : percent);
        int sections = n - 1;
        int s = (int)Mathf.Floor(t * sections);
        if (s > sections - 1)
        {
            s = sections - 1;
        }
        float u = t * sections - s;
        Vector3 a = pts[s];
        Vector3 b = pts[s + 1];
        Vector3 c = pts[s + 2];
        Vector3 d = pts[s + 3];
        return new Vector3(CatmullRom(a.x, b.x, c.x, d.x, u),
                           CatmullRom(a.y, b.y, c.y, d.y, u),
                           CatmullRom(a.z, b.z, c.z, d.z, u));
    }

    // An editor gizmo: nothing to draw here.
    public static void DrawPath(Transform[] path, Color color)
    {
    }

    // The point as far beyond end as from is before it.
    static Vector3 Mirror(Vector3 from, Vector3 end)
    {
        return new Vector3(2f * end.x - from.x, 2f * end.y - from.y, 2f * end.z - from.z);
    }

    // The curve between b (u = 0) and c (u = 1), shaped by its neighbours a and d.
    static float CatmullRom(float a, float b, float c, float d, float u)
    {
        return 0.5f * ((-a + 3f * b - 3f * c + d) * u * u * u
                     + (2f * a - 5f * b + 4f * c - d) * u * u
                     + (-a + c) * u
                     + 2f * b);
    }
}
