/*
 * Moves a control together with a set of named rectangles around it. Each rectangle becomes one
 * node of the cover, so a press in any of them catches the object. MoveNode then shifts the
 * control and every rectangle by the same step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Named rectangles beside a control, which move together with it: a press on any of them
    /// drags the control and all the rectangles.
    /// </summary>
    public class LinkedRectangles : GraphicalObject
    {
        private Control m_control;
        private List<Rectangle> rects = new List<Rectangle>();
        /// <summary>
        /// Parallel to rects: the name at an index belongs to the rectangle at that index.
        /// </summary>
        private List<string> names = new List<string>();

        public LinkedRectangles(Control ctrl)
        {
            m_control = ctrl;
        }

        public void Add(Rectangle rc, string name)
        {
            rects.Add(rc);
            names.Add(name);
        }

        // adds the rectangle around the control and all the rectangles added before
        public void AddUnionRectangle()
        {
            // The union is taken now and kept as a fixed rectangle. It moves with the rest but is
            // not recomputed when rectangles are added later.
            Add(RectAround, "Union");
        }

        public Rectangle Rectangle(string name)
        {
            // Returns the first rectangle with that name. An unknown name gives index -1, and the
            // list throws ArgumentOutOfRangeException.
            return rects[names.IndexOf(name)];
        }

        public Rectangle RectAround
        {
            get
            {
                Rectangle rc = m_control.Bounds;
                foreach (Rectangle r in rects)
                    rc = System.Drawing.Rectangle.Union(rc, r);
                return rc;
            }
        }

        public void IntoMover(Mover mover, int iPos)
        {
            mover.Insert(iPos, this);
        }

        public override void DefineCover()
        {
            CoverNode[] nodes = new CoverNode[rects.Count];
            // Node numbers are the rectangles' indexes, and the caught node does not change what
            // moves.
            for (int i = 0; i < rects.Count; i++)
                nodes[i] = new CoverNode(i, rects[i]);
            cover = new Cover(nodes);
        }

        public override void Move(int dx, int dy)
        {
            m_control.Left += dx;
            m_control.Top += dy;
            for (int i = 0; i < rects.Count; i++)
            {
                // Rectangle is a struct, so the copy is offset and written back into the list.
                Rectangle rc = rects[i];
                rc.Offset(dx, dy);
                rects[i] = rc;
            }
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            if (catcher != MouseButtons.Left)
                return false;
            Move(dx, dy);
            return true;
        }
    }
}
