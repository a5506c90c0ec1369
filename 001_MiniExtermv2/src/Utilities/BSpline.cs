using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;

namespace MiniExterm.Core.Utilities
{
    /// <summary>
    /// Clamped uniform B-splines (de Boor's algorithm) and Chaikin corner cutting.
    /// A spline of degree p needs p + 1 points; with fewer the degree drops to fit.
    /// </summary>
    public static class BSpline
    {
        /// <summary>
        /// Knot vector over [0, 1] for points 0..lastIndex: degree + 1 zeros, uniform inner knots,
        /// degree + 1 ones, so the curve starts at the first point and ends at the last
        /// </summary>
        public static List<float> CreateStandardKnot(int degree, int lastIndex)
        {
            int p = Degree(degree, lastIndex + 1);
            int inner = lastIndex - p;

            List<float> knots = new List<float>();
            for (int i = 0; i <= p; i++)
                knots.Add(0f);
            for (int i = 1; i <= inner; i++)
                knots.Add(i / (float)(inner + 1));
            for (int i = 0; i <= p; i++)
                knots.Add(1f);
            return knots;
        }

        /// <summary>
        /// The knot span holding t: the index d with knots[d] &lt;= t &lt; knots[d + 1] (the last span for t = 1)
        /// </summary>
        public static int Delta(float t, int count, int degree, List<float> knots)
        {
            int p = Degree(degree, count);
            int last = count - 1;

            for (int d = p; d < last; d++)
            {
                if (t < knots[d + 1])
                    return d;
            }
            return Math.Max(last, 0);
        }

        /// <summary>
        /// The point of the curve at t in [0, 1], in the knot span delta
        /// </summary>
        public static Vector3 GetPoint(int degree, float t, int delta, List<Vector3> points, List<float> knots)
        {
            int p = Degree(degree, points.Count);
            t = MathHelper.Clamp(t, 0f, 1f);

            Vector3[] d = new Vector3[p + 1];
            for (int j = 0; j <= p; j++)
                d[j] = points[j + delta - p];

            for (int r = 1; r <= p; r++)
            {
                for (int j = p; j >= r; j--)
                {
                    float left = knots[j + delta - p];
                    float right = knots[j + 1 + delta - r];
                    float alpha = right > left ? (t - left) / (right - left) : 0f;
                    d[j] = (1f - alpha) * d[j - 1] + alpha * d[j];
                }
            }
            return d[p];
        }

        /// <summary>
        /// Chaikin corner cutting: each segment is replaced by its 1/4 and 3/4 points, the end points are kept.
        /// StartTime is cut like the position. Returns new control points.
        /// </summary>
        public static List<MovementPath.ControlPoint> ChaikinCurve(List<MovementPath.ControlPoint> points, int iterations)
        {
            List<MovementPath.ControlPoint> result = new List<MovementPath.ControlPoint>();
            foreach (MovementPath.ControlPoint cp in points)
                result.Add(Lerp(cp, cp, 0f));

            for (int it = 0; it < iterations && result.Count > 2; it++)
            {
                List<MovementPath.ControlPoint> next = new List<MovementPath.ControlPoint>();
                next.Add(result[0]);
                for (int i = 0; i < result.Count - 1; i++)
                {
                    next.Add(Lerp(result[i], result[i + 1], 0.25f));
                    next.Add(Lerp(result[i], result[i + 1], 0.75f));
                }
                next.Add(result[result.Count - 1]);
                result = next;
            }
            return result;
        }

        private static int Degree(int degree, int count)
        {
            return Math.Max(0, Math.Min(degree, count - 1));
        }

        private static MovementPath.ControlPoint Lerp(MovementPath.ControlPoint a, MovementPath.ControlPoint b, float amount)
        {
            MovementPath.ControlPoint cp = new MovementPath.ControlPoint();
            cp.Position = Vector3.Lerp(a.Position, b.Position, amount);
            cp.StartTime = MathHelper.Lerp(a.StartTime, b.StartTime, amount);
            return cp;
        }
    }
}
