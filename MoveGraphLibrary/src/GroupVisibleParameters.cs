/*
 * Holds the look of a group's frame and stores it either in the registry, as a fixed array of
 * strings, or in a binary stream, as a fixed sequence of fields. Both readers check the version
 * first and return null on any mismatch or failure, so a caller gets null rather than a partly
 * read object.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The look of a group's frame: the spaces between the elements and the frame (left, top,
    /// right, bottom), the frame, the title and its place along the top line, the back colour with
    /// its transparency, and the font and colour of the elements.
    /// </summary>
    public class GroupVisibleParameters
    {
        private const int version = 606;
        /// <summary>
        /// The number of strings in the registry value; FromRegistry rejects a value of any other
        /// length.
        /// </summary>
        private const int nStrings = 34;

        private long idGroup;
        private bool bTitle;
        private bool bInnerGroups;
        private int[] spaces = new int[] { 6, 6, 6, 6 };
        private bool bShowFrame = true;
        private Color clrFrame = Color.DarkGray;
        private Font fntTitle;
        private Color clrTitle;
        private double coefTitle = 0;
        private int spaceTitleSide = 4;
        private Color clrBack;
        private bool bSpreadInside = false;
        private Font fntElements;
        private Color clrElements;

        /// <summary>
        /// Used only by the readers, which fill the fields themselves; FromFile writes into the
        /// spaces array that the field initializer makes.
        /// </summary>
        private GroupVisibleParameters() { }

        // the defaults come from the form; the back colour is fully transparent
        public GroupVisibleParameters(Form form, string title, long id, bool bHasInnerGroups)
        {
            idGroup = id;
            bTitle = !String.IsNullOrEmpty(title);
            bInnerGroups = bHasInnerGroups;
            fntTitle = form.Font;
            clrTitle = form.ForeColor;
            // Keeping the form's red, green and blue means a later Transparency change shows the
            // form's colour.
            clrBack = Color.FromArgb(0, form.BackColor);
            fntElements = form.Font;
            clrElements = form.ForeColor;
        }

        public bool HasTitle { get { return bTitle; } }

        public bool HasInnerGroups { get { return bInnerGroups; } }

        // a copy of the four spaces: left, top, right, bottom
        public int[] SideSpaces
        {
            // The setter copies too, so the caller's array and this object never share one.
            get { return (int[])spaces.Clone(); }
            set { spaces = (int[])value.Clone(); }
        }

        public bool ShowFrame
        {
            get { return bShowFrame; }
            set { bShowFrame = value; }
        }

        public Color FrameColor
        {
            get { return clrFrame; }
            set { clrFrame = value; }
        }

        public Font TitleFont
        {
            get { return fntTitle; }
            set { fntTitle = value; }
        }

        public Color TitleColor
        {
            get { return clrTitle; }
            set { clrTitle = value; }
        }

        // the title's place along the top line: 0 at the left end, 1 at the right one
        public double TitleAlignmentCoef
        {
            get { return coefTitle; }
            set { coefTitle = value; }
        }

        // the space on each side of the title in the gap of the top line
        public int TitleSideSpace { get { return spaceTitleSide; } }

        // the back colour; its alpha gives the transparency
        public Color GroupBackColor
        {
            get { return clrBack; }
            set { clrBack = value; }
        }

        // 0 for an opaque back colour, 1 for a transparent one
        public double Transparency
        {
            // Example: alpha 255 gives 0; setting 0.25 gives alpha Convert.ToInt32(191.25) = 191
            // and keeps red, green and blue. A value outside 0 to 1 gives an alpha outside 0 to
            // 255, which Color.FromArgb rejects with an exception.
            get { return 1.0 - clrBack.A / 255.0; }
            set { clrBack = Color.FromArgb(Convert.ToInt32(255 * (1.0 - value)), clrBack); }
        }

        // the back colour fills the inner groups too
        public bool BackColorSpreadInside
        {
            get { return bSpreadInside; }
            set { bSpreadInside = value; }
        }

        public Font ElementsFont
        {
            get { return fntElements; }
            set { fntElements = value; }
        }

        public Color ElementsColor
        {
            get { return clrElements; }
            set { clrElements = value; }
        }

        public void IntoRegistry(RegistryKey regkey, string name)
        {
            // Layout: 0 version, 1 ID, 2 and 3 flags, 4 to 7 spaces, 8 frame flag, 9 to 12 frame
            // colour, 13 to 15 title font, 16 to 19 title colour, 20 coefficient, 21 to 24 back
            // colour, 25 spread flag, 26 to 28 elements font, 29 to 32 elements colour, 33 title
            // side space.
            regkey.SetValue(name, new string[nStrings] {
                version.ToString(), idGroup.ToString(), bTitle.ToString(), bInnerGroups.ToString(),
                spaces[0].ToString(), spaces[1].ToString(), spaces[2].ToString(), spaces[3].ToString(),
                bShowFrame.ToString(),
                clrFrame.A.ToString(), clrFrame.R.ToString(), clrFrame.G.ToString(), clrFrame.B.ToString(),
                fntTitle.Name, fntTitle.SizeInPoints.ToString(), ((int)fntTitle.Style).ToString(),
                clrTitle.A.ToString(), clrTitle.R.ToString(), clrTitle.G.ToString(), clrTitle.B.ToString(),
                coefTitle.ToString(),
                clrBack.A.ToString(), clrBack.R.ToString(), clrBack.G.ToString(), clrBack.B.ToString(),
                bSpreadInside.ToString(),
                fntElements.Name, fntElements.SizeInPoints.ToString(), ((int)fntElements.Style).ToString(),
                clrElements.A.ToString(), clrElements.R.ToString(), clrElements.G.ToString(), clrElements.B.ToString(),
                spaceTitleSide.ToString() },
                RegistryValueKind.MultiString);
        }

        // null when the value is missing, of another length or of another version
        public static GroupVisibleParameters FromRegistry(RegistryKey regkey, string name)
        {
            try
            {
                // A value of another kind makes the cast throw, and any parse failure lands in the
                // catch; both give null.
                string[] s = (string[])regkey.GetValue(name);
                if (s == null || s.Length != nStrings || Convert.ToInt32(s[0]) != version)
                    return null;

                GroupVisibleParameters gvp = new GroupVisibleParameters();
                gvp.idGroup = Convert.ToInt64(s[1]);
                gvp.bTitle = Convert.ToBoolean(s[2]);
                gvp.bInnerGroups = Convert.ToBoolean(s[3]);
                gvp.spaces = new int[] { Convert.ToInt32(s[4]), Convert.ToInt32(s[5]),
                                         Convert.ToInt32(s[6]), Convert.ToInt32(s[7]) };
                gvp.bShowFrame = Convert.ToBoolean(s[8]);
                // Each reader is given the start index of a group that IntoRegistry wrote: four
                // strings A, R, G, B for a colour, and three for a font (name, size in points,
                // style).
                gvp.clrFrame = Auxi_Convert.ToColor(s, 9);
                gvp.fntTitle = Auxi_Convert.ToFont(s, 13);
                gvp.clrTitle = Auxi_Convert.ToColor(s, 16);
                gvp.coefTitle = Convert.ToDouble(s[20]);
                gvp.clrBack = Auxi_Convert.ToColor(s, 21);
                gvp.bSpreadInside = Convert.ToBoolean(s[25]);
                gvp.fntElements = Auxi_Convert.ToFont(s, 26);
                gvp.clrElements = Auxi_Convert.ToColor(s, 29);
                gvp.spaceTitleSide = Convert.ToInt32(s[33]);
                return gvp;
            }
            catch { return null; }
        }

        /// <summary>
        /// Fields go in the order in which FromFile reads them; if the two orders differ, every
        /// later field is misread.
        /// </summary>
        public void IntoFile(BinaryWriter bw)
        {
            bw.Write(version);
            bw.Write(idGroup);
            bw.Write(bTitle);
            bw.Write(bInnerGroups);
            for (int i = 0; i < 4; i++)
                bw.Write(spaces[i]);
            bw.Write(bShowFrame);
            Auxi_IO.Write_Color(bw, clrFrame);
            Auxi_IO.Write_Font(bw, fntTitle);
            Auxi_IO.Write_Color(bw, clrTitle);
            bw.Write(coefTitle);
            Auxi_IO.Write_Color(bw, clrBack);
            bw.Write(bSpreadInside);
            Auxi_IO.Write_Font(bw, fntElements);
            Auxi_IO.Write_Color(bw, clrElements);
            bw.Write(spaceTitleSide);
        }

        // null when the version is another one
        public static GroupVisibleParameters FromFile(BinaryReader br)
        {
            try
            {
                // There is no length check, so the version is the only guard before the fields are
                // read; a stream that ends early throws and gives null.
                if (br.ReadInt32() != version)
                    return null;

                GroupVisibleParameters gvp = new GroupVisibleParameters();
                gvp.idGroup = br.ReadInt64();
                gvp.bTitle = br.ReadBoolean();
                gvp.bInnerGroups = br.ReadBoolean();
                // The four spaces fill the array made by the field initializer.
                for (int i = 0; i < 4; i++)
                    gvp.spaces[i] = br.ReadInt32();
                gvp.bShowFrame = br.ReadBoolean();
                gvp.clrFrame = Auxi_IO.Read_Color(br);
                gvp.fntTitle = Auxi_IO.Read_Font(br);
                gvp.clrTitle = Auxi_IO.Read_Color(br);
                gvp.coefTitle = br.ReadDouble();
                gvp.clrBack = Auxi_IO.Read_Color(br);
                gvp.bSpreadInside = br.ReadBoolean();
                gvp.fntElements = Auxi_IO.Read_Font(br);
                gvp.clrElements = Auxi_IO.Read_Color(br);
                gvp.spaceTitleSide = br.ReadInt32();
                return gvp;
            }
            catch { return null; }
        }
    }
}
