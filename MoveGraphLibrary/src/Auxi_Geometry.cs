using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Geometry
    {
        // Distance between two points
        public static double Distance(Point pt0, Point pt1)
        {
            double dx = pt1.X - pt0.X;
            double dy = pt1.Y - pt0.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        // Middle point of a rectangle
        public static Point Middle(Rectangle rc)
        {
            return new Point(rc.Left + rc.Width / 2, rc.Top + rc.Height / 2);
        }

        // Coefficient of a coordinate between two others: 0 at the first, 1 at the second
        public static double CoefficientByCoor(int coor0, int coor1, int coor)
        {
            return (double)(coor - coor0) / (coor1 - coor0);
        }

        // A rectangle of the given size beside a rectangle's side, centred on that side
        public static Rectangle RectangleToRectangleSide(Rectangle rc, Side side, Size size, int space)
        {
            Point pt;
            switch (side)
            {
                case Side.N:
                    pt = new Point(rc.Left + (rc.Width - size.Width) / 2, rc.Top - space - size.Height);
                    break;
                case Side.S:
                    pt = new Point(rc.Left + (rc.Width - size.Width) / 2, rc.Bottom + space);
                    break;
                case Side.W:
                    pt = new Point(rc.Left - space - size.Width, rc.Top + (rc.Height - size.Height) / 2);
                    break;
                case Side.E:
                default:
                    pt = new Point(rc.Right + space, rc.Top + (rc.Height - size.Height) / 2);
                    break;
            }
            return new Rectangle(pt, size);
        }

        // Size of a text in the form
        public static SizeF MeasureString(Form form, string txt, Font fnt)
        {
            using (Graphics grfx = form.CreateGraphics())
            {
                return grfx.MeasureString(txt, fnt);
            }
        }

        public static SizeF[] MeasureStrings(Form form, string[] txts)
        {
            SizeF[] sizes = new SizeF[txts.Length];
            for (int i = 0; i < txts.Length; i++)
                sizes[i] = MeasureString(form, txts[i], form.Font);
            return sizes;
        }

        // Size of a text, rounded up to whole pixels
        public static Size RoundMeasureString(Form form, string txt, Font fnt)
        {
            return Size.Ceiling(MeasureString(form, txt, fnt));
        }

        public static Size RoundMeasureString(Form form, string txt)
        {
            return RoundMeasureString(form, txt, form.Font);
        }

        public static Size[] RoundMeasureStrings(Form form, string[] txts, Font fnt)
        {
            Size[] sizes = new Size[txts.Length];
            for (int i = 0; i < txts.Length; i++)
                sizes[i] = RoundMeasureString(form, txts[i], fnt);
            return sizes;
        }
    
        /// <summary>
        /// The gap for a title in the top line of a group's frame: the title with a side space
        /// on each side, centred on the line, between 8 pixels from the left end (coefficient 0)
        /// and 8 pixels from the right one (coefficient 1).
        /// </summary>
        public static Rectangle CurvedFrameGapArea(Rectangle rcFrame, double coefAlignment,
            Size sizeTitle, int sideSpace)
        {
            int width = sizeTitle.Width + 2 * sideSpace;
            int x = rcFrame.Left + 8 + Convert.ToInt32(coefAlignment * (rcFrame.Width - width - 16));
            return new Rectangle(x, rcFrame.Top - sizeTitle.Height / 2, width, sizeTitle.Height);
        }
    
        /// <summary>
        /// The nine basis points, in TextBasis order, of a text of the given size whose basis
        /// point stands at the anchor and which is turned by the angle in degrees around it.
        /// </summary>
        internal static Point[] TextBasisPoints(Point ptAnchor, TextBasis basis, SizeF size, double angleDegree)
        {
            double angle = angleDegree * Math.PI / 180;
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double x0 = size.Width * ((int)basis % 3) / 2;
            double y0 = size.Height * ((int)basis / 3) / 2;
            Point[] pts = new Point[9];
            for (int i = 0; i < 9; i++)
            {
                double x = size.Width * (i % 3) / 2 - x0;
                double y = size.Height * (i / 3) / 2 - y0;
                pts[i] = new Point(ptAnchor.X + Convert.ToInt32(x * cos - y * sin),
                                   ptAnchor.Y + Convert.ToInt32(x * sin + y * cos));
            }
            return pts;
        }

        // The rectangle around the points
        internal static Rectangle RectangleAround(Point[] pts)
        {
            int xL = pts[0].X, xR = pts[0].X, yT = pts[0].Y, yB = pts[0].Y;
            foreach (Point pt in pts)
            {
                xL = Math.Min(xL, pt.X);
                xR = Math.Max(xR, pt.X);
                yT = Math.Min(yT, pt.Y);
                yB = Math.Max(yB, pt.Y);
            }
            return Rectangle.FromLTRB(xL, yT, xR, yB);
        }
    }
}
