using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    // Restores values from the strings in which they were saved, starting at index i
    public static class Auxi_Convert
    {
        public static Point ToPoint(string[] strs, int i)
        {
            return new Point(Convert.ToInt32(strs[i]), Convert.ToInt32(strs[i + 1]));
        }

        public static Size ToSize(string[] strs, int i)
        {
            return new Size(Convert.ToInt32(strs[i]), Convert.ToInt32(strs[i + 1]));
        }

        public static Rectangle ToRectangle(string[] strs, int i)
        {
            return new Rectangle(ToPoint(strs, i), ToSize(strs, i + 2));
        }

        // name, size in points, style
        public static Font ToFont(string[] strs, int i)
        {
            return new Font(strs[i], Convert.ToSingle(strs[i + 1]), (FontStyle)Convert.ToInt32(strs[i + 2]));
        }

        // A, R, G, B
        public static Color ToColor(string[] strs, int i)
        {
            return Color.FromArgb(Convert.ToInt32(strs[i]), Convert.ToInt32(strs[i + 1]),
                                  Convert.ToInt32(strs[i + 2]), Convert.ToInt32(strs[i + 3]));
        }
    
        // The formats in which a scale shows its values
        public static string[] valueformats = new string[] { "F0", "F1", "F2", "F3", "F4", "E1", "E2", "E3" };

        // A colour's parts, each in its own row
        public static string ClrToStr(Color clr, ColorStr look)
        {
            return "A = " + clr.A + "\nR = " + clr.R + "\nG = " + clr.G + "\nB = " + clr.B;
        }

        // A font's name, size and style, each in its own row
        public static string FontInDetails(Font fnt)
        {
            return fnt.Name + "\n" + fnt.SizeInPoints + " pt\n" + fnt.Style;
        }

        /// <summary>
        /// Reads a number from a text; when the text is no number, the answer is false and, if
        /// asked, a message names the value that was wanted.
        /// </summary>
        public static bool GetDouble(string txt, string nameValue, out double dbl, bool bShowMessage)
        {
            if (Double.TryParse(txt, out dbl))
                return true;
            if (bShowMessage)
                MessageBox.Show("\"" + txt + "\" is not a number", nameValue,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
