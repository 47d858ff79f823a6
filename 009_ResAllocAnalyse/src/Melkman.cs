using System.Collections.Generic;
using RalteTec.GeoObjects.Geometry;

namespace ResAllocAnalyse
{
    /// <summary>
    /// Convex hull of a set of dots by Melkman's algorithm: the dots, sorted by X then Y, form a simple
    /// chain whose hull is kept in a deque.
    /// </summary>
    public class Melkman
    {
        private readonly List<Dot> m_dots = new List<Dot>();

        public Melkman(Dots dots)
        {
            for (int i = 0; dots != null && i < dots.Count; i++)
                m_dots.Add(dots.GetItem(i));
        }

        /// <summary>
        /// The hull as a closed ring, counter-clockwise, its first dot repeated at the end; fewer than
        /// three distinct dots come back as they are.
        /// </summary>
        public Dot[] GetMinPolyDots()
        {
            var p = new List<Dot>(m_dots);
            p.Sort((a, b) => a.X != b.X ? a.X.CompareTo(b.X) : a.Y.CompareTo(b.Y));
            for (int i = p.Count - 1; i > 0; i--)
                if (p[i].X == p[i - 1].X && p[i].Y == p[i - 1].Y)
                    p.RemoveAt(i);
            int n = p.Count;
            if (n < 3)
                return p.ToArray();

            var d = new Dot[2 * n + 1];
            int bot = n - 2, top = bot + 3;
            d[bot] = d[top] = p[2];
            if (IsLeft(p[0], p[1], p[2]) > 0)
            {
                d[bot + 1] = p[0];
                d[bot + 2] = p[1];
            }
            else
            {
                d[bot + 1] = p[1];
                d[bot + 2] = p[0];
            }
            for (int i = 3; i < n; i++)
            {
                if (IsLeft(d[bot], d[bot + 1], p[i]) > 0 && IsLeft(d[top - 1], d[top], p[i]) > 0)
                    continue;
                while (top - bot > 2 && IsLeft(d[bot], d[bot + 1], p[i]) <= 0)
                    ++bot;
                d[--bot] = p[i];
                while (top - bot > 2 && IsLeft(d[top - 1], d[top], p[i]) <= 0)
                    --top;
                d[++top] = p[i];
            }
            // A dot left on an edge (the first three sorted dots on one line) is no corner of the hull.
            var ring = new List<Dot>();
            for (int i = bot; i < top; i++)
                if (IsLeft(d[i == bot ? top - 1 : i - 1], d[i], d[i + 1]) != 0)
                    ring.Add(d[i]);
            if (ring.Count == 0)
                return new[] { p[0], p[n - 1] };
            ring.Add(ring[0]);
            return ring.ToArray();
        }

        // Twice the signed area of the triangle a, b, c: above zero when c lies left of the line a-b.
        private static double IsLeft(Dot a, Dot b, Dot c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
        }
    }
}
