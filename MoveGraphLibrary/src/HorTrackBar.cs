/*
 * Shows a horizontal bar with optional ticks on one side and a slider on the other, whose place
 * along the bar is a coefficient from 0 to 1, plus text comments tied to the bar's rectangle. The
 * bar keeps the geometry and the slider reads it back through the internal properties, so moving
 * the bar carries the slider without touching it. IntoMover hands the slider and the movable
 * comments to a Mover, which drags them. IntoRegistry and FromRegistry store and restore the whole
 * bar as multi-string registry values: one for the bar and one for each comment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A horizontal bar with a slider, whose position coefficient (0 to 1) a drag changes, with
    /// ticks on one side of the bar and comments tied to the bar by coefficients.
    /// </summary>
    public class HorTrackBar
    {
        /// <summary>
        /// Written as the first saved string. FromRegistry gives null when it differs, so saved
        /// values of another layout are not read.
        /// </summary>
        private const int version = 606;
        /// <summary>
        /// The length of the bar's saved string array: the fifteen items IntoRegistry writes, from
        /// the version to the number of comments. FromRegistry rejects any other length.
        /// </summary>
        private const int nParams = 15;

        private Form form;
        private Rectangle rcBar;
        private Side sideTicks;
        private bool bShowTicks;
        private int nIntervals, lenTicks, spaceTicks;
        private int wSlider, hSliderTip, hSlider;
        private HorTrackBarSlider slider;
        private List<CommentToRect> comments = new List<CommentToRect>();

        public HorTrackBar(Form formSrc, Rectangle rcBarArea, Side side, bool bTicks, int intervals,
            int tickslen, int sliderwidth, int slidertip, int sliderheight, int ticksspace, double coef)
        {
            form = formSrc;
            rcBar = rcBarArea;
            sideTicks = side;
            bShowTicks = bTicks;
            // At least one interval, so Draw never divides by zero; 0 becomes 1 and gives just the
            // two end ticks.
            nIntervals = Math.Max(1, intervals);
            lenTicks = tickslen;
            wSlider = sliderwidth;
            hSliderTip = slidertip;
            hSlider = sliderheight;
            spaceTicks = ticksspace;
            // Built last, because the slider takes its place from this bar's rectangle and slider
            // sizes each time it is asked. Its setter clamps coef into 0..1.
            slider = new HorTrackBarSlider(this, coef);
        }

        public Rectangle BarArea { get { return rcBar; } }

        // the ticks' side of the bar; the slider stands on the other side
        internal Side TicksSide { get { return sideTicks; } }

        /// <summary>
        /// These slider sizes are read by the slider whenever it builds or draws its rectangle.
        /// </summary>
        internal int SliderWidth { get { return wSlider; } }

        internal int SliderTip { get { return hSliderTip; } }

        internal int SliderHeight { get { return hSlider; } }

        public double PositionCoefficient
        {
            // Passes through to the slider, whose setter clamps the value, e.g. 1.3 is kept as 1.
            get { return slider.PositionCoefficient; }
            set { slider.PositionCoefficient = value; }
        }

        /// <summary>
        /// The list itself, not a copy, so changes made through it reach drawing, RectAround and
        /// saving.
        /// </summary>
        public List<CommentToRect> Comments { get { return comments; } }

        // a comment placed by coefficients of the bar's area; a movable one is dragged on its own
        public void AddComment(double xCoef, double yCoef, string txt, Font fnt, double angleDegree,
            Color clr, bool bMovable)
        {
            CommentToRect cmnt = new CommentToRect(form, rcBar, xCoef, yCoef, txt, fnt, angleDegree, clr);
            cmnt.Movable = bMovable;
            comments.Add(cmnt);
        }

        private Rectangle TicksArea
        {
            get
            {
                // Ticks stand spaceTicks away from the bar. For Side.N they go above it: bar top
                // 100, space 2 and length 6 give 92 to 98. For any other side they go below it.
                int y = (sideTicks == Side.N) ? rcBar.Top - spaceTicks - lenTicks : rcBar.Bottom + spaceTicks;
                // One pixel wider than the bar, so that the last tick, drawn at rcBar.Left +
                // Width, lies inside.
                return new Rectangle(rcBar.Left, y, rcBar.Width + 1, lenTicks);
            }
        }

        public Rectangle RectAround
        {
            get
            {
                // The slider's area is computed from the current coefficient, so the union follows
                // the slider wherever it stands.
                Rectangle rc = Rectangle.Union(rcBar, slider.Area);
                if (bShowTicks)
                    rc = Rectangle.Union(rc, TicksArea);
                foreach (CommentToRect cmnt in comments)
                    rc = Rectangle.Union(rc, cmnt.RectAround);
                return rc;
            }
        }

        public void Move(int dx, int dy)
        {
            // Only the bar's rectangle moves. The slider's place is derived from it, and each
            // comment is handed the new rectangle it is tied to.
            rcBar.Offset(dx, dy);
            foreach (CommentToRect cmnt in comments)
                cmnt.ParentRect = rcBar;
        }

        public void Draw(Graphics grfx)
        {
            grfx.FillRectangle(SystemBrushes.ControlDark, rcBar);
            if (bShowTicks)
            {
                Rectangle rcTicks = TicksArea;
                for (int i = 0; i <= nIntervals; i++)
                {
                    // Tick i stands at i / nIntervals of the width, rounded; width 200 with 4
                    // intervals gives offsets 0, 50, 100, 150 and 200.
                    int x = rcBar.Left + Convert.ToInt32(i * rcBar.Width / (double)nIntervals);
                    grfx.DrawLine(SystemPens.ControlText, x, rcTicks.Top, x, rcTicks.Bottom);
                }
            }
            // The slider comes after the bar and ticks so it is painted over them, and the
            // comments come last.
            slider.Draw(grfx);
            foreach (CommentToRect cmnt in comments)
                cmnt.Draw(grfx);
        }

        // the slider, then the movable comments
        public void IntoMover(Mover mover, int iPos)
        {
            // Going backwards and inserting each comment at iPos leaves the comments in their list
            // order. The slider, inserted last at the same position, stands before them, so the
            // Mover tries it first where they overlap.
            for (int i = comments.Count - 1; i >= 0; i--)
            {
                if (comments[i].Movable)
                    mover.Insert(iPos, comments[i]);
            }
            mover.Insert(iPos, slider);
        }

        public void IntoRegistry(RegistryKey regkey, string name)
        {
            regkey.SetValue(name, new string[nParams] {
                version.ToString(), rcBar.X.ToString(), rcBar.Y.ToString(), rcBar.Width.ToString(),
                rcBar.Height.ToString(), ((int)sideTicks).ToString(), bShowTicks.ToString(),
                nIntervals.ToString(), lenTicks.ToString(), wSlider.ToString(), hSliderTip.ToString(),
                hSlider.ToString(), spaceTicks.ToString(), PositionCoefficient.ToString(),
                comments.Count.ToString() }, RegistryValueKind.MultiString);
            // Each comment gets its own value, named by its index. The count saved as the bar's
            // last item tells FromRegistry how many to read.
            for (int i = 0; i < comments.Count; i++)
            {
                CommentToRect cmnt = comments[i];
                Font fnt = cmnt.Font;
                Color clr = cmnt.Color;
                // Twelve strings: the two coefficients, the text, the font's name, size in points
                // and style, the angle, the color's A, R, G and B, and the movable flag.
                // FromRegistry reads them at the same indices.
                regkey.SetValue(name + "_Comment" + i.ToString(), new string[] {
                    cmnt.XCoefficient.ToString(), cmnt.YCoefficient.ToString(), cmnt.Text,
                    fnt.Name, fnt.SizeInPoints.ToString(), ((int)fnt.Style).ToString(),
                    cmnt.Angle_Degree.ToString(), clr.A.ToString(), clr.R.ToString(), clr.G.ToString(),
                    clr.B.ToString(), cmnt.Movable.ToString() }, RegistryValueKind.MultiString);
            }
        }

        // null when anything saved is missing or of another version
        public static HorTrackBar FromRegistry(Form formSrc, RegistryKey regkey, string name)
        {
            // Any failed conversion or cast ends in the catch. So does a missing comment value,
            // whose null array fails when indexed.
            try
            {
                string[] s = (string[])regkey.GetValue(name);
                if (s == null || s.Length != nParams || Convert.ToInt32(s[0]) != version)
                    return null;
                // The rectangle is read from index 1 on, where X, Y, Width and Height were
                // written; the other items follow in the order IntoRegistry used.
                HorTrackBar bar = new HorTrackBar(formSrc, Auxi_Convert.ToRectangle(s, 1),
                    (Side)Convert.ToInt32(s[5]), Convert.ToBoolean(s[6]), Convert.ToInt32(s[7]),
                    Convert.ToInt32(s[8]), Convert.ToInt32(s[9]), Convert.ToInt32(s[10]),
                    Convert.ToInt32(s[11]), Convert.ToInt32(s[12]), Convert.ToDouble(s[13]));
                // The count saved by IntoRegistry, which names the values _Comment0 up to count -
                // 1.
                int nComments = Convert.ToInt32(s[14]);
                for (int i = 0; i < nComments; i++)
                {
                    string[] c = (string[])regkey.GetValue(name + "_Comment" + i.ToString());
                    bar.AddComment(Convert.ToDouble(c[0]), Convert.ToDouble(c[1]), c[2],
                        Auxi_Convert.ToFont(c, 3), Convert.ToDouble(c[6]), Auxi_Convert.ToColor(c, 7),
                        Convert.ToBoolean(c[11]));
                }
                return bar;
            }
            catch { return null; }
        }
    }
}
