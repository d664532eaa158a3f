/*
 * Tests the Mover's catching rules. Among overlapping objects the one at the lower index wins, and
 * a node wins over its object's wider cover. Empty space and frozen covers catch nothing, and
 * Release reports whether anything was caught. Safe clipping holds the dragged point inside the
 * client area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class MoverTests
    {
        // a text with its one node on the rectangle around it
        private static MovableText Text(Form form, Mover mover, Point pt)
        {
            MovableText text = new MovableText(form, pt, "Text");
            // Inserting at Count appends, so the texts keep the order of the calls.
            mover.Insert(mover.Count, text);
            return text;
        }

        [Fact]
        public void FirstObjectAndFirstNodeWin()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                MovableText left = new MovableText(form, new Point(100, 100), "Text");
                MovableText right = new MovableText(form, new Point(104, 100), "Text");
                mover.Insert(0, left);
                // Insert at 0 pushes left to index 1, so the shared point (102, 100) goes to
                // right.
                mover.Insert(0, right);
                Assert.True(mover.Catch(new Point(102, 100), MouseButtons.Left));
                Assert.Same(right, mover.CaughtSource);

                mover.Clear();
                mover.Insert(0, right);
                // With the order reversed, left is at index 0 and wins.
                mover.Insert(0, left);
                Assert.True(mover.Catch(new Point(102, 100), MouseButtons.Left));
                Assert.Equal(0, mover.CaughtObject);
                Assert.Same(left, mover.CaughtSource);

                // the corner node comes before the whole frame that also holds the point
                Button btn = new Button() { Bounds = new Rectangle(300, 300, 80, 30), MaximumSize = new Size(200, 200) };
                // A maximum above the button's size leaves resizing possible, so the framed
                // control has a corner node at (296, 296) inside its frame as well.
                new FramedControl(btn).IntoMover(mover, 0);
                Assert.True(mover.Catch(new Point(296, 296), MouseButtons.Left));
                Assert.Equal(0, mover.CaughtNode);
            }
        }

        [Fact]
        public void NothingIsCaughtOnEmptySpace()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                Text(form, mover, new Point(100, 100));

                Assert.False(mover.Catch(new Point(10, 300), MouseButtons.Left));
                // A miss leaves CaughtObject at -1 and CaughtSource null, and a Move with nothing
                // caught returns false.
                Assert.Equal(-1, mover.CaughtObject);
                Assert.Null(mover.CaughtSource);
                Assert.False(mover.Move(new Point(20, 300)));
            }
        }

        [Fact]
        public void ReleaseTellsWhetherSomethingWasCaught()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                Text(form, mover, new Point(100, 100));
                Text(form, mover, new Point(200, 100));

                // A right-button catch still counts: Release returns true and WasCaughtObject
                // gives the second text's index 1. After that, Move and a second Release both
                // return false.
                mover.Catch(new Point(200, 100), MouseButtons.Right);
                Assert.True(mover.Release());
                Assert.Equal(1, mover.WasCaughtObject);
                Assert.False(mover.Move(new Point(210, 100)));
                Assert.False(mover.Release());
            }
        }

        [Fact]
        public void SafeClippingKeepsTheDraggingPointInsideTheForm()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(300, 200);
                Mover mover = new Mover(form);
                mover.Clipping = Clipping.Safe;
                MovableText text = Text(form, mover, new Point(100, 100));

                mover.Catch(new Point(100, 100), MouseButtons.Left);
                mover.Move(new Point(500, -50));
                // The client area is 300 x 200, so (500, -50) is held to (299, 0), the last column
                // and the top row.
                Assert.Equal(new Point(299, 0), text.Location);
            }
        }

        private class FrozenText : MovableText
        {
            public FrozenText(Form form, Point pt) : base(form, pt, "Frozen") { }

            public override void DefineCover()
            {
                base.DefineCover();
                // The base cover is built first and then frozen. The frozen text sits at index 0,
                // yet the catch below fails there while the next text is still caught.
                cover.SetFreedom(MovementFreedom.Freeze);
            }
        }

        [Fact]
        public void FrozenCoverIsNotCaught()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                mover.Insert(0, new FrozenText(form, new Point(100, 100)));
                Text(form, mover, new Point(200, 100));

                Assert.False(mover.Catch(new Point(100, 100), MouseButtons.Left));
                Assert.True(mover.Catch(new Point(200, 100), MouseButtons.Left));
            }
        }
    }
}
