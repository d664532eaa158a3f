/*
 * Blends two colours channel by channel, alpha included, in proportion to a coefficient.
 */
using System;
using System.Drawing;

namespace MoveGraphLibrary
{
    public static class Auxi_Colours
    {
        // The colour at coef between two colours: clr0 at 0, clr1 at 1
        public static Color IntermediateClr(double coef, Color clr0, Color clr1)
        {
            return Color.FromArgb(Between(coef, clr0.A, clr1.A), Between(coef, clr0.R, clr1.R),
                                  Between(coef, clr0.G, clr1.G), Between(coef, clr0.B, clr1.B));
        }

        private static int Between(double coef, int c0, int c1)
        {
            // Example: coef 0.25 between 0 and 200 gives 50. A coef outside 0 to 1 goes past both
            // ends, and Color.FromArgb throws if a channel leaves 0 to 255.
            return Convert.ToInt32(c0 + coef * (c1 - c0));
        }
    }
}
