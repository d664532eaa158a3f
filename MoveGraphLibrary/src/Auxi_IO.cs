/*
 * Each Read_ method reads the fields in the order its Write_ counterpart writes them, so data read
 * back must follow the same sequence of calls.
 */
using System;
using System.Drawing;
using System.IO;

namespace MoveGraphLibrary
{
    // Writes values into a binary file and reads them back in the same order
    public static class Auxi_IO
    {
        public static void Write_Size(BinaryWriter bw, Size size)
        {
            bw.Write(size.Width);
            bw.Write(size.Height);
        }

        public static Size Read_Size(BinaryReader br)
        {
            return new Size(br.ReadInt32(), br.ReadInt32());
        }

        public static Point Read_Point(BinaryReader br)
        {
            return new Point(br.ReadInt32(), br.ReadInt32());
        }

        /// <summary>
        /// Writes X, Y, Width, Height, which Read_Rectangle reads back as a point and then a size.
        /// </summary>
        public static void Write_Rectangle(BinaryWriter bw, Rectangle rc)
        {
            bw.Write(rc.X);
            bw.Write(rc.Y);
            Write_Size(bw, rc.Size);
        }

        public static Rectangle Read_Rectangle(BinaryReader br)
        {
            // Arguments are evaluated left to right, so the point is read before the size,
            // matching the order written.
            return new Rectangle(Read_Point(br), Read_Size(br));
        }

        // name, size in points, style
        public static void Write_Font(BinaryWriter bw, Font fnt)
        {
            bw.Write(fnt.Name);
            bw.Write(fnt.SizeInPoints);
            bw.Write((int)fnt.Style);
        }

        public static Font Read_Font(BinaryReader br)
        {
            return new Font(br.ReadString(), br.ReadSingle(), (FontStyle)br.ReadInt32());
        }

        public static void Write_Color(BinaryWriter bw, Color clr)
        {
            // Stores the whole colour, alpha included, as one packed int that Color.FromArgb
            // unpacks.
            bw.Write(clr.ToArgb());
        }

        public static Color Read_Color(BinaryReader br)
        {
            return Color.FromArgb(br.ReadInt32());
        }
    }
}
