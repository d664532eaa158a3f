using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The nodes by which a Mover catches an object, in the order in which they are tried.
    /// </summary>
    public class Cover
    {
        private CoverNode[] nodes;
        private MovementFreedom freedom = MovementFreedom.Any;

        public Cover(CoverNode[] arrNodes)
        {
            nodes = arrNodes;
        }

        /// <summary>
        /// Nine nodes for a rectangle (inclusive coordinates) in a frame of frwidth around it:
        /// 0 NW, 1 N, 2 NE, 3 E, 4 SE, 5 S, 6 SW, 7 W are squares of nodesize on the frame's outer
        /// corners and sides; 8 is the whole framed area, which catches only when bMoveByInner is
        /// set. A node that the resizing doesn't allow catches nothing.
        /// </summary>
        public Cover(int left, int right, int top, int bottom, Resizing resize,
            bool bMoveByInner, int nodesize, int frwidth)
        {
            Rectangle rcOut = Rectangle.FromLTRB(left - frwidth, top - frwidth,
                right + 1 + frwidth, bottom + 1 + frwidth);
            int xL = rcOut.Left;
            int xM = (rcOut.Left + rcOut.Right - nodesize) / 2;
            int xR = rcOut.Right - nodesize;
            int yT = rcOut.Top;
            int yM = (rcOut.Top + rcOut.Bottom - nodesize) / 2;
            int yB = rcOut.Bottom - nodesize;

            bool bNS = resize == Resizing.Any || resize == Resizing.NS;
            bool bWE = resize == Resizing.Any || resize == Resizing.WE;
            bool bCorners = bNS || bWE;
            Cursor crsNWSE = (resize == Resizing.Any) ? Cursors.SizeNWSE : (bNS ? Cursors.SizeNS : Cursors.SizeWE);
            Cursor crsNESW = (resize == Resizing.Any) ? Cursors.SizeNESW : crsNWSE;

            nodes = new CoverNode[9] {
                SquareNode(0, xL, yT, nodesize, bCorners, crsNWSE),
                SquareNode(1, xM, yT, nodesize, bNS, Cursors.SizeNS),
                SquareNode(2, xR, yT, nodesize, bCorners, crsNESW),
                SquareNode(3, xR, yM, nodesize, bWE, Cursors.SizeWE),
                SquareNode(4, xR, yB, nodesize, bCorners, crsNWSE),
                SquareNode(5, xM, yB, nodesize, bNS, Cursors.SizeNS),
                SquareNode(6, xL, yB, nodesize, bCorners, crsNESW),
                SquareNode(7, xL, yM, nodesize, bWE, Cursors.SizeWE),
                new CoverNode(8, bMoveByInner ? rcOut : Rectangle.Empty, Cursors.SizeAll) };
        }

        private static CoverNode SquareNode(int iNode, int x, int y, int size, bool bOn, Cursor cursor)
        {
            return new CoverNode(iNode, bOn ? new Rectangle(x, y, size, size) : Rectangle.Empty, cursor);
        }

        public void SetNodeClearance(int iNode, bool bClear)
        {
            nodes[iNode].Clearance = bClear;
        }

        public void SetFreedom(MovementFreedom free)
        {
            freedom = free;
        }

        // the first node that holds the point, or null; a frozen cover holds nothing
        internal CoverNode NodeAt(Point pt)
        {
            if (freedom == MovementFreedom.Freeze)
                return null;
            foreach (CoverNode node in nodes)
            {
                if (node.Contains(pt))
                    return node;
            }
            return null;
        }
    }
}
