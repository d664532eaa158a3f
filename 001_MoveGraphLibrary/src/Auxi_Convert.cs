using System;
using System.Drawing;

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
    }
}
