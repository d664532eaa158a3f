using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The slider of a HorTrackBar: a drag moves it along the bar, from coefficient 0 at the
    /// bar's left end to 1 at its right end.
    /// </summary>
    public class HorTrackBarSlider : GraphicalObject
    {
        private HorTrackBar bar;
        private double coef;

        public HorTrackBarSlider(HorTrackBar trackbar, double coefPosition)
        {
            bar = trackbar;
            PositionCoefficient = coefPosition;
        }

        public double PositionCoefficient
        {
            get { return coef; }
            set { coef = Math.Min(Math.Max(0, value), 1); }
        }

        // the x of the slider's middle
        internal int X
        {
            get { return bar.BarArea.Left + Convert.ToInt32(coef * bar.BarArea.Width); }
        }

        // the slider's rectangle: its tip touches the bar on the bar's side of the ticks
        internal Rectangle Area
        {
            get
            {
                Rectangle rcBar = bar.BarArea;
                int y = (bar.TicksSide == Side.N) ? rcBar.Bottom + 1 - bar.SliderHeight : rcBar.Top - 1;
                return new Rectangle(X - bar.SliderWidth / 2, y, bar.SliderWidth, bar.SliderHeight);
            }
        }

        public void Draw(Graphics grfx)
        {
            Rectangle rc = Area;
            int yTip = (bar.TicksSide == Side.N) ? rc.Top : rc.Bottom;
            int yBase = (bar.TicksSide == Side.N) ? rc.Top + bar.SliderTip : rc.Bottom - bar.SliderTip;
            int yEnd = (bar.TicksSide == Side.N) ? rc.Bottom : rc.Top;
            Point[] pts = new Point[] { new Point(X, yTip), new Point(rc.Right, yBase),
                new Point(rc.Right, yEnd), new Point(rc.Left, yEnd), new Point(rc.Left, yBase) };
            grfx.FillPolygon(SystemBrushes.Control, pts);
            grfx.DrawPolygon(SystemPens.ControlDarkDark, pts);
        }

        public override void DefineCover()
        {
            cover = new Cover(new CoverNode[] { new CoverNode(0, Area, Cursors.SizeWE) });
        }

        // the slider's own place is set by the bar
        public override void Move(int dx, int dy)
        {
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            if (catcher != MouseButtons.Left)
                return false;
            PositionCoefficient = (X + dx - bar.BarArea.Left) / (double)bar.BarArea.Width;
            return true;
        }
    }
}
