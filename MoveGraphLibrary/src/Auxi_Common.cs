using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Common
    {
        // What the library is, for its logo's tooltip and its About form
        public const string LogoText = "MoveGraphLibrary: graphical objects and controls that the user moves and resizes with the mouse.";

        /// <summary>
        /// The screen location of a form near a screen point, shifted by space: moved back so that
        /// the form ends by xRight and yBottom, but never above or left of the screen's corner.
        /// </summary>
        public static Point FormPosition(Form form, Point ptScreen, int xRight, int yBottom, int space)
        {
            int x = Math.Min(ptScreen.X + space, xRight - form.Width);
            int y = Math.Min(ptScreen.Y + space, yBottom - form.Height);
            return new Point(Math.Max(0, x), Math.Max(0, y));
        }
    }
}
