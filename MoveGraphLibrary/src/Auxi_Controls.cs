/*
 * Positions and styles groups of WinForms controls relative to one another. The two-control
 * EvenControls overload does the actual placing: it moves one control so it sits beside a sample
 * control on a chosen side with a given gap. Every other layout method calls it, so each control
 * it places becomes the reference for the next one. ControlsByRows and ControlsByColumns build a
 * grid from a sequence by choosing, for each index, whether to chain from the previous control or
 * from the control one row or column back. The Same* methods copy one size, font or color onto a
 * set of controls, taken either from the first element or from an argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MoveGraphLibrary
{
    public static class Auxi_Controls
    {
        // EvenControls methods
        public static void EvenControls(Control ctrlSample, 
            Control ctrlMove, Side side, int space)
        {
            Rectangle rcSample = ctrlSample.Bounds;
            Point newXY;
            // For E and S only the sample's position matters. For W and N the moved control's own
            // width or height is subtracted, so its far edge ends up space pixels from the sample.
            // Example: sample Bounds (10, 20, 100, 30) with space 5 gives (115, 20) for E and (10,
            // 55) for S, and a 50-wide control placed on W lands at x = 10 - 55 = -45.
            switch (side)
            {
                case Side.E:
                // Any value other than S, W or N is handled as E.
                default:
                    newXY = new Point(rcSample.Right + space, rcSample.Top);
                    break;
                case Side.S:
                    newXY = new Point(rcSample.Left, rcSample.Bottom + space);
                    break;
                case Side.W:
                    newXY = new Point(rcSample.Left - (space + ctrlMove.Width), 
                        rcSample.Top);
                    break;
                case Side.N:
                    newXY = new Point(rcSample.Left, 
                        rcSample.Top - (space + ctrlMove.Height));
                    break;
            }
            ctrlMove.Location = newXY;
        }

        public static void EvenControls(Control[] ctrls, 
            Side side, int space)
        {
            // Each control is placed against the one just moved, so the chain cascades from
            // ctrls[0], which itself stays where it is. An array of zero or one element is left
            // unchanged, because the bound Length-1 is then at most 0.
            for (int i = 0; i < ctrls.Length-1; ++i)
                    // this loop starts from 0
                EvenControls(ctrls[i], ctrls[i + 1], 
                    side, space);
        }
        
        public static void EvenControls(List<Control> ctrls, 
            Side side, int space)
        {
            // This is the same chaining as the array version, and a list with fewer than two
            // controls is left as it is.
            for (int i = 0; i < ctrls.Count-1; ++i)
                    // this loop starts from 0
                EvenControls(ctrls[i], ctrls[i + 1], 
                    side, space);
        }
        
        /// <summary>
        /// The first control is placed against ctrlSample and the rest then chain from it. ctrls
        /// must hold at least one element, since ctrls[0] is read before any check.
        /// </summary>
        public static void EvenControls(Control ctrlSample, Control[] ctrls, 
            Side side, int space)
        {
            // first
            EvenControls(ctrlSample, ctrls[0], 
                side, space);

            // then the rest
            EvenControls(ctrls,side,space);
        }
        
        /// <summary>
        /// This list form follows the same steps as the array form and likewise needs a non-empty
        /// list.
        /// </summary>
        public static void EvenControls(Control ctrlSample, List<Control> ctrls, 
            Side side, int space)
        {
            // first
            EvenControls(ctrlSample, ctrls[0], 
                side, space);

            // then the rest
            EvenControls(ctrls,side,space);
        }

        // ControlsByRows methods
        public static void ControlsByRows(Control[] ctrls, int nColumns, 
            int spaceHor, int spaceVer)
        {
            // Zero becomes 1 and a negative count becomes its absolute value, so the modulo below
            // never divides by zero.
            nColumns = Math.Max(1, Math.Abs(nColumns));
            int columnIndex;

            for (int i = 1; i < ctrls.Length; ++i)
            {
                columnIndex = i % nColumns; // Column

                // Index 0 is the anchor and does not move. A nonzero column puts the control east
                // of its left neighbour. Column zero starts a new row beneath ctrls[i - nColumns],
                // the first control of the row above. Example with nColumns 3: i = 1 and 2 follow
                // ctrls[0] eastward, i = 3 drops below ctrls[0], and i = 4 goes east of ctrls[3].
                if (columnIndex > 0)
                    EvenControls(ctrls[i - 1], ctrls[i], 
                        Side.E, spaceHor);
                else EvenControls(ctrls[i - nColumns], ctrls[i], 
                    Side.S, spaceVer);
            }
        }
        
        public static void ControlsByRows(List<Control> ctrls, int nColumns, 
            int spaceHor, int spaceVer)
        {
            nColumns = Math.Max(1, Math.Abs(nColumns));
            int columnIndex;

            // This is the same grid walk as the array overload above.
            for (int i = 1; i < ctrls.Count; ++i)
            {
                columnIndex = i % nColumns; // Column

                if (columnIndex > 0)
                    EvenControls(ctrls[i - 1], ctrls[i], 
                        Side.E, spaceHor);
                else EvenControls(ctrls[i - nColumns], ctrls[i], 
                    Side.S, spaceVer);
            }
        }

        // ControlsByColumns methods
        public static void ControlsByColumns(Control[] ctrls, int nRows, 
            int spaceHor, int spaceVer)
        {
            // Count clamping works as in ControlsByRows, so nRows is at least 1.
            nRows = Math.Max(1, Math.Abs(nRows));

            int rowIndex;

            for (int i = 1; i < ctrls.Length; ++i)
            {
                rowIndex = i % nRows; // Row

                // This is the transposed grid. A nonzero row index stacks the control below its
                // predecessor, and a zero row index starts a new column east of ctrls[i - nRows],
                // the top of the previous column. With nRows 2, ctrls[2] goes right of ctrls[0]
                // and ctrls[3] goes under ctrls[2].
                if (rowIndex > 0)
                    EvenControls(ctrls[i - 1], ctrls[i], 
                        Side.S, spaceVer);

                else EvenControls(ctrls[i - nRows], ctrls[i], 
                    Side.E, spaceHor);
            }
        }
        
        public static void ControlsByColumns(List<Control> ctrls, int nRows, 
            int spaceHor, int spaceVer)
        {
            nRows = Math.Max(1, Math.Abs(nRows));

            int rowIndex;

            for (int i = 1; i < ctrls.Count; ++i)
            {
                rowIndex = i % nRows; // Row

                if (rowIndex > 0)
                    EvenControls(ctrls[i - 1], ctrls[i], 
                        Side.S, spaceVer);

                else EvenControls(ctrls[i - nRows], ctrls[i], 
                    Side.E, spaceHor);
            }
        }

        // SameSize methods
        public static void SameSize(Control[] ctrls)
        {
            // The first control supplies the size and is not rewritten, and an empty array fails
            // at ctrls[0].
            Size size = ctrls[0].Size;
            for (int i = 1; i < ctrls.Length; ++i) // 1 ~ length-1
                ctrls[i].Size = size;
        }
        
        public static void SameSize(List<Control> ctrls)
        {
            Size size = ctrls[0].Size;
            for (int i = 1; i < ctrls.Count; ++i)
                ctrls[i].Size = size;
        }
        
        public static void SameSize(Control[] ctrls, Size size)
        {
            // With an explicit size every element, including the first, is set, and an empty array
            // does nothing.
            for (int i = 0; i < ctrls.Length; ++i) // 0 ~ length-1
                ctrls[i].Size = size;
        }
        
        public static void SameSize(List<Control> ctrls, Size size)
        {
            for (int i = 0; i < ctrls.Count; ++i)
                ctrls[i].Size = size;
        }

        // SameFont methods
        public static void SameFont(Control[] ctrls)
        {
            // Font is a reference type, so every control ends up sharing the very Font instance
            // held by ctrls[0].
            Font font = ctrls[0].Font;
            for (int i = 1; i < ctrls.Length; ++i)
                ctrls[i].Font = font;
        }
        
        public static void SameFont(List<Control> ctrls)
        {
            Font font = ctrls[0].Font;
            for (int i = 1; i < ctrls.Count; ++i)
                ctrls[i].Font = font;
        }
        
        public static void SameFont(Control[] ctrls, Font font)
        {
            // Each control receives the same font reference that was passed in.
            for (int i = 0; i < ctrls.Length; ++i)
                ctrls[i].Font = font;
        }
        
        public static void SameFont(List<Control> ctrls, Font font)
        {
            for (int i = 0; i < ctrls.Count; ++i)
                ctrls[i].Font = font;
        }

        // SameForeColor methods
        public static void SameForeColor(Control[] ctrls)
        {
            // Color is a value type copied into each control; the first element supplies it and
            // keeps its own.
            Color color = ctrls[0].ForeColor;
            for (int i = 1; i < ctrls.Length; ++i)
                ctrls[i].ForeColor = color;
        }
        
        public static void SameForeColor(List<Control> ctrls)
        {
            Color color = ctrls[0].ForeColor;
            for (int i = 1; i < ctrls.Count; ++i)
                ctrls[i].ForeColor = color;
        }
        
        public static void SameForeColor(Control[] ctrls, Color clr)
        {
            for (int i = 0; i < ctrls.Length; ++i)
                ctrls[i].ForeColor = clr;
        }
        
        public static void SameForeColor(List<Control> ctrls, Color clr)
        {
            for (int i = 0; i < ctrls.Count; ++i)
                ctrls[i].ForeColor = clr;
        }

        // SameBackColor methods
        public static void SameBackColor(Control[] ctrls)
        {
            // This uses the same first-element-as-source pattern as SameForeColor, applied to
            // BackColor.
            Color color = ctrls[0].BackColor;
            for (int i = 1; i < ctrls.Length; ++i)
                ctrls[i].BackColor = color;
        }
        
        public static void SameBackColor(List<Control> ctrls)
        {
            Color color = ctrls[0].BackColor;
            for (int i = 1; i < ctrls.Count; ++i)
                ctrls[i].BackColor = color;
        }
        
        public static void SameBackColor(Control[] ctrls, Color clr)
        {
            for (int i = 0; i < ctrls.Length; ++i)
                ctrls[i].BackColor = clr;
        }
        
        public static void SameBackColor(List<Control> ctrls, Color clr)
        {
            for (int i = 0; i < ctrls.Count; ++i)
                ctrls[i].BackColor = clr;
        }
    }
}
