/*
 * Describes a scale of values between two end values along a line rectangle, with ticks, numbers
 * and attached comments, and computes the area it takes so a Mover can drag it as a whole. The
 * grid step comes either from a set step or, by default, from the least number of grid lines
 * wanted. Every setter of an end value or grid setting calls Adjust, which can push the ends out
 * to grid values. Values lists the ends plus the grid values between them. Frame is built from
 * those values and becomes the single cover node, and Move shifts only the line rectangle, from
 * which all places are derived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A scale of values from ValueLT (the left or top end) to ValueRB along a line beside a
    /// related rectangle, with ticks, numbers and comments. Its grid goes by a step or by a
    /// least number of lines; an end that is adjusted goes out to the nearest grid value.
    /// </summary>
    public class Scale : GraphicalObject
    {
        private Form form;
        private Rectangle rcRelated, rcLine;
        private LineDir dir;

        private double valueLT = 0, valueRB = 100;
        private GridOrigin origin = GridOrigin.ByMinLines;
        private double step = 10;
        private int nMinLines = 5;
        private bool bAdjustLT = false, bAdjustRB = false;
        /// <summary>
        /// SwapEndValues refuses to swap when ValuesSwap is set in it.
        /// </summary>
        private Immutable immutable = Immutable.None;

        private int lenTicks = 6, lenSubTicks = 3, nSubIntervals = 1;
        private Side sideTicks;
        private bool bLine = true, bInnerTicks = true, bEndTicks = true;
        private bool bNumLT = true, bNumInner = true, bNumRB = true;
        private Color clrLine, clrNumbers;
        private Font m_font;
        private string format = "F0";
        private double angleNumbers = 0;
        private TextBasis basisNumbers;
        private int xShift, yShift;
        private List<CommentToRect> comments = new List<CommentToRect>();
        private Form_VerScaleParams formParams = null;

        // the line's direction follows its rectangle: a wide one is horizontal
        public Scale(Form formSrc, Rectangle rectRelated, Rectangle rectLine)
        {
            form = formSrc;
            rcRelated = rectRelated;
            rcLine = rectLine;
            // A square rectangle counts as horizontal; 200 by 10 gives a horizontal line and 10 by
            // 200 a vertical one.
            dir = (rcLine.Width >= rcLine.Height) ? LineDir.Hor : LineDir.Ver;
            sideTicks = (dir == LineDir.Ver) ? Side.W : Side.S;
            clrLine = form.ForeColor;
            clrNumbers = form.ForeColor;
            m_font = form.Font;
            // Numbers are anchored beyond the ticks, lenTicks + 4 pixels away, which is 10 by
            // default. For a vertical line the number's E point sits that far left of the line's
            // point; for a horizontal line its N point sits that far below.
            if (dir == LineDir.Ver)
                SetRotationCenter(TextBasis.E, -(lenTicks + 4), 0);
            else
                SetRotationCenter(TextBasis.N, 0, lenTicks + 4);
        }

        public Form ParentForm { get { return form; } }

        public Rectangle RelatedRect { get { return rcRelated; } }

        public Rectangle LineRect { get { return rcLine; } }

        public LineDir LineDirection { get { return dir; } }

        public Form_VerScaleParams VerParamsForm
        {
            get { return formParams; }
            set { formParams = value; }
        }

        public Immutable ImmutableParams
        {
            get { return immutable; }
            set { immutable = value; }
        }

        // Values and grid

        public double ValueLT
        {
            get { return valueLT; }
            // Adjust runs after the new value is stored, so with AdjustLT on, the value read back
            // may differ from the one set.
            set { valueLT = value; Adjust(); }
        }

        public double ValueRB
        {
            get { return valueRB; }
            set { valueRB = value; Adjust(); }
        }

        public GridOrigin GridOrigin
        {
            get { return origin; }
            set { origin = value; Adjust(); }
        }

        // the step of the grid: the one set, or by the least number of lines the largest of
        // 1, 2 and 5 times a power of ten that gives them
        public double GridStep
        {
            get
            {
                double range = Math.Abs(valueRB - valueLT);
                // The set step is used with ByStep, and also when both ends are equal, where no
                // count of lines could be reached.
                if (origin == GridOrigin.ByStep || range == 0)
                    return step;
                // Starts from the power of ten at or above the range and tries 1, 0.5 and 0.2 of
                // it, then a tenth of that, until the grid has at least nMinLines values. For
                // 0..100 with 5 lines: 100 gives 2 values, 50 gives 3 and 20 gives 6, so the step
                // is 20.
                double power = Math.Pow(10, Math.Ceiling(Math.Log10(range)));
                while (true)
                {
                    foreach (double mult in new double[] { 1, 0.5, 0.2 })
                    {
                        if (LinesNumber(power * mult) >= nMinLines)
                            return power * mult;
                    }
                    power /= 10;
                }
            }
            // Stored for ByStep; with ByMinLines the getter keeps computing its own step and does
            // not read this one.
            set { step = value; Adjust(); }
        }

        public int MinGridLines
        {
            get { return nMinLines; }
            set { nMinLines = value; Adjust(); }
        }

        public bool AdjustLT
        {
            get { return bAdjustLT; }
            set { bAdjustLT = value; Adjust(); }
        }

        public bool AdjustRB
        {
            get { return bAdjustRB; }
            set { bAdjustRB = value; Adjust(); }
        }

        // the number of grid values between the ends
        private int LinesNumber(double stepGrid)
        {
            double min = Math.Min(valueLT, valueRB);
            double max = Math.Max(valueLT, valueRB);
            // Counts the multiples of the step inside [min, max]; the 1e-9 margins count a value
            // lying on the grid despite rounding. For 3..47 with step 10: floor(4.7) - ceil(0.3) +
            // 1 = 4, the values 10 to 40.
            return (int)(Math.Floor(max / stepGrid + 1e-9) - Math.Ceiling(min / stepGrid - 1e-9)) + 1;
        }

        // an adjusted end goes out to the nearest grid value
        private void Adjust()
        {
            // The step is taken before either end changes. The larger end is rounded up and the
            // smaller down, so the range only widens: 3..47 with 5 least lines gets step 5 and
            // becomes 0..50. LT goes first, so RB's comparison uses the new LT.
            double s = GridStep;
            if (bAdjustLT)
                valueLT = ToGrid(valueLT, s, valueLT > valueRB);
            if (bAdjustRB)
                valueRB = ToGrid(valueRB, s, valueRB > valueLT);
        }

        private static double ToGrid(double val, double s, bool bUp)
        {
            // The margins keep a value already on the grid where it is, instead of moving it a
            // whole step.
            return (bUp ? Math.Ceiling(val / s - 1e-9) : Math.Floor(val / s + 1e-9)) * s;
        }

        public bool SwapEndValues()
        {
            // The swap itself runs no Adjust; only the ends trade places.
            if ((immutable & Immutable.ValuesSwap) != 0)
                return false;
            double val = valueLT;
            valueLT = valueRB;
            valueRB = val;
            return true;
        }

        // the grid values from the left or top end, ends included
        private List<double> Values
        {
            get
            {
                List<double> vals = new List<double>();
                double s = GridStep;
                // Walks from LT towards RB in either direction, starting at the first grid value
                // at or beyond LT. Grid values within 1e-9 steps of either end are skipped, since
                // both ends are always added. 3..47 with step 10 gives 3, 10, 20, 30, 40, 47;
                // 100..0 with step 20 gives 100, 80, 60, 40, 20, 0.
                double sign = (valueRB >= valueLT) ? 1 : -1;
                vals.Add(valueLT);
                for (double v = ToGrid(valueLT, s, sign > 0) ; sign * (valueRB - v) > 1e-9 * s; v += sign * s)
                {
                    if (sign * (v - valueLT) > 1e-9 * s)
                        vals.Add(v);
                }
                vals.Add(valueRB);
                return vals;
            }
        }

        // Ticks and lines

        public int TicksLen
        {
            get { return lenTicks; }
            // Changing the length does not move the numbers' anchor shift, which the constructor
            // set from the starting length of 6.
            set { lenTicks = value; }
        }

        public int SubTicksLen
        {
            get { return lenSubTicks; }
            set { lenSubTicks = value; }
        }

        public int SubIntervals
        {
            get { return nSubIntervals; }
            set { nSubIntervals = value; }
        }

        public Side TicksSide { get { return sideTicks; } }

        // the ticks go to the other side of the line
        public void FlipTicks()
        {
            // Only the side changes; the numbers' anchor shift stays as it was.
            switch (sideTicks)
            {
                case Side.W: sideTicks = Side.E; break;
                case Side.E: sideTicks = Side.W; break;
                case Side.N: sideTicks = Side.S; break;
                case Side.S: sideTicks = Side.N; break;
            }
        }

        public bool ShowLine { get { return bLine; } set { bLine = value; } }

        public bool ShowInnerTicks { get { return bInnerTicks; } set { bInnerTicks = value; } }

        public bool ShowEndTicks { get { return bEndTicks; } set { bEndTicks = value; } }

        public bool ShowNumLT { get { return bNumLT; } set { bNumLT = value; } }

        public bool ShowNumInner { get { return bNumInner; } set { bNumInner = value; } }

        public bool ShowNumRB { get { return bNumRB; } set { bNumRB = value; } }

        public Color LineColor { get { return clrLine; } set { clrLine = value; } }

        // Numbers

        public Color NumbersColor { get { return clrNumbers; } set { clrNumbers = value; } }

        public Font Font { get { return m_font; } set { m_font = value; } }

        // one of Auxi_Convert.valueformats
        public string ValuesFormat { get { return format; } set { format = value; } }

        // the numbers' angle in degrees; a positive angle moves towards the Y axis
        public double NumbersAngle { get { return angleNumbers; } set { angleNumbers = value; } }

        public double NumbersAngle_Radian
        {
            get { return angleNumbers * Math.PI / 180; }
            // The radian value is stored converted to degrees.
            set { angleNumbers = value * 180 / Math.PI; }
        }

        // the basis point of a number that stands at its anchor, which is shifted from the
        // number's point on the line
        public TextBasis RotationCenter { get { return basisNumbers; } }

        public int RotCenterXshift { get { return xShift; } set { xShift = value; } }

        public int RotCenterYshift { get { return yShift; } set { yShift = value; } }

        public void SetRotationCenter(TextBasis tb, int dx, int dy)
        {
            // The shift is added to each value's point on the line to give the anchor. Frame
            // passes that anchor, this basis and NumbersAngle to Auxi_Geometry.TextBasisPoints.
            basisNumbers = tb;
            xShift = dx;
            yShift = dy;
        }

        // Comments

        public List<CommentToRect> Comments { get { return comments; } }

        public void AddComment(CommentToRect cmnt)
        {
            comments.Add(cmnt);
        }

        public void RemoveComment(int i)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            comments.RemoveAt(i);
        }

        // Place

        // the point of a value on the line
        private Point PointOf(double val)
        {
            // 0 at LT and 1 at RB, so LT lies at the left or top end. With LT 0 and RB 100, a
            // vertical line at top 50 with height 200 puts 25 at y 100.
            double coef = (val - valueLT) / (valueRB - valueLT);
            if (dir == LineDir.Ver)
                return new Point(rcLine.Left + rcLine.Width / 2, rcLine.Top + Convert.ToInt32(coef * rcLine.Height));
            return new Point(rcLine.Left + Convert.ToInt32(coef * rcLine.Width), rcLine.Top + rcLine.Height / 2);
        }

        // the rectangle around the line, its ticks and its numbers
        public Rectangle Frame
        {
            get
            {
                Rectangle rc = rcLine;
                // The tick runs from the value's point lenTicks pixels towards sideTicks.
                Size tick = new Size(0, 0);
                switch (sideTicks)
                {
                    case Side.W: tick.Width = -lenTicks; break;
                    case Side.E: tick.Width = lenTicks; break;
                    case Side.N: tick.Height = -lenTicks; break;
                    case Side.S: tick.Height = lenTicks; break;
                }
                List<double> vals = Values;
                for (int i = 0; i < vals.Count; i++)
                {
                    Point pt = PointOf(vals[i]);
                    // The first and last values are the ends and follow bEndTicks; the others
                    // follow bInnerTicks.
                    bool bEnd = (i == 0 || i == vals.Count - 1);
                    if (bEnd ? bEndTicks : bInnerTicks)
                        rc = Rectangle.Union(rc, Auxi_Geometry.RectangleAround(new Point[] { pt, pt + tick }));
                    // The first number follows bNumLT, the last bNumRB and the rest bNumInner.
                    if ((i == 0) ? bNumLT : ((i == vals.Count - 1) ? bNumRB : bNumInner))
                    {
                        string txt = vals[i].ToString(format);
                        // The text is measured with the scale's font. The rectangle around its
                        // corners, placed by anchor, basis and angle, joins the frame.
                        Point[] pts = Auxi_Geometry.TextBasisPoints(pt + new Size(xShift, yShift), basisNumbers,
                            Auxi_Geometry.MeasureString(form, txt, m_font), angleNumbers);
                        rc = Rectangle.Union(rc, Auxi_Geometry.RectangleAround(pts));
                    }
                }
                return rc;
            }
        }

        public override void DefineCover()
        {
            // Node 0 covers the whole frame, so a press on the line, a tick or a number catches
            // the scale.
            cover = new Cover(new CoverNode[] { new CoverNode(0, Frame) });
        }

        // the comments go with the line
        public override void Move(int dx, int dy)
        {
            // Only the line moves and rcRelated stays put. The ticks and numbers follow, since
            // Frame and PointOf work from rcLine.
            rcLine.Offset(dx, dy);
            foreach (CommentToRect cmnt in comments)
                cmnt.ParentRect = rcLine;
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            // Other buttons leave the scale in place and report false.
            if (catcher != MouseButtons.Left)
                return false;
            Move(dx, dy);
            return true;
        }
    }
}
