using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A sample text with its nine basis points marked: nodes 0 to 8 are those points in
    /// TextBasis order, node 9 the text itself. A left-button drag moves the anchor, at which the
    /// chosen basis point stands; a right-button drag turns the text around it.
    /// </summary>
    public class SpottedTextSample : GraphicalObject
    {
        private const int radiusSpot = 4;

        private Form form;
        private Point ptAnchor;
        private TextBasis basis;
        private string m_text;
        private Font m_font;
        private double angleDegree;
        private Color m_color;

        public SpottedTextSample(Form formSrc, Point anchor, TextBasis tb, string txt, Font fnt,
            double angleDeg, Color clr)
        {
            form = formSrc;
            ptAnchor = anchor;
            basis = tb;
            m_text = txt;
            m_font = fnt;
            angleDegree = angleDeg;
            m_color = clr;
        }

        public Point AnchorPoint { get { return ptAnchor; } }

        // the angle in radians; a positive angle moves towards the Y axis
        public double Angle { get { return angleDegree * Math.PI / 180; } }

        public double Angle_Degree { get { return angleDegree; } }

        // the basis point that stands at the anchor; the text stays where it is
        public TextBasis TextBasis
        {
            get { return basis; }
            set
            {
                ptAnchor = BasisPoints[(int)value];
                basis = value;
            }
        }

        public void Relocate(Point anchor, TextBasis tb, double angleDeg)
        {
            ptAnchor = anchor;
            basis = tb;
            angleDegree = angleDeg;
        }

        private Point[] BasisPoints
        {
            get
            {
                return Auxi_Geometry.TextBasisPoints(ptAnchor, basis,
                    Auxi_Geometry.MeasureString(form, m_text, m_font), angleDegree);
            }
        }

        public void Draw(Graphics grfx)
        {
            Auxi_Drawing.DrawText(grfx, m_text, m_font, angleDegree, m_color, ptAnchor, basis);
            Point[] pts = BasisPoints;
            for (int i = 0; i < pts.Length; i++)
            {
                Rectangle rc = new Rectangle(pts[i].X - radiusSpot, pts[i].Y - radiusSpot, 2 * radiusSpot, 2 * radiusSpot);
                grfx.FillEllipse(i == (int)basis ? Brushes.Red : Brushes.LightGray, rc);
                grfx.DrawEllipse(Pens.DarkGray, rc);
            }
        }

        public override void DefineCover()
        {
            Point[] pts = BasisPoints;
            CoverNode[] nodes = new CoverNode[pts.Length + 1];
            for (int i = 0; i < pts.Length; i++)
                nodes[i] = new CoverNode(i, pts[i], radiusSpot + 1);
            nodes[pts.Length] = new CoverNode(pts.Length, Auxi_Geometry.RectangleAround(pts));
            cover = new Cover(nodes);
        }

        public override void Move(int dx, int dy)
        {
            ptAnchor.Offset(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons catcher)
        {
            if (catcher == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            if (catcher == MouseButtons.Right)
            {
                double angleNow = Math.Atan2(ptM.Y - ptAnchor.Y, ptM.X - ptAnchor.X);
                double angleBefore = Math.Atan2(ptM.Y - dy - ptAnchor.Y, ptM.X - dx - ptAnchor.X);
                angleDegree += (angleNow - angleBefore) * 180 / Math.PI;
                return true;
            }
            return false;
        }
    }
}
