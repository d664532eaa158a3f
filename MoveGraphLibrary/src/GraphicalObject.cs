using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Base of every object that a Mover catches by its cover and moves with the mouse.
    /// </summary>
    public abstract class GraphicalObject
    {
        private static long idLast = 0;

        private long m_id;
        private long m_idParent = 0;
        private bool bVisible = true;
        private bool bMovable = true;

        protected Cover cover;

        protected GraphicalObject()
        {
            // each object gets its own ID, by which the forms find it
            m_id = Interlocked.Increment(ref idLast);
        }

        public long ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public long ParentID
        {
            get { return m_idParent; }
            set { m_idParent = value; }
        }

        public bool Visible
        {
            get { return bVisible; }
            set { bVisible = value; }
        }

        public bool Movable
        {
            get { return bMovable; }
            set { bMovable = value; }
        }

        public virtual bool ShowCover
        {
            get { return false; }
        }

        // the cover, as the last DefineCover made it
        internal Cover Cover
        {
            get { return cover; }
        }

        public abstract void DefineCover();

        public abstract void Move(int dx, int dy);

        public abstract bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher);
    }
}
