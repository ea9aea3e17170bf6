/*
 * Plain data records for the polygon clipping engine. An intersection pairs two edges with their
 * crossing point, local minima and scanbeams form singly linked lists through Next, output points
 * form a doubly linked list, and a join links two output points with an offset point.
 */
using System;
using System.Collections.Generic;

namespace ClipperLib
{
    public class IntersectNode
    {
        internal TEdge Edge1;
        internal TEdge Edge2;
        internal IntPoint Pt;
    }

    public class MyIntersectNodeSort : IComparer<IntersectNode>
    {
        /// <summary>
        /// Sorts nodes by descending Y. For node1 at Y=5 and node2 at Y=10, i=5 and the result is
        /// 1, so node1 goes after node2.
        /// </summary>
        public int Compare(IntersectNode node1, IntersectNode node2)
        {
            Int64 i = node2.Pt.Y - node1.Pt.Y;
            if (i > 0) return 1;
            else if (i < 0) return -1;
            else return 0;
        }
    }
    //------------------------------------------------------------------------------

    internal class LocalMinima
    {
        internal Int64 Y;
        internal TEdge LeftBound;
        internal TEdge RightBound;
        internal LocalMinima Next;
    }
    //------------------------------------------------------------------------------

    internal class Scanbeam
    {
        internal Int64 Y;
        internal Scanbeam Next;
    }
    //------------------------------------------------------------------------------

    internal class OutPt
    {
        internal int Idx;
        internal IntPoint Pt;
        internal OutPt Next;
        internal OutPt Prev;
    }
    //------------------------------------------------------------------------------

    internal class Join
    {
        internal OutPt OutPt1;
        internal OutPt OutPt2;
        internal IntPoint OffPt;
    }
    //------------------------------------------------------------------------------
}
