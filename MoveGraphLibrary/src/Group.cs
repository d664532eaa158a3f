/*
 * Keeps a titled rectangle that a Mover drags by its inside and, only when a range is given,
 * resizes by eight nodes on its frame line. Every change made through MoveNode or RectAround calls
 * the caller's delegate, so it can lay out the contents again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A titled rectangle that the user moves by any point inside it and, when it has a range,
    /// resizes by its corners and sides; after each change the caller's delegate places what
    /// the group holds.
    /// </summary>
    public class Group : GraphicalObject
    {
        /// <summary>
        /// Width of the frame line in pixels; the cover's inside is inset by it and the resizing
        /// nodes lie on it.
        /// </summary>
        private const int widthFrame = 3;
        private const int sizeNode = 6;

        private Rectangle rcFrame;
        /// <summary>
        /// Size limits for resizing; with null the group can only be moved.
        /// </summary>
        private RectRange range;
        private string m_title;
        private GroupVisibleParameters visparams;
        /// <summary>
        /// The caller's delegate, which may be null.
        /// </summary>
        private Delegate_NoParams MoveResize;

        public Group(Form form, Rectangle rc, RectRange rectrange, string title, Delegate_NoParams onMoveResize)
        {
            rcFrame = rc;
            range = rectrange;
            m_title = title;
            visparams = new GroupVisibleParameters(form, title, ID, false);
            MoveResize = onMoveResize;
        }

        public Group(Form form, Rectangle rc, string title, Delegate_NoParams onMoveResize)
            : this(form, rc, null, title, onMoveResize) { }

        public Rectangle RectAround
        {
            get { return rcFrame; }
            set
            {
                // The cover is rebuilt so the nodes follow the new rectangle before the caller
                // lays out the contents.
                rcFrame = value;
                DefineCover();
                if (MoveResize != null)
                    MoveResize();
            }
        }

        public int Left { get { return rcFrame.Left; } }

        public int Top { get { return rcFrame.Top; } }

        public int Right { get { return rcFrame.Right; } }

        public int Width { get { return rcFrame.Width; } }

        public int Height { get { return rcFrame.Height; } }

        public void Draw(Graphics grfx)
        {
            Auxi_Drawing.CurvedFrameWithTitle(grfx, rcFrame, visparams, m_title);
        }

        // the nodes on the frame's line, when the group has a range; the inside moves it
        public override void DefineCover()
        {
            // The inside is the frame shrunk by the line width on each side; right and bottom lose
            // 1 more because Right and Bottom lie just outside the rectangle.
            cover = new Cover(rcFrame.Left + widthFrame, rcFrame.Right - 1 - widthFrame,
                rcFrame.Top + widthFrame, rcFrame.Bottom - 1 - widthFrame,
                (range == null) ? Resizing.None : Resizing.Any, true, sizeNode, widthFrame);
        }

        public override void Move(int dx, int dy)
        {
            rcFrame.Offset(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            if (catcher != MouseButtons.Left)
                return false;
            // Node 8 is the inside; nodes 0 to 7 go round the frame clockwise from the top-left
            // corner, as the sides each one changes show.
            if (i == 8)
                Move(dx, dy);
            else
            {
                int xL = rcFrame.Left, xR = rcFrame.Right, yT = rcFrame.Top, yB = rcFrame.Bottom;
                if (i == 0 || i == 6 || i == 7)
                    xL += dx;
                if (i == 2 || i == 3 || i == 4)
                    xR += dx;
                if (i == 0 || i == 1 || i == 2)
                    yT += dy;
                if (i == 4 || i == 5 || i == 6)
                    yB += dy;
                // each direction changes only within the range
                if (range.MinWidth <= xR - xL && xR - xL <= range.MaxWidth)
                    rcFrame = Rectangle.FromLTRB(xL, rcFrame.Top, xR, rcFrame.Bottom);
                // Width and height are checked separately, so a corner dragged past one limit
                // still changes the other size; with MaxWidth 400, width 390 and dx 20, only the
                // horizontal part is refused.
                if (range.MinHeight <= yB - yT && yB - yT <= range.MaxHeight)
                    rcFrame = Rectangle.FromLTRB(rcFrame.Left, yT, rcFrame.Right, yB);
            }
            // The delegate is called even when the range refused both changes.
            if (MoveResize != null)
                MoveResize();
            return true;
        }
    }
}
