/*
 * Checks the Auxi_Controls helpers on buttons whose widths grow by one pixel each. The helpers
 * chain the buttons westward with a gap and lay them out in rows or columns from the first
 * button's place. They also copy the first control's size, font and colours to the rest, or set
 * given ones on all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class AuxiControlsTests
    {
        /// <summary>
        /// Button i is 40 + i wide and 20 high; only the first is placed, at (100, 100), since the
        /// helpers lay out the rest from it.
        /// </summary>
        private static Control[] Buttons(int n)
        {
            Control[] ctrls = new Control[n];
            for (int i = 0; i < n; i++)
                ctrls[i] = new Button() { Bounds = new Rectangle(0, 0, 40 + i, 20) };
            ctrls[0].Location = new Point(100, 100);
            return ctrls;
        }

        [Fact]
        public void ChainRowsAndColumns()
        {
            Control[] ctrls = Buttons(3);
            Auxi_Controls.EvenControls(ctrls, Side.W, 5);
            // Each next button goes left of the previous with a gap of 5: 100 − 5 − 41 = 54, then
            // 54 − 5 − 42.
            Assert.Equal(new Point(100 - 5 - 41, 100), ctrls[1].Location);
            Assert.Equal(new Point(100 - 5 - 41 - 5 - 42, 100), ctrls[2].Location);

            ctrls = Buttons(5);
            Auxi_Controls.ControlsByRows(ctrls, 3, 4, 6);
            // Three per row with gaps 4 and 6: x = 100 + 40 + 4 = 144.
            Assert.Equal(new Point(144, 100), ctrls[1].Location);
            Assert.Equal(new Point(100, 126), ctrls[3].Location);
            // The second row starts at y 100 + 20 + 6 = 126, and its second button follows the
            // 43-wide first at 100 + 43 + 4.
            Assert.Equal(new Point(147, 126), ctrls[4].Location);

            ctrls = Buttons(5);
            Auxi_Controls.ControlsByColumns(new List<Control>(ctrls), 2, 4, 6);
            Assert.Equal(new Point(100, 126), ctrls[1].Location);
            // A column's x follows the width of the previous column's top button: 100 + 40 + 4 =
            // 144, not the wider 41.
            Assert.Equal(new Point(144, 100), ctrls[2].Location);
            Assert.Equal(new Point(144, 126), ctrls[3].Location);
            // The third column: 144 + 42 + 4 = 190.
            Assert.Equal(new Point(190, 100), ctrls[4].Location);
        }

        [Fact]
        public void SameSizeFontAndColours()
        {
            Control[] ctrls = Buttons(3);
            Font font = new Font(FontFamily.GenericMonospace, 17);
            ctrls[0].Font = font;
            ctrls[0].ForeColor = Color.Red;
            ctrls[0].BackColor = Color.Yellow;

            Auxi_Controls.SameSize(ctrls);
            Auxi_Controls.SameFont(ctrls);
            Auxi_Controls.SameForeColor(ctrls);
            Auxi_Controls.SameBackColor(ctrls);
            foreach (Control ctrl in ctrls)
            {
                // All three take the first button's 40 by 20.
                Assert.Equal(new Size(40, 20), ctrl.Size);
                Assert.Same(font, ctrl.Font);
                Assert.Equal(Color.Red, ctrl.ForeColor);
                Assert.Equal(Color.Yellow, ctrl.BackColor);
            }

            Auxi_Controls.SameSize(new List<Control>(ctrls), new Size(30, 30));
            Auxi_Controls.SameBackColor(ctrls, Color.Blue);
            Assert.Equal(new Size(30, 30), ctrls[0].Size);
            // The overloads with a value set it on every control, not just the first.
            Assert.Equal(Color.Blue, ctrls[2].BackColor);
        }
    }
}
