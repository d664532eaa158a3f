/*
 * Checks a FramedControl around a button: moving it by its frame, the eight resize nodes, refusal
 * of sizes beyond MinimumSize and MaximumSize, and the resizing mode those limits leave. It also
 * restores the control from the registry, from a stream and from a data object. Drags go through a
 * Mover with the framed control at index 0, and each resize case uses a new form so the moves do
 * not add up.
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
    public class FramedControlTests
    {
        // a button at (100, 100, 80, 30) on a form, framed with nodes of 9 and a frame of 6
        private static FramedControl Framed(Form form, Mover mover, Size min, Size max)
        {
            Button btn = new Button();
            btn.Bounds = new Rectangle(100, 100, 80, 30);
            // The limits are set before the FramedControl is built, because the tests expect its
            // Resizing to follow from them.
            btn.MinimumSize = min;
            btn.MaximumSize = max;
            form.Controls.Add(btn);
            FramedControl fc = new FramedControl(btn);
            fc.IntoMover(mover, 0);
            return fc;
        }

        private static void Drag(Mover mover, Point ptFrom, Point ptTo)
        {
            // Every step must report success, so a press that misses the frame fails the test at
            // once.
            Assert.True(mover.Catch(ptFrom, MouseButtons.Left));
            Assert.True(mover.Move(ptTo));
            Assert.True(mover.Release());
        }

        [Fact]
        public void DragOnTheFrameMovesTheControl()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                FramedControl fc = Framed(form, mover, new Size(20, 20), new Size(300, 300));

                // (110, 96) is four pixels above the button's top edge at 100, on the frame away
                // from any node; the drag by (20, 20) moves the button and keeps its size.
                Drag(mover, new Point(110, 96), new Point(130, 116));

                Assert.Equal(new Rectangle(120, 120, 80, 30), fc.Control.Bounds);
                // the cover follows the control: its old place catches nothing
                Assert.False(mover.Catch(new Point(97, 127), MouseButtons.Left));
            }
        }

        [Fact]
        public void EachNodeResizesItsSides()
        {
            // node: a point on it, and the bounds after a drag by (10, 10)
            object[][] cases = {
                new object[] { 0, new Point(96, 96), new Rectangle(110, 110, 70, 20) },
                new object[] { 1, new Point(139, 96), new Rectangle(100, 110, 80, 20) },
                new object[] { 2, new Point(183, 96), new Rectangle(100, 110, 90, 20) },
                new object[] { 3, new Point(183, 114), new Rectangle(100, 100, 90, 30) },
                new object[] { 4, new Point(183, 133), new Rectangle(100, 100, 90, 40) },
                new object[] { 5, new Point(139, 133), new Rectangle(100, 100, 80, 40) },
                new object[] { 6, new Point(96, 133), new Rectangle(110, 100, 70, 40) },
                new object[] { 7, new Point(96, 114), new Rectangle(110, 100, 70, 30) } };
            // The nodes run clockwise from the top left corner (0) to the left middle (7). With
            // the button at x 100..180 and y 100..130, corner 0 dragged by (10, 10) moves left and
            // top in, giving (110, 110, 70, 20), while node 3 on the east side only widens it to
            // 90.
            foreach (object[] c in cases)
            {
                using (Form form = new Form())
                {
                    Mover mover = new Mover(form);
                    FramedControl fc = Framed(form, mover, new Size(20, 20), new Size(300, 300));
                    Point pt = (Point)c[1];
                    Assert.True(mover.Catch(pt, MouseButtons.Left));
                    // The node is checked before the move, so a case fails on a wrong catch rather
                    // than on wrong bounds.
                    Assert.Equal((int)c[0], mover.CaughtNode);
                    mover.Move(pt + new Size(10, 10));
                    Assert.Equal((Rectangle)c[2], fc.Control.Bounds);
                }
            }
        }

        [Fact]
        public void ResizingStaysWithinTheRange()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                FramedControl fc = Framed(form, mover, new Size(60, 25), new Size(100, 50));
                Assert.Equal(Resizing.Any, fc.Resizing);

                // a step past the maximum is refused, one within it is taken
                Drag(mover, new Point(183, 133), new Point(213, 163));
                Assert.Equal(new Size(80, 30), fc.Control.Size);
                // A step of 10 gives 90 x 40, inside both limits, and is applied.
                Drag(mover, new Point(183, 133), new Point(193, 143));
                Assert.Equal(new Size(90, 40), fc.Control.Size);
            }
        }

        [Fact]
        public void FixedWidthAllowsOnlyNS()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                FramedControl fc = Framed(form, mover, new Size(80, 20), new Size(80, 100));
                // The minimum and maximum widths are both 80, so only vertical resizing is left.
                Assert.Equal(Resizing.NS, fc.Resizing);

                // the east side has no node: a press there moves the control
                Assert.True(mover.Catch(new Point(183, 114), MouseButtons.Left));
                // The east middle no longer gives node 3: the press gets 8, the index past the
                // resizing nodes.
                Assert.Equal(8, mover.CaughtNode);
                mover.Release();

                // a corner resizes the height only
                Drag(mover, new Point(183, 133), new Point(193, 143));
                // The corner still catches but changes only the height, from 30 to 40, keeping the
                // width and position.
                Assert.Equal(new Rectangle(100, 100, 80, 40), fc.Control.Bounds);
            }
        }

        [Fact]
        public void FixedSizeIsNotResized()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                FramedControl fc = Framed(form, mover, new Size(80, 30), new Size(80, 30));
                Assert.Equal(Resizing.None, fc.Resizing);

                Drag(mover, new Point(183, 133), new Point(193, 143));
                // With no resizing the corner press acts as a move: the button shifts by (10, 10)
                // at its fixed 80 x 30.
                Assert.Equal(new Rectangle(110, 110, 80, 30), fc.Control.Bounds);
            }
        }

        private static FramedControl Sample(Form form)
        {
            Button btn = new Button();
            btn.Bounds = new Rectangle(30, 40, 90, 35);
            btn.MinimumSize = new Size(50, 35);
            btn.MaximumSize = new Size(200, 35);
            form.Controls.Add(btn);
            // Each saved field gets a value of its own here, so AssertSame shows which one a round
            // trip lost.
            FramedControl fc = new FramedControl(btn, Resizing.None, false, 7, 3);
            fc.Tag = "sample";
            fc.Font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold);
            fc.ControlColor = Color.FromArgb(255, 10, 120, 200);
            fc.Visible = false;
            fc.ParentID = 77;
            return fc;
        }

        private static void AssertSame(FramedControl src, FramedControl copy)
        {
            Assert.NotNull(copy);
            Assert.Equal(src.ID, copy.ID);
            Assert.Equal(src.ParentID, copy.ParentID);
            Assert.Equal(src.Control.Bounds, copy.Control.Bounds);
            Assert.Equal(src.Control.MinimumSize, copy.Control.MinimumSize);
            Assert.Equal(src.Control.MaximumSize, copy.Control.MaximumSize);
            Assert.Equal(src.Resizing, copy.Resizing);
            Assert.Equal(src.Movable, copy.Movable);
            Assert.Equal(src.NodeSize, copy.NodeSize);
            Assert.Equal(src.FrameWidth, copy.FrameWidth);
            Assert.Equal(src.Tag, copy.Tag);
            Assert.Equal(src.Font, copy.Font);
            Assert.Equal(src.ControlColor.ToArgb(), copy.ControlColor.ToArgb());
            Assert.Equal(src.Visible, copy.Visible);
        }

        [Fact]
        public void RegistryAndFileGiveTheSameControlBack()
        {
            using (Form form = new Form())
            {
                FramedControl fc = Sample(form);

                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MoveGraphLibraryTests");
                try
                {
                    fc.IntoRegistry(key, "fc");
                    // The restored FramedControl takes over a new button, whose bounds and size
                    // limits AssertSame compares with the original's.
                    AssertSame(fc, FramedControl.FromRegistry(key, "fc", new Button()));
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MoveGraphLibraryTests");
                }

                MemoryStream ms = new MemoryStream();
                fc.IntoFile(new BinaryWriter(ms));
                // The stream is rewound to read back what was just written.
                ms.Position = 0;
                AssertSame(fc, FramedControl.FromFile(new BinaryReader(ms), new Button()));
            }
        }

        [Fact]
        public void DataConstructorKeepsTheSavedResizing()
        {
            Button btn = new Button();
            FramedControl fc = new FramedControl(btn, new FramedControl_Data() {
                ID = 31, ParentID = 4, Bounds = new Rectangle(10, 20, 100, 30),
                MinimumSize = new Size(50, 30), MaximumSize = new Size(200, 30),
                FrameWidth = 5, NodeSize = 8, Movable = true, Resizing = Resizing.WE, Tag = "data",
                Font = new Font(FontFamily.GenericSansSerif, 10), ControlColorChanged = true,
                ControlColor = Color.Green, Visible = true });

            // The minimum and maximum heights are both 30, so WE is also what the limits allow,
            // and the saved value is kept.
            Assert.Equal(Resizing.WE, fc.Resizing);
            Assert.Equal(new Rectangle(10, 20, 100, 30), btn.Bounds);
            Assert.Equal(31, fc.ID);
            // ControlColorChanged is set, so the saved colour reaches the button's BackColor.
            Assert.Equal(Color.Green, btn.BackColor);
        }
    }
}
