// A stand-in for ClipperLib 6, written from its callers (PolyEditor.cs, IntersectNode.cs, PolyTree.cs): the boolean operations are Clipper2's.
using System;
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long X, long Y)
        {
            this.X = X; this.Y = Y;
        }

        public IntPoint(double x, double y)
        {
            X = (long)x; Y = (long)y;
        }

        public static bool operator ==(IntPoint a, IntPoint b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(IntPoint a, IntPoint b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is IntPoint && this == (IntPoint)obj; }
        public override int GetHashCode() { return (X ^ (Y << 1)).GetHashCode(); }
    }

    public enum ClipType { ctIntersection, ctUnion, ctDifference }
    public enum PolyType { ptSubject, ptClip }
    public enum PolyFillType { pftNonZero }

    /// <summary>An edge of the scan-line algorithm; IntersectNode.cs names the type.</summary>
    public class TEdge { }

    /// <summary>A node of a result tree; PolyTree.cs builds on its child list.</summary>
    public class PolyNode
    {
        protected internal List<PolyNode> m_Childs = new List<PolyNode>();
    }

    /// <summary>
    /// Holds the paths added so far; they stay for every later Execute.
    /// </summary>
    public class ClipperBase
    {
        internal Paths64 subjects = new Paths64();
        internal Paths64 clips = new Paths64();

        /// <summary>
        /// Adds a closed path; one of fewer than three points is not added and gives false.
        /// </summary>
        public bool AddPath(List<IntPoint> pg, PolyType polyType, bool Closed)
        {
            if (!Closed) throw new NotSupportedException("Only closed paths are clipped.");
            if (pg.Count < 3) return false;
            Path64 p = new Path64(pg.Count);
            foreach (IntPoint ip in pg) p.Add(new Point64(ip.X, ip.Y));
            (polyType == PolyType.ptSubject ? subjects : clips).Add(p);
            return true;
        }

        public bool AddPaths(List<List<IntPoint>> ppg, PolyType polyType, bool closed)
        {
            bool result = false;
            foreach (List<IntPoint> pg in ppg)
                if (AddPath(pg, polyType, closed)) result = true;
            return result;
        }
    }

    public class Clipper : ClipperBase
    {
        /// <summary>
        /// Replaces solution by the result of clipType over the paths added, filled by the
        /// non-zero rule (the only fill type there is).
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution,
            PolyFillType subjFillType, PolyFillType clipFillType)
        {
            Clipper64 c = new Clipper64() { PreserveCollinear = false };
            c.AddSubject(subjects);
            c.AddClip(clips);
            Paths64 result = new Paths64();
            Clipper2Lib.ClipType ct = clipType == ClipType.ctUnion ? Clipper2Lib.ClipType.Union :
                clipType == ClipType.ctIntersection ? Clipper2Lib.ClipType.Intersection : Clipper2Lib.ClipType.Difference;
            bool ok = c.Execute(ct, FillRule.NonZero, result);
            solution.Clear();
            foreach (Path64 p in result)
            {
                List<IntPoint> pg = new List<IntPoint>(p.Count);
                foreach (Point64 pt in p) pg.Add(new IntPoint(pt.X, pt.Y));
                solution.Add(pg);
            }
            return ok;
        }
    }
}
