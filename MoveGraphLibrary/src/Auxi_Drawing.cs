using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Drawing
    {
        /// <summary>
        /// Draws a text turned by the angle in degrees around the anchor point, at which the basis
        /// point of the text's rectangle is put; a positive angle moves towards the Y axis.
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
            grfx.RotateTransform((float)angleDegree);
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
    
        /// <summary>
        /// Draws a group's frame with rounded corners: the back colour with its transparency
        /// inside, the frame line only when ShowFrame, and the title in a gap of the top line.
        /// </summary>
        public static void CurvedFrameWithTitle(Graphics grfx, Rectangle rcFrame,
            GroupVisibleParameters vispars, string title)
        {
            int diam = Math.Max(2, Math.Min(12, Math.Min(rcFrame.Width, rcFrame.Height) / 2));
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rcFrame.Left, rcFrame.Top, diam, diam, 180, 90);
                path.AddArc(rcFrame.Right - diam, rcFrame.Top, diam, diam, 270, 90);
                path.AddArc(rcFrame.Right - diam, rcFrame.Bottom - diam, diam, diam, 0, 90);
                path.AddArc(rcFrame.Left, rcFrame.Bottom - diam, diam, diam, 90, 90);
                path.CloseFigure();

                using (SolidBrush brush = new SolidBrush(vispars.GroupBackColor))
                {
                    grfx.FillPath(brush, path);
                }

                Rectangle rcGap = Rectangle.Empty;
                if (!String.IsNullOrEmpty(title))
                {
                    Size sizeTitle = Size.Ceiling(grfx.MeasureString(title, vispars.TitleFont));
                    rcGap = Auxi_Geometry.CurvedFrameGapArea(rcFrame, vispars.TitleAlignmentCoef,
                        sizeTitle, vispars.TitleSideSpace);
                }
                if (vispars.ShowFrame)
                {
                    Region clip = grfx.Clip;
                    grfx.SetClip(rcGap, CombineMode.Exclude);
                    using (Pen pen = new Pen(vispars.FrameColor))
                    {
                        grfx.DrawPath(pen, path);
                    }
                    grfx.Clip = clip;
                }
                if (!String.IsNullOrEmpty(title))
                {
                    DrawText(grfx, title, vispars.TitleFont, 0, vispars.TitleColor,
                        Auxi_Geometry.Middle(rcGap), TextBasis.M);
                }
            }
        }
    }
}
