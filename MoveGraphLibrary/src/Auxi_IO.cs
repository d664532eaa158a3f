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
            int w = br.ReadInt32();
            return new Size(w, br.ReadInt32());
        }

        public static Point Read_Point(BinaryReader br)
        {
            int x = br.ReadInt32();
            return new Point(x, br.ReadInt32());
        }

        public static void Write_Rectangle(BinaryWriter bw, Rectangle rc)
        {
            bw.Write(rc.X);
            bw.Write(rc.Y);
            Write_Size(bw, rc.Size);
        }

        public static Rectangle Read_Rectangle(BinaryReader br)
        {
            Point pt = Read_Point(br);
            return new Rectangle(pt, Read_Size(br));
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
            string name = br.ReadString();
            float size = br.ReadSingle();
            return new Font(name, size, (FontStyle)br.ReadInt32());
        }

        public static void Write_Color(BinaryWriter bw, Color clr)
        {
            bw.Write(clr.ToArgb());
        }

        public static Color Read_Color(BinaryReader br)
        {
            return Color.FromArgb(br.ReadInt32());
        }
    }
}
