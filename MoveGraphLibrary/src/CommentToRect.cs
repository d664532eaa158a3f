using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A text comment tied to a parent rectangle: its centre is set by X and Y coefficients, 0 and
    /// 1 at the rectangle's sides and beyond them outside, so the comment follows the rectangle.
    /// The text is turned by an angle in degrees; a positive angle moves towards the Y axis.
    /// </summary>
    public class CommentToRect : GraphicalObject
    {
        private Form form;
        private Rectangle rcParent;
        private double xCoef, yCoef;
        private string m_text;
        private Font m_font;
        private double m_angle;
        private Color m_color;

        public CommentToRect(Form frm, Rectangle rcPar, double xCoefficient, double yCoefficient,
            string txt, Font fnt, double angleDegree, Color clr)
        {
            form = frm;
            rcParent = rcPar;
            xCoef = xCoefficient;
            yCoef = yCoefficient;
            m_text = txt;
            m_font = fnt;
            m_angle = angleDegree;
            m_color = clr;
        }

        public CommentToRect(Form frm, Rectangle rcPar, Point pt, string txt, Font fnt,
            double angleDegree, Color clr)
            : this(frm, rcPar, Auxi_Geometry.CoefficientByCoor(rcPar.Left, rcPar.Right, pt.X),
                   Auxi_Geometry.CoefficientByCoor(rcPar.Top, rcPar.Bottom, pt.Y), txt, fnt, angleDegree, clr) { }

        // the parent rectangle; the coefficients stay, so the comment moves with it
        public Rectangle ParentRect
        {
            get { return rcParent; }
            set { rcParent = value; DefineCover(); }
        }

        public double XCoefficient { get { return xCoef; } }

        public double YCoefficient { get { return yCoef; } }

        public void NewLocationByCoefficients(double xCoefficient, double yCoefficient)
        {
            xCoef = xCoefficient;
            yCoef = yCoefficient;
        }

        // the centre of the text
        public Point Location
        {
            get
            {
                return new Point(rcParent.Left + Convert.ToInt32(xCoef * rcParent.Width),
                                 rcParent.Top + Convert.ToInt32(yCoef * rcParent.Height));
            }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public double Angle_Degree
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        // the size of the text before it is turned
        public SizeF SizeF
        {
            get { return Auxi_Geometry.MeasureString(form, m_text, m_font); }
        }

        // the rectangle around the turned text
        public Rectangle RectAround
        {
            get
            {
                SizeF size = SizeF;
                double angle = m_angle * Math.PI / 180;
                double cos = Math.Abs(Math.Cos(angle));
                double sin = Math.Abs(Math.Sin(angle));
                int w = Convert.ToInt32(size.Width * cos + size.Height * sin);
                int h = Convert.ToInt32(size.Width * sin + size.Height * cos);
                Point pt = Location;
                return new Rectangle(pt.X - w / 2, pt.Y - h / 2, w, h);
            }
        }

        public int PositionsInMover { get { return 1; } }

        public void Draw(Graphics grfx)
        {
            if (Visible)
                Auxi_Drawing.DrawText(grfx, m_text, m_font, m_angle, m_color, Location, TextBasis.M);
        }

        // one node over the text; a comment that is not movable can't be caught
        public override void DefineCover()
        {
            cover = new Cover(new CoverNode[] { new CoverNode(0, RectAround) });
            if (!Movable)
                cover.SetFreedom(MovementFreedom.Freeze);
        }

        // the coefficients follow the new place of the centre
        public override void Move(int dx, int dy)
        {
            Point pt = Location;
            xCoef = Auxi_Geometry.CoefficientByCoor(rcParent.Left, rcParent.Right, pt.X + dx);
            yCoef = Auxi_Geometry.CoefficientByCoor(rcParent.Top, rcParent.Bottom, pt.Y + dy);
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
