using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A numbered area of a cover that catches the mouse: a rectangle, or a circle by its centre
    /// and radius; the cursor tells the user what a drag of it does.
    /// </summary>
    public class CoverNode
    {
        private int m_number;
        private bool bCircle;
        private Rectangle m_rect;
        private Point m_center;
        private float m_radius;
        private Cursor m_cursor;
        private bool bClearance = false;

        public CoverNode(int iNode, Rectangle rc, Cursor cursor)
        {
            m_number = iNode;
            m_rect = rc;
            m_cursor = cursor;
        }

        public CoverNode(int iNode, Rectangle rc)
            : this(iNode, rc, Cursors.SizeAll) { }

        public CoverNode(int iNode, Point ptCenter, float radius)
        {
            m_number = iNode;
            bCircle = true;
            m_center = ptCenter;
            m_radius = radius;
            m_cursor = Cursors.SizeAll;
        }

        internal int Number { get { return m_number; } }

        internal Cursor Cursor { get { return m_cursor; } }

        internal bool Clearance
        {
            get { return bClearance; }
            set { bClearance = value; }
        }

        // a circle of radius 0 holds no point
        internal bool Contains(Point pt)
        {
            if (bCircle)
            {
                double dx = pt.X - m_center.X;
                double dy = pt.Y - m_center.Y;
                return dx * dx + dy * dy < m_radius * m_radius;
            }
            return m_rect.Contains(pt);
        }
    }
}
