/*
 * Holds a scale sketch's direction, anchor, length, tick length and colour, draws it as a line
 * with three ticks, and moves on left-button drags through one rectangular cover node. TickPoints
 * derives the line's ends and middle from the anchor on every call, so Draw and DefineCover both
 * follow any change of anchor, length or direction. IntoRegistry writes eleven strings led by the
 * version, and FromRegistry reads them back in the same order, giving null on any mismatch or
 * failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A small drawing of a scale: a line through its anchor with ticks at its ends and at the
    /// anchor; the ticks' length is signed, a negative one goes to the left (or up).
    /// </summary>
    public class ScaleSketch : GraphicalObject
    {
        /// <summary>
        /// Saved as the first string; FromRegistry rejects a value whose first string differs.
        /// </summary>
        private const int version = 606;

        private ScaleSketchOrigin origin;
        private LineDir dir;
        private Point ptAnchor;
        /// <summary>
        /// Each end lies length / 2 from the anchor, so an odd length loses a pixel: 11 gives ends
        /// at anchor ±5.
        /// </summary>
        private int length;
        private int lenTicks;
        private Color m_color;

        public ScaleSketch(ScaleSketchOrigin src, LineDir direction, Point anchor, int len,
            int ticksLen, Color clr)
        {
            origin = src;
            dir = direction;
            ptAnchor = anchor;
            length = len;
            lenTicks = ticksLen;
            m_color = clr;
        }

        public Point Anchor { get { return ptAnchor; } }

        public int TicksLen
        {
            get { return lenTicks; }
            set { lenTicks = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        // the ends of the line and the anchor, at which the ticks stand
        private Point[] TickPoints
        {
            get
            {
                // Vertical, length 40, anchor (100, 100): points (100, 80), (100, 100), (100,
                // 120).
                Size half = (dir == LineDir.Ver) ? new Size(0, length / 2) : new Size(length / 2, 0);
                return new Point[] { ptAnchor - half, ptAnchor, ptAnchor + half };
            }
        }

        private Size Tick
        {
            // The tick runs across the line: a vertical line with lenTicks -6 at (50, 20) gets a
            // tick ending at (44, 20).
            get { return (dir == LineDir.Ver) ? new Size(lenTicks, 0) : new Size(0, lenTicks); }
        }

        public void Draw(Graphics grfx)
        {
            Point[] pts = TickPoints;
            using (Pen pen = new Pen(m_color))
            {
                grfx.DrawLine(pen, pts[0], pts[2]);
                // Three ticks: both ends and the anchor.
                foreach (Point pt in pts)
                    grfx.DrawLine(pen, pt, pt + Tick);
            }
        }

        public override void DefineCover()
        {
            Point[] pts = TickPoints;
            // The anchor's tick tip lies between the two end tick tips, so four corners are enough
            // for the rectangle.
            Rectangle rc = Auxi_Geometry.RectangleAround(new Point[] { pts[0], pts[2], pts[0] + Tick, pts[2] + Tick });
            // A line with zero-length ticks makes a rectangle of zero width or height; inflating
            // by 3 gives it a 6-pixel band to catch.
            rc.Inflate(3, 3);
            // There is a single node 0, and MoveNode ignores its index.
            cover = new Cover(new CoverNode[] { new CoverNode(0, rc) });
        }

        public override void Move(int dx, int dy)
        {
            // Only the anchor is stored; every drawn point is derived from it.
            ptAnchor.Offset(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            if (catcher != MouseButtons.Left)
                return false;
            Move(dx, dy);
            return true;
        }

        public void IntoRegistry(RegistryKey regkey, string name)
        {
            // The order fixes FromRegistry's indexes: anchor X and Y at 3 and 4, and the colour's
            // A, R, G, B at 7 to 10.
            regkey.SetValue(name, new string[] { version.ToString(), ((int)origin).ToString(),
                ((int)dir).ToString(), ptAnchor.X.ToString(), ptAnchor.Y.ToString(), length.ToString(),
                lenTicks.ToString(), m_color.A.ToString(), m_color.R.ToString(), m_color.G.ToString(),
                m_color.B.ToString() }, RegistryValueKind.MultiString);
        }

        // null when the value is missing, of another length or of another version
        public static ScaleSketch FromRegistry(RegistryKey regkey, string name)
        {
            // A wrong value type or an unparsable string throws, and the catch turns that into
            // null.
            try
            {
                string[] s = (string[])regkey.GetValue(name);
                if (s == null || s.Length != 11 || Convert.ToInt32(s[0]) != version)
                    return null;
                return new ScaleSketch((ScaleSketchOrigin)Convert.ToInt32(s[1]), (LineDir)Convert.ToInt32(s[2]),
                    Auxi_Convert.ToPoint(s, 3), Convert.ToInt32(s[5]), Convert.ToInt32(s[6]),
                    Auxi_Convert.ToColor(s, 7));
            }
            catch { return null; }
        }
    }
}
