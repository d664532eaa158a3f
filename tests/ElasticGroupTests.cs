/*
 * Exercises an elastic group that GroupForm builds over two buttons and a commented third button,
 * driven through a Mover the way mouse input would drive it. Drag catches, moves, updates the
 * group and releases. The tests check frame and element positions against numbers worked out from
 * the button rectangles, the side spaces and the measured title. The registry test saves the group
 * and restores it onto a second GroupForm built without a group, whose buttons take back the saved
 * bounds. The dialog tests clear the dialog's stored layout before and after, because that layout
 * outlives a closed dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class ElasticGroupTests
    {
        // two buttons and a commented text box in a titled group, in a mover
        private class GroupForm : Form
        {
            public Control[] ctrls;
            public ElasticGroup group;
            public Mover mover;

            /// <summary>
            /// With bBuild false only the three buttons and the mover are made and group stays
            /// null; such a form is the target whose controls FromRegistry repositions.
            /// </summary>
            public GroupForm(bool bBuild)
            {
                ctrls = new Control[] {
                    new Button() { Bounds = new Rectangle(100, 100, 60, 30) },
                    new Button() { Bounds = new Rectangle(200, 100, 60, 30) },
                    new Button() { Bounds = new Rectangle(100, 200, 80, 30) } };
                Controls.AddRange(ctrls);
                mover = new Mover(this);
                if (!bBuild)
                    return;
                List<ElasticGroupElement> elems = new List<ElasticGroupElement>();
                elems.Add(new ElasticGroupElement(ctrls[0]));
                elems.Add(new ElasticGroupElement(ctrls[1]));
                // The third button joins the group inside a CommentedControl, so the group's right
                // edge may depend on the comment rather than on the button alone.
                elems.Add(new ElasticGroupElement(new CommentedControl(this, ctrls[2], Side.E, 4, "Comment")));
                group = new ElasticGroup(this, elems, "Elastic");
                // The group's covers go in at index 0 of the mover, so every Catch in these tests
                // looks at them first.
                group.IntoMover(mover, 0);
            }
        }

        private static void Drag(Mover mover, Point ptFrom, Point ptTo, ElasticGroup group)
        {
            Assert.True(mover.Catch(ptFrom, MouseButtons.Left));
            mover.Move(ptTo);
            // Update runs after Move and before Release, so the frame is recalculated from the
            // moved elements before any assertion reads FrameArea.
            group.Update();
            mover.Release();
        }

        [Fact]
        public void FrameAndElementsMoveTogetherAndTheFrameFollowsAnElement()
        {
            using (GroupForm form = new GroupForm(true))
            {
                // The frame as first built; the later expectations are offsets from it.
                Rectangle rcFrame = form.group.FrameArea;

                // the frame between the elements: all move
                Drag(form.mover, new Point(180, 160), new Point(190, 180), form.group);
                // (180, 160) hits no button, since the buttons span y 100..130 and 200..230. The
                // shift of (10, 20) therefore reaches the frame and every element, taking ctrls[0]
                // from (100, 100) to (110, 120).
                Assert.Equal(rcFrame.Location + new Size(10, 20), form.group.FrameArea.Location);
                Assert.Equal(new Point(110, 120), form.ctrls[0].Location);
                Assert.Equal(new Point(110, 220), form.ctrls[2].Location);

                // an element by its frame: the group's frame grows with it
                Point pt = new Point(form.ctrls[1].Right + 3, form.ctrls[1].Top + 15);
                // After the first drag ctrls[1] is at (210, 120), so pt is (273, 135), three
                // pixels right of its edge; the 50-pixel drag moves only that button, to (260,
                // 120).
                Drag(form.mover, pt, pt + new Size(50, 0), form.group);
                Assert.Equal(new Point(260, 120), form.ctrls[1].Location);
                // Against the original frame the right edge has grown by 60: 10 from the first
                // drag plus 50 from this one.
                Assert.Equal(rcFrame.Right + 60, form.group.FrameArea.Right);
                Assert.Equal(new Point(110, 120), form.ctrls[0].Location);
            }
        }

        [Fact]
        public void FrameArithmetic()
        {
            using (GroupForm form = new GroupForm(true))
            {
                ElasticGroup group = form.group;
                // The expected top edge sits half the title height above the top side space, so
                // the title's measured height is needed.
                int hTitle = Auxi_Geometry.RoundMeasureString(form, "Elastic", group.TitleFont).Height;
                int wComment = group.Elements[2].Bounds.Right;
                // With spaces of 6 the expected edges are: left 100 - 6 = 94, right the larger of
                // 260 + 6 and the comment's right + 6, bottom 230 + 6 = 236.
                Assert.Equal(Rectangle.FromLTRB(94, 100 - 6 - hTitle / 2, Math.Max(266, wComment + 6), 236),
                    group.FrameArea);

                // The expectations read the array as left, top, right, bottom: 100 - 10 = 90, 100
                // - 12, 260 + 14 = 274, 230 + 16 = 246. The frame follows without an Update call.
                group.SideSpaces = new int[] { 10, 12, 14, 16 };
                Assert.Equal(Rectangle.FromLTRB(90, 100 - 12 - hTitle / 2, Math.Max(274, wComment + 14), 246),
                    group.FrameArea);

                // hidden elements are left out of the frame
                group.Elements[2].Visible = false;
                // After Update the hidden element is counted and its control is hidden too. The
                // bottom then comes from the first row only, 130 + 16 = 146, and the right edge
                // stays 274 from ctrls[1].
                group.Update();
                Assert.Equal(1, group.InvisibleElementsNumber);
                Assert.False(form.ctrls[2].Visible);
                Assert.Equal(Rectangle.FromLTRB(90, 100 - 12 - hTitle / 2, 274, 146), group.FrameArea);

                // an inner group hidden in its outer group: its controls are not caught
                Point ptFrame = new Point(form.ctrls[0].Left - 3, form.ctrls[0].Top + 15);
                // Three pixels left of ctrls[0] is the same kind of spot that caught an element in
                // the first test; catching it here shows that the refusal below comes from the
                // hiding.
                Assert.True(form.mover.Catch(ptFrame, MouseButtons.Left));
                form.mover.Release();
                // outer is never put into the mover; the catch below only sees the effect of
                // hiding outer's one element, the inner group.
                ElasticGroup outer = new ElasticGroup(form, new List<ElasticGroupElement> { new ElasticGroupElement(group) }, "Outer");
                outer.Elements[0].Visible = false;
                Assert.False(form.mover.Catch(ptFrame, MouseButtons.Left));

                // without a title the frame is as wide as the elements; a long title widens it
                ElasticGroup plain = new ElasticGroup(form, new Control[] { new Button() { Bounds = new Rectangle(0, 50, 20, 20) } });
                // Without a title the frame is the 20 x 20 button with 6 on every side: (-6, 44),
                // 32 x 32.
                Assert.Equal(new Rectangle(-6, 44, 32, 32), plain.FrameArea);
                ElasticGroup titled = new ElasticGroup(form, new Control[] { new Button() { Bounds = new Rectangle(0, 50, 20, 20) } },
                    "A long title of the group");
                // Here the title sets the width, not the button: 16 plus the measured title width
                // plus a title side space on each end, read from a default GroupVisibleParameters.
                Assert.Equal(16 + Auxi_Geometry.RoundMeasureString(form, "A long title of the group").Width
                    + 2 * new GroupVisibleParameters(form, "T", 0L, false).TitleSideSpace, titled.FrameArea.Width);
            }
        }

        [Fact]
        public void RegistryGivesTheSameLayoutBack()
        {
            using (GroupForm form = new GroupForm(true))
            {
                // Location, visibility, side spaces and ElementsMovable all change before saving,
                // so the copy is checked on more than the built layout.
                form.group.Location = new Point(30, 40);
                form.group.Elements[1].Visible = false;
                form.group.SideSpaces = new int[] { 7, 8, 9, 10 };
                form.group.ElementsMovable = false;
                Rectangle rcFrame = form.group.FrameArea;

                GroupForm formNew = new GroupForm(false);
                // The key is under the current user, and its whole subtree is deleted in finally,
                // so a failed assertion leaves nothing behind.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MoveGraphLibraryTests");
                try
                {
                    form.group.IntoRegistry(key, "eg");
                    // FromRegistry receives the new form's own buttons; the loop at the end
                    // expects them to take the bounds of the originals.
                    ElasticGroup copy = ElasticGroup.FromRegistry(formNew, key, "eg", formNew.ctrls);

                    // rcFrame was taken after every change, so equal frames mean the location and
                    // the side spaces both came back.
                    Assert.Equal(rcFrame, copy.FrameArea);
                    Assert.Equal(form.group.ID, copy.ID);
                    Assert.Equal(3, copy.Elements.Count);
                    Assert.Equal(ElementType_ElasticGroup.CommentedControl, copy.Elements[2].ElementType);
                    Assert.Equal(1, copy.InvisibleElementsNumber);
                    Assert.False(copy.ElementsMovable);
                    for (int i = 0; i < 3; i++)
                        Assert.Equal(form.ctrls[i].Bounds, formNew.ctrls[i].Bounds);
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MoveGraphLibraryTests");
                    formNew.Dispose();
                }
            }
        }

        private static Form_ArbitraryGroupParams OpenDialog(GroupForm form, EventHandler onChanged)
        {
            form.group.ParametersDialog(form, new Point(50, 50), onChanged);
            // The dialog is read as the owner's first owned form, so no other owned form may be
            // open.
            return (Form_ArbitraryGroupParams)form.OwnedForms[0];
        }

        [Fact]
        public void TuningDialogChangesTheGroup()
        {
            // Clearing the saved layout first gives the designed positions, and clearing again at
            // the end lets other tests start alike.
            Ui.ClearDialogLayout("Form_ArbitraryGroupParams");
            using (GroupForm form = new GroupForm(true))
            {
                form.Show();
                int nChanged = 0;
                Form_ArbitraryGroupParams dlg = OpenDialog(form, delegate { nChanged++; });
                GroupVisibleParameters gvp = dlg.GroupVisibleParameters;
                Rectangle rcFrame = form.group.FrameArea;

                ((NumericUpDown)dlg.Controls["numericUD_Left"]).Value = 15;
                Assert.Equal(15, gvp.SideSpaces[0]);
                // The left space goes from 6 to 15, so the frame's left edge moves 9 pixels left.
                Assert.Equal(rcFrame.Left - 9, form.group.FrameArea.Left);

                CheckBox check = (CheckBox)dlg.Controls["checkShowFrame"];
                check.Checked = false;
                // Checked is set and the click is then raised by hand; the test expects the click
                // to carry ShowFrame into the group parameters.
                Ui.Raise(check, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.False(gvp.ShowFrame);
                // By now there are two change notifications, one for the numeric value and one for
                // the check box.
                Assert.Equal(2, nChanged);

                // the transparency slider: a drag to the left end makes the back colour opaque
                Button btnBack = (Button)dlg.Controls["btnBackColor"];
                // The dialog's mover is private and is read by reflection so that its catching can
                // locate the slider.
                Mover mover = (Mover)typeof(Form_ArbitraryGroupParams).GetField("mover",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                Point ptSlider = Point.Empty;
                // Scans a 200 x 80 area below the back colour button pixel by pixel until a catch
                // lands on a HorTrackBarSlider; both loops stop at the first such point.
                for (int y = btnBack.Bottom; y < btnBack.Bottom + 80 && ptSlider.IsEmpty; y++)
                    for (int x = btnBack.Left; x < btnBack.Left + 200 && ptSlider.IsEmpty; x++)
                        if (mover.Catch(new Point(x, y), MouseButtons.Left) && mover.CaughtSource is HorTrackBarSlider)
                            ptSlider = new Point(x, y);
                mover.Release();
                // A drag of 300 pixels left runs past the slider's left end, which the assertions
                // read as transparency 0 and alpha 255.
                Ui.Drag(dlg, MouseButtons.Left, ptSlider, ptSlider - new Size(300, 0));
                Assert.Equal(0, gvp.Transparency);
                Assert.Equal(255, gvp.GroupBackColor.A);
                Assert.True(nChanged > 2);

                dlg.Close();
            }
            Ui.ClearDialogLayout("Form_ArbitraryGroupParams");
        }

        [Fact]
        public void TuningDialogKeepsItsLayout()
        {
            Ui.ClearDialogLayout("Form_ArbitraryGroupParams");
            using (GroupForm form = new GroupForm(true))
            {
                form.Show();
                Form_ArbitraryGroupParams dlg = OpenDialog(form, null);
                Control numLeft = dlg.Controls["numericUD_Left"];
                Point ptNum = numLeft.Location;

                // the side spaces group dragged by its frame
                Point pt = new Point(numLeft.Left - 3, numLeft.Top - 3);
                // Three pixels above and left of the numeric box lies the frame of the group
                // holding it, so this drag moves the whole group by (25, 15).
                Ui.Drag(dlg, MouseButtons.Left, pt, pt + new Size(25, 15));
                Assert.Equal(ptNum + new Size(25, 15), numLeft.Location);

                // the check box by its label
                Control check = dlg.Controls["checkSpreadInside"];
                Point ptCheck = check.Location;
                // Eight pixels right of the check box at mid-height is its label, and pressing
                // there drags the check box with it.
                pt = new Point(check.Right + 8, check.Top + check.Height / 2);
                Ui.Drag(dlg, MouseButtons.Left, pt, pt + new Size(-10, 5));
                Assert.Equal(ptCheck + new Size(-10, 5), check.Location);
                dlg.Close();

                dlg = OpenDialog(form, null);
                // A fresh dialog shows both moved positions: closing stored the layout and opening
                // read it back.
                Assert.Equal(ptNum + new Size(25, 15), dlg.Controls["numericUD_Left"].Location);
                Assert.Equal(ptCheck + new Size(-10, 5), dlg.Controls["checkSpreadInside"].Location);
                dlg.Close();
            }
            Ui.ClearDialogLayout("Form_ArbitraryGroupParams");
        }
    }
}
