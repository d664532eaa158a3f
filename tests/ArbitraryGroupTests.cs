/*
 * Checks an ArbitraryGroup built around two framed buttons. Dragging the frame moves the frame and
 * both buttons, while dragging the title slides it along the top side and leaves the frame in
 * place. Setting the location or the visible parameters keeps the frame fitted around the
 * elements. Drawing fills the back colour and calls the caller's draw delegate, and copies read
 * from the registry or from a binary stream match the source. Each test builds a fresh GroupForm
 * and works through its mover.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class ArbitraryGroupTests
    {
        // two framed buttons in a titled group, joined as a form joins its own
        private class GroupForm : Form
        {
            public FramedControl fc1, fc2;
            public ArbitraryGroup group;
            public GroupVisibleParameters gvp;
            public Mover mover;
            /// <summary>
            /// Counts DrawElems calls, so a test can see that the group's Draw reached the caller's
            /// delegate.
            /// </summary>
            public int nDrawn = 0;

            public GroupForm()
            {
                Button b1 = new Button() { Bounds = new Rectangle(100, 100, 60, 30) };
                Button b2 = new Button() { Bounds = new Rectangle(200, 100, 60, 30) };
                Controls.Add(b1);
                Controls.Add(b2);
                fc1 = new FramedControl(b1);
                fc2 = new FramedControl(b2);
                gvp = new GroupVisibleParameters(this, "Group", 0L, false);
                // The elements' area is the union of the buttons, (100, 100, 160, 30). The
                // delegates let the group move the buttons, update itself, draw them and register
                // them.
                group = new ArbitraryGroup(this, Rectangle.Union(b1.Bounds, b2.Bounds), gvp, "Group",
                    new Delegate_Move(SynchroMove), new Delegate_NoParams(UpdateGroup),
                    new Delegate_Draw(DrawElems), new Delegate_IntoMover(IntoMover));
                mover = new Mover(this);
                // IntoMover inserts the group at the position, then the framed controls in front
                // of it at the same position, so the controls are caught before the frame.
                group.IntoMover(mover, 0);
            }

            /// <summary>
            /// The group calls this when its frame moves, so both buttons shift by the same step.
            /// </summary>
            private void SynchroMove(int dx, int dy)
            {
                fc1.Move(dx, dy);
                fc2.Move(dx, dy);
            }

            private void UpdateGroup() { }

            /// <summary>
            /// Nothing is drawn; only the call count matters.
            /// </summary>
            private void DrawElems(Graphics grfx) { nDrawn++; }

            private void IntoMover(Mover mv, int iPos)
            {
                mv.Insert(iPos, group);
                fc1.IntoMover(mv, iPos);
                fc2.IntoMover(mv, iPos);
            }
        }

        [Fact]
        public void DraggingTheFrameMovesTheElements()
        {
            using (GroupForm form = new GroupForm())
            {
                Rectangle rcFrame = form.group.FrameArea;
                // The point lies between the buttons (x 160 to 200) and inside the frame but on
                // neither control, so the group catches it.
                Point pt = new Point(180, 128);

                Assert.True(form.mover.Catch(pt, MouseButtons.Left));
                Assert.Same(form.group, form.mover.CaughtSource);
                form.mover.Move(pt + new Size(30, 40));
                form.mover.Release();

                // A step of (30, 40) moves the frame and the buttons alike: (100, 100) becomes
                // (130, 140).
                Assert.Equal(rcFrame.Location + new Size(30, 40), form.group.FrameArea.Location);
                Assert.Equal(new Point(130, 140), form.fc1.Control.Location);
                Assert.Equal(new Point(230, 140), form.fc2.Control.Location);
                // the elements still come first: the frame's node 1 and the controls' own covers
                Assert.True(form.mover.Catch(new Point(125, 136), MouseButtons.Left));
                // (125, 136) lies just outside the moved first button's corner at (130, 140), yet
                // fc1 is caught there rather than the group.
                Assert.Same(form.fc1, form.mover.CaughtSource);
            }
        }

        [Fact]
        public void DraggingTheTitleSlidesItBetweenItsLimits()
        {
            using (GroupForm form = new GroupForm())
            {
                Rectangle rcFrame = form.group.FrameArea;
                Size sizeTitle = Auxi_Geometry.RoundMeasureString(form, "Group", form.gvp.TitleFont);
                Rectangle rcGap = Auxi_Geometry.CurvedFrameGapArea(rcFrame, 0, sizeTitle, form.gvp.TitleSideSpace);
                // The middle of the title's gap is inside node 0, the title node.
                Point pt = Auxi_Geometry.Middle(rcGap);

                Assert.True(form.mover.Catch(pt, MouseButtons.Left));
                Assert.Equal(0, form.mover.CaughtNode);
                // The track the title can slide along: the frame width less the title gap and 16.
                int span = rcFrame.Width - rcGap.Width - 16;
                form.mover.Move(pt + new Size(span / 2, 5));
                // Half a span gives a coefficient near 0.5; integer division makes it exact only
                // for an even span (101 gives 50 / 101). The vertical 5 is ignored.
                Assert.Equal((span / 2) / (double)span, form.gvp.TitleAlignmentCoef, 6);
                Assert.Equal(rcFrame, form.group.FrameArea);

                // a step past the right limit is refused
                form.mover.Move(pt + new Size(span + 10, 5));
                // The coefficient stays at its last accepted value.
                Assert.Equal((span / 2) / (double)span, form.gvp.TitleAlignmentCoef, 6);
            }
        }

        [Fact]
        public void FrameLocationAndParametersKeepTheElementsArea()
        {
            using (GroupForm form = new GroupForm())
            {
                // The frame's top rises by half the title height, so the title sits on its top
                // line.
                int hHalfTitle = Auxi_Geometry.RoundMeasureString(form, "Group", form.gvp.TitleFont).Height / 2;
                // 6 pixels on each side of the elements: 94 = 100 − 6, 172 = 160 + 12 and 42 = 30
                // + 12, plus the raised top.
                Assert.Equal(new Rectangle(94, 94 - hHalfTitle, 172, 42 + hHalfTitle), form.group.FrameArea);

                form.group.Location = new Point(50, 60);
                // Location is the frame's corner: 50 + 6 and 60 + hHalfTitle + 6.
                Assert.Equal(new Point(56, 66 + hHalfTitle), form.fc1.Control.Location);

                GroupVisibleParameters gvp = new GroupVisibleParameters(form, "Group", 0L, false);
                gvp.SideSpaces = new int[] { 10, 20, 30, 40 };
                form.group.GroupVisibleParameters = gvp;
                // SideSpaces run left, top, right, bottom. With the elements at (56, 66 + h), 160
                // by 30: x = 56 − 10, y = 66 + h − 20 − h, width 10 + 160 + 30, height h + 20 + 30
                // + 40. The elements stay put and the frame moves around them.
                Assert.Equal(new Rectangle(46, 66 - 20, 10 + 160 + 30, hHalfTitle + 20 + 30 + 40),
                    form.group.FrameArea);

                // drawing: the back colour inside and the caller's elements
                gvp.GroupBackColor = Color.FromArgb(255, 0, 0, 255);
                using (Bitmap bmp = new Bitmap(400, 300))
                {
                    using (Graphics grfx = Graphics.FromImage(bmp))
                    {
                        form.group.Draw(grfx);
                    }
                    // The colour was set on gvp after it was handed to the group, yet the fill
                    // shows it, so the group reads that same object. (100, 120) is inside the
                    // frame; (300, 120) lies right of its edge at 246 and stays transparent, ARGB
                    // 0.
                    Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(100, 120).ToArgb());
                    Assert.Equal(0, bmp.GetPixel(300, 120).ToArgb());
                }
                // One Draw gives one call of the draw delegate.
                Assert.Equal(1, form.nDrawn);
            }
        }

        [Fact]
        public void RegistryAndFileGiveTheSameGroupBack()
        {
            using (GroupForm form = new GroupForm())
            {
                form.gvp.SideSpaces = new int[] { 3, 4, 5, 6 };
                form.gvp.Transparency = 0.25;
                form.gvp.ShowFrame = false;
                // Reassigning the parameters makes the group refit its frame to the new side
                // spaces.
                form.group.GroupVisibleParameters = form.gvp;
                ArbitraryGroup[] copies = new ArbitraryGroup[2];

                // A scratch key, deleted in finally even when saving or reading throws.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MoveGraphLibraryTests");
                try
                {
                    form.group.IntoRegistry(key, "grp");
                    // Null delegates are enough here, since the copies are only compared.
                    copies[0] = ArbitraryGroup.FromRegistry(form, key, "grp", null, null, null, null);
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MoveGraphLibraryTests");
                }
                MemoryStream ms = new MemoryStream();
                form.group.IntoFile(new BinaryWriter(ms));
                // Rewinding makes reading start where writing began.
                ms.Position = 0;
                copies[1] = ArbitraryGroup.FromFile(form, new BinaryReader(ms), null, null, null, null);

                foreach (ArbitraryGroup copy in copies)
                {
                    Assert.Equal(form.group.ID, copy.ID);
                    Assert.Equal(form.group.FrameArea, copy.FrameArea);
                    Assert.Equal(form.group.Title, copy.Title);
                    Assert.Equal(new int[] { 3, 4, 5, 6 }, copy.GroupVisibleParameters.SideSpaces);
                    Assert.Equal(0.25, copy.GroupVisibleParameters.Transparency, 2);
                    Assert.False(copy.GroupVisibleParameters.ShowFrame);
                }
            }
        }
    }
}
