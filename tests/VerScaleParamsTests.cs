/*
 * Drives the Form_VerScaleParams dialog against a Scale on an owner form and asserts that the
 * scale follows each edit. Edits are made by typing into controls, clicking buttons and menu
 * items, and raising mouse events on the dialog through Ui. Private fields (mover, groupLines) are
 * read by reflection so tests can find screen spots and group frames. The dialog keeps its layout
 * in the registry, so each test clears it before and after running, and a saved layout cannot leak
 * between tests.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class VerScaleParamsTests
    {
        /// <summary>
        /// nRenewed counts calls of the callback passed to InitParams, and nChanged counts the
        /// dialog's Changed events.
        /// </summary>
        private class ScaleForm : Form
        {
            public Scale scale;
            public int nRenewed = 0, nChanged = 0;

            public ScaleForm()
            {
                ClientSize = new Size(400, 300);
                scale = new Scale(this, new Rectangle(100, 40, 250, 200), new Rectangle(99, 40, 1, 200));
                scale.ValueLT = 100;
                scale.ValueRB = 0;
            }

            public Form_VerScaleParams Open()
            {
                // InitParams and the Changed hookup come before Show, so every edit made
                // afterwards is counted.
                Form_VerScaleParams dlg = new Form_VerScaleParams(null);
                dlg.InitParams(scale, "Scale", delegate { nRenewed++; });
                dlg.Changed += delegate { nChanged++; };
                dlg.Show(this);
                return dlg;
            }
        }

        /// <summary>
        /// The search is recursive through nested groups and takes the first match; a missing name
        /// throws on the index.
        /// </summary>
        private static T Find<T>(Form dlg, string name) where T : Control
        {
            return (T)dlg.Controls.Find(name, true)[0];
        }

        private static void Enter(Form dlg, string name, string txt)
        {
            TextBox box = Find<TextBox>(dlg, name);
            box.Text = txt;
            // A value typed into these boxes is applied on the Enter key, so the key press is
            // raised after setting Text.
            Ui.Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void ValuesAndGridFromTheDialog()
        {
            Ui.ClearDialogLayout("Form_VerScaleParams");
            using (ScaleForm form = new ScaleForm())
            {
                form.Show();
                Form_VerScaleParams dlg = form.Open();
                // The scale points to its open dialog, and closing the dialog clears that link.
                Assert.Same(dlg, form.scale.VerParamsForm);

                Enter(dlg, "textLT", "150");
                Assert.Equal(150, form.scale.ValueLT);
                Assert.Equal(1, form.nChanged);

                Find<RadioButton>(dlg, "radioStep").Checked = true;
                Assert.Equal(GridOrigin.ByStep, form.scale.GridOrigin);
                Enter(dlg, "textStep", "40");
                Assert.Equal(40, form.scale.GridStep);

                Find<CheckBox>(dlg, "checkAdjustLT").Checked = true;
                // With step 40 and LT (150) above RB (0), adjusting LT moves it outward, upward,
                // to 160, and the text box is refreshed to match.
                Assert.Equal(160, form.scale.ValueLT);
                Assert.Equal("160", Find<TextBox>(dlg, "textLT").Text);

                Find<Button>(dlg, "btnSwapValues").PerformClick();
                // After the swap LT is 0, which is already on the grid, so the still-active
                // adjustment leaves it there.
                Assert.Equal(0, form.scale.ValueLT);
                Assert.Equal(160, form.scale.ValueRB);

                // Index 2 of the combo box is expected to mean "F2", and the RB box is redrawn as
                // "160.00".
                Find<ComboBox>(dlg, "comboFormat").SelectedIndex = 2;
                Assert.Equal("F2", form.scale.ValuesFormat);
                Assert.Equal("160.00", Find<TextBox>(dlg, "textRB").Text);

                dlg.Close();
                Assert.Null(form.scale.VerParamsForm);
            }
            Ui.ClearDialogLayout("Form_VerScaleParams");
        }

        [Fact]
        public void TicksVisibilityAndCommentsFromTheDialog()
        {
            Ui.ClearDialogLayout("Form_VerScaleParams");
            using (ScaleForm form = new ScaleForm())
            {
                form.Show();
                Form_VerScaleParams dlg = form.Open();

                // These boxes apply on a change of Text without an Enter key; a sub-tick length of
                // 20 is expected to be held to the tick length of 9.
                Find<TextBox>(dlg, "posintTicksLen").Text = "9";
                Find<TextBox>(dlg, "posintSubTicksLen").Text = "20";
                Assert.Equal(9, form.scale.TicksLen);
                Assert.Equal(9, form.scale.SubTicksLen);
                Find<NumericUpDown>(dlg, "numericSubIntervals").Value = 4;
                Assert.Equal(4, form.scale.SubIntervals);

                CheckBox check = Find<CheckBox>(dlg, "checkMainLine");
                check.Checked = false;
                // The check box is applied through its mouse-click handler, so that event is
                // raised after Checked is changed.
                Ui.Raise(check, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.False(form.scale.ShowLine);

                Find<Button>(dlg, "btnFlipTicks").PerformClick();
                Assert.Equal(Side.E, form.scale.TicksSide);

                Find<TextBox>(dlg, "textNewComment").Text = "Axis";
                Find<Button>(dlg, "btnAdd").PerformClick();
                Assert.Single(form.scale.Comments);
                Assert.Equal("Axis", form.scale.Comments[0].Text);
                // The added comment is expected to start left of the scale's frame, and the
                // InitParams callback has run once by this point.
                Assert.True(form.scale.Comments[0].Location.X < form.scale.Frame.Left);
                Assert.Equal(1, form.nRenewed);

                ListView list = Find<ListView>(dlg, "listComments");
                list.Items[0].Checked = false;
                Assert.False(form.scale.Comments[0].Visible);

                // Modify and Delete act on the selected list item; Modify takes its new text from
                // the same box that Add uses.
                list.Items[0].Selected = true;
                Find<TextBox>(dlg, "textNewComment").Text = "Values";
                Find<Button>(dlg, "btnModify").PerformClick();
                Assert.Equal("Values", form.scale.Comments[0].Text);

                list.Items[0].Selected = true;
                Find<Button>(dlg, "btnDelete").PerformClick();
                Assert.Empty(form.scale.Comments);
                // Only a lower bound on Changed events is asserted, across the eight or more edits
                // above.
                Assert.True(form.nChanged >= 8);
                dlg.Close();
            }
            Ui.ClearDialogLayout("Form_VerScaleParams");
        }

        [Fact]
        public void SampleSetsTheNumbersAndTheLayoutIsKept()
        {
            Ui.ClearDialogLayout("Form_VerScaleParams");
            using (ScaleForm form = new ScaleForm())
            {
                form.Show();
                Form_VerScaleParams dlg = form.Open();
                // mover[0] holds the text sample and mover[1] the scale sketch, as the casts
                // require.
                Mover mover = (Mover)typeof(Form_VerScaleParams).GetField("mover",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                SpottedTextSample sample = (SpottedTextSample)mover[0].Source;
                ScaleSketch sketch = (ScaleSketch)mover[1].Source;

                // the north-west spot becomes the numbers' rotation centre
                Point[] spots = new Point[9];
                // Every client pixel is tried with Catch, and the first hit on each of nodes 0 to
                // 8 of object 0 is kept; Release afterwards drops the last catch.
                for (int y = 0; y < dlg.ClientSize.Height; y++)
                    for (int x = 0; x < dlg.ClientSize.Width; x++)
                        if (mover.Catch(new Point(x, y), MouseButtons.Left) && mover.CaughtObject == 0
                            && mover.CaughtNode < 9 && spots[mover.CaughtNode].IsEmpty)
                            spots[mover.CaughtNode] = new Point(x, y);
                mover.Release();
                // A press and release at one point, 2 pixels inside the NW spot, acts as a click;
                // RotCenterXshift is then measured from the sketch's anchor.
                Point ptNW = spots[(int)TextBasis.NW] + new Size(2, 2);
                Ui.Raise(dlg, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, ptNW.X, ptNW.Y, 0));
                Ui.Raise(dlg, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, ptNW.X, ptNW.Y, 0));
                Assert.Equal(TextBasis.NW, form.scale.RotationCenter);
                Assert.Equal(ptNW.X - sketch.Anchor.X, form.scale.RotCenterXshift);

                // a left drag moves the centre, a right drag turns the numbers
                Point ptAnchor = sample.AnchorPoint;
                // A left drag of 5,7 from the anchor moves both centre shifts by the same amounts.
                Ui.Drag(dlg, MouseButtons.Left, ptAnchor, ptAnchor + new Size(5, 7));
                Assert.Equal(ptAnchor.X + 5 - sketch.Anchor.X, form.scale.RotCenterXshift);
                Assert.Equal(ptAnchor.Y + 7 - sketch.Anchor.Y, form.scale.RotCenterYshift);
                Point ptText = spots[(int)TextBasis.E] + new Size(5, 7);
                // A right drag of 30 pixels down from beside the E spot turns the numbers past 10,
                // and the radian angle matches the sample's angle to 6 digits.
                Ui.Drag(dlg, MouseButtons.Right, ptText, ptText + new Size(0, 30));
                Assert.True(form.scale.NumbersAngle > 10);
                Assert.Equal(sample.Angle, form.scale.NumbersAngle_Radian, 6);

                // the numbers group, dragged by its inside, keeps its place for the next opening
                Control textLT = Find<Control>(dlg, "textLT");
                Point ptLT = textLT.Location;
                // The point 2 pixels beyond textLT's bottom-right corner lies inside its group but
                // on no control, so the drag moves the whole group by 6,4.
                Point pt = new Point(textLT.Right + 2, textLT.Bottom + 2);
                Ui.Drag(dlg, MouseButtons.Left, pt, pt + new Size(6, 4));
                Assert.Equal(ptLT + new Size(6, 4), textLT.Location);
                dlg.Close();

                dlg = form.Open();
                // On reopening, the moved position is restored from the layout saved in the
                // registry.
                Assert.Equal(ptLT + new Size(6, 4), Find<Control>(dlg, "textLT").Location);
                dlg.Close();
            }
            Ui.ClearDialogLayout("Form_VerScaleParams");
        }

        [Fact]
        public void LinesGroupMenu()
        {
            Ui.ClearDialogLayout("Form_VerScaleParams");
            using (ScaleForm form = new ScaleForm())
            {
                form.Show();
                Form_VerScaleParams dlg = form.Open();
                ElasticGroup group = (ElasticGroup)typeof(Form_VerScaleParams).GetField("groupLines",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                // A right press and release just outside the frame's bottom-left corner opens the
                // group's own menu.
                Point pt = new Point(group.FrameArea.Left - 2, group.FrameArea.Bottom + 2);

                Ui.Drag(dlg, MouseButtons.Right, pt, pt);
                ContextMenuStrip menu = dlg.ContextMenuStrip;
                Assert.Equal("menuOnGroupLines", menu.Name);
                Rectangle rcFrame = group.FrameArea;

                menu.Items["miSubintervals"].PerformClick();
                // Hiding sub-intervals hides element 5 and changes the frame, so the menu point is
                // recomputed from the new frame.
                Assert.False(group.Elements[5].Visible);
                Assert.Equal(1, group.InvisibleElementsNumber);
                Assert.NotEqual(rcFrame, group.FrameArea);
                pt = new Point(group.FrameArea.Left - 2, group.FrameArea.Bottom + 2);
                Ui.Drag(dlg, MouseButtons.Right, pt, pt);
                menu.Items["miShowAllElements"].PerformClick();
                Assert.Equal(0, group.InvisibleElementsNumber);
                // Showing all elements again restores the original frame exactly.
                Assert.Equal(rcFrame, group.FrameArea);

                menu.Items["miFixUnfixElements"].PerformClick();
                Assert.False(group.ElementsMovable);

                menu.Items["miModifyGroup"].PerformClick();
                // The group dialog opens as the first form owned by the dialog, and its title
                // carries the group's name.
                Form_ArbitraryGroupParams dlgGroup = (Form_ArbitraryGroupParams)dlg.OwnedForms[0];
                Assert.Equal("Group \"Lines and ticks\"", dlgGroup.Text);
                dlgGroup.Close();

                // a right click on empty space gives the other menu
                Ui.Drag(dlg, MouseButtons.Right, new Point(2, 2), new Point(2, 2));
                Assert.Equal("contextMenuOnEmpty", dlg.ContextMenuStrip.Name);
                dlg.Close();
            }
            Ui.ClearDialogLayout("Form_VerScaleParams");
        }
    }
}
