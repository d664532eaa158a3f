using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Catches the objects of a form by their covers and moves the caught one with the mouse.
    /// The objects are tried in the mover's order, and the nodes of each cover in their order.
    /// </summary>
    public class Mover
    {
        private Form form;
        private List<MoverElement> elements = new List<MoverElement>();
        private Clipping clipping = Clipping.None;

        private int iCaughtObject = -1;
        private int iCaughtNode = -1;
        private int iWasCaughtObject = -1;
        private MouseButtons catcher = MouseButtons.None;
        private Point ptLast;

        public Mover(Form frm)
        {
            form = frm;
        }

        public Clipping Clipping
        {
            get { return clipping; }
            set { clipping = value; }
        }

        public int Count { get { return elements.Count; } }

        public MoverElement this[int i] { get { return elements[i]; } }

        // the index of the caught object, or -1
        public int CaughtObject { get { return iCaughtObject; } }

        // the number of the caught node, or -1
        public int CaughtNode { get { return iCaughtNode; } }

        // the index of the object that the last Release freed, or -1
        public int WasCaughtObject { get { return iWasCaughtObject; } }

        public GraphicalObject CaughtSource
        {
            get { return (iCaughtObject >= 0) ? elements[iCaughtObject].Source : null; }
        }

        public void Insert(int iPos, GraphicalObject obj)
        {
            obj.DefineCover();
            elements.Insert(iPos, new MoverElement(obj));
        }

        public void Clear()
        {
            elements.Clear();
            iCaughtObject = -1;
            iCaughtNode = -1;
            iWasCaughtObject = -1;
        }

        public bool Catch(Point pt, MouseButtons mb)
        {
            return Catch(pt, mb, true);
        }

        /// <summary>
        /// Catches the first object whose cover holds the point; with bVisibleOnly an invisible
        /// object is passed over.
        /// </summary>
        public bool Catch(Point pt, MouseButtons mb, bool bVisibleOnly)
        {
            CoverNode node;
            iCaughtObject = ObjectAt(pt, bVisibleOnly, out node);
            iCaughtNode = (node != null) ? node.Number : -1;
            if (iCaughtObject < 0)
                return false;
            catcher = mb;
            ptLast = pt;
            return true;
        }

        // the index of the first object whose cover holds the point, and its node; or -1
        private int ObjectAt(Point pt, bool bVisibleOnly, out CoverNode node)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                GraphicalObject source = elements[i].Source;
                if ((bVisibleOnly && !source.Visible) || source.Cover == null)
                    continue;
                node = source.Cover.NodeAt(pt);
                if (node != null)
                    return i;
            }
            node = null;
            return -1;
        }

        /// <summary>
        /// Moves the caught object by the step since the last point; without a caught object only
        /// the cursor is set to that of the node under the point.
        /// </summary>
        public bool Move(Point pt)
        {
            if (iCaughtObject < 0)
            {
                form.Cursor = CursorAt(pt);
                return false;
            }
            if (clipping == Clipping.Safe)
            {
                Rectangle rc = form.ClientRectangle;
                pt = new Point(Math.Min(Math.Max(pt.X, rc.Left), rc.Right - 1),
                               Math.Min(Math.Max(pt.Y, rc.Top), rc.Bottom - 1));
            }
            GraphicalObject source = elements[iCaughtObject].Source;
            source.MoveNode(iCaughtNode, pt.X - ptLast.X, pt.Y - ptLast.Y, pt, catcher);
            ptLast = pt;
            source.DefineCover();
            return true;
        }

        // the objects that moved along with the caught one get their covers at the new places
        public bool Release()
        {
            bool bCaught = iCaughtObject >= 0;
            iWasCaughtObject = iCaughtObject;
            iCaughtObject = -1;
            if (bCaught)
                CheckDependentFrames();
            return bCaught;
        }

        // redefines the covers of all the objects, after some of them were changed from outside
        public void CheckDependentFrames()
        {
            foreach (MoverElement elem in elements)
                elem.Source.DefineCover();
        }

        private Cursor CursorAt(Point pt)
        {
            CoverNode node;
            ObjectAt(pt, true, out node);
            return (node != null) ? node.Cursor : Cursors.Default;
        }
    }
}
