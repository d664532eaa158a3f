using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Drawing
    {
        /// <summary>
        /// Draws a text turned by the angle (degrees, counterclockwise) around the anchor point, at
        /// which the basis point of the text's rectangle is put.
        /// </summary>
        public static void DrawText(Graphics grfx, string txt, Font fnt, double angleDegree,
            Color clr, Point ptAnchor, TextBasis basis)
        {
            SizeF size = grfx.MeasureString(txt, fnt);
            int iBasis = (int)basis;
            float x = -size.Width * (iBasis % 3) / 2;
            float y = -size.Height * (iBasis / 3) / 2;

            GraphicsState state = grfx.Save();
            grfx.TranslateTransform(ptAnchor.X, ptAnchor.Y);
            grfx.RotateTransform(-(float)angleDegree);
            using (SolidBrush brush = new SolidBrush(clr))
            {
                grfx.DrawString(txt, fnt, brush, x, y);
            }
            grfx.Restore(state);
        }

        // Draws a text beside a control's side, centred on it, space pixels away
        public static void DrawTextToControl(Graphics grfx, Control ctrl, Side side, int space,
            string txt, Font fnt, Color clr)
        {
            Rectangle rc = ctrl.Bounds;
            Point ptMid = Auxi_Geometry.Middle(rc);
            switch (side)
            {
                case Side.N:
                    DrawText(grfx, txt, fnt, 0, clr, new Point(ptMid.X, rc.Top - space), TextBasis.S);
                    break;
                case Side.S:
                    DrawText(grfx, txt, fnt, 0, clr, new Point(ptMid.X, rc.Bottom + space), TextBasis.N);
                    break;
                case Side.W:
                    DrawText(grfx, txt, fnt, 0, clr, new Point(rc.Left - space, ptMid.Y), TextBasis.E);
                    break;
                case Side.E:
                default:
                    DrawText(grfx, txt, fnt, 0, clr, new Point(rc.Right + space, ptMid.Y), TextBasis.W);
                    break;
            }
        }
    }
}
