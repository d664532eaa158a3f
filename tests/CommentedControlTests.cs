/*
 * Checks CommentedControl, a control with a text comment. Dragging the control by its frame
 * carries the comment, and a comment dragged alone keeps its new place beside the control. Frame
 * nodes resize the control only within its minimum and maximum. Fonts are shared unless the
 * comment has its own, and enforced relocation pulls a comment out of the frame zone. The
 * registry, a binary stream and the data constructor all give the same object back. Most tests use
 * the text box from Commented and drag through Drag, which catches, moves and releases in that
 * order.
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
    public class CommentedControlTests
    {
        // a text box at (100, 100, 120, 30) on a form, its comment above it, in a mover
        private static CommentedControl Commented(Form form, Mover mover)
        {
            // The box is 120 by 30 with room to grow to 300 by 100, so the resizing test has a
            // maximum to hit.
            TextBox box = new TextBox() { Multiline = true, Bounds = new Rectangle(100, 100, 120, 30),
                MinimumSize = new Size(60, 20), MaximumSize = new Size(300, 100) };
            form.Controls.Add(box);
            // Side.N places the comment above the box.
            CommentedControl cc = new CommentedControl(form, box, Side.N, 4, "Comment");
            cc.IntoMover(mover, 0);
            return cc;
        }

        private static void Drag(Mover mover, Point ptFrom, Point ptTo)
        {
            // A failed catch stops the test here instead of leaving the later location checks to
            // fail.
            Assert.True(mover.Catch(ptFrom, MouseButtons.Left));
            mover.Move(ptTo);
            mover.Release();
        }

        [Fact]
        public void ControlAndCommentMoveTogetherAndTheCommentAlone()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                CommentedControl cc = Commented(form, mover);
                Point ptComment = cc.Comment.Location;

                // the control by its frame: the comment goes along
                Drag(mover, new Point(110, 96), new Point(150, 136));
                Assert.Equal(new Point(140, 140), cc.Control.Location);
                Assert.Equal(ptComment + new Size(40, 40), cc.Comment.Location);

                // the comment on its own
                Drag(mover, cc.Comment.Location, cc.Comment.Location + new Size(-100, 10));
                // WasCaughtObject still gives the index of the last caught object after the
                // release.
                Assert.Same(cc.Comment, mover[mover.WasCaughtObject].Source);
                Assert.Equal(new Point(140, 140), cc.Control.Location);
                Point ptMoved = cc.Comment.Location;
                // The earlier (40, 40) plus the comment's own (−100, 10) gives (−60, 50) from the
                // start.
                Assert.Equal(ptComment + new Size(-60, 50), ptMoved);

                // it keeps that place beside the control, and is caught there
                Drag(mover, new Point(150, 136), new Point(160, 146));
                Assert.Equal(ptMoved + new Size(10, 10), cc.Comment.Location);
                Assert.True(mover.Catch(cc.Comment.Location, MouseButtons.Left));
                Assert.Same(cc.Comment, mover.CaughtSource);
                mover.Release();

                // hidden with its control, the comment is not caught
                cc.Visible = false;
                // The hidden comment is skipped by the catch, even at its own location.
                Assert.False(mover.Catch(cc.Comment.Location, MouseButtons.Left));
            }
        }

        [Fact]
        public void FrameNodesResizeWithinRangeAndTheCommentFollows()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                CommentedControl cc = Commented(form, mover);
                double xCoef = cc.Comment.XCoefficient;

                // east side by 40, then past the maximum width
                Drag(mover, new Point(223, 115), new Point(263, 115));
                Assert.Equal(new Size(160, 30), cc.Control.Size);
                // Width 360 would pass the 300 maximum, so the whole step is refused and the width
                // stays 160.
                Drag(mover, new Point(263, 115), new Point(463, 115));
                Assert.Equal(new Size(160, 30), cc.Control.Size);
                Assert.Equal(xCoef, cc.Comment.XCoefficient);
                // 180 is the middle of the widened box, 100 to 260.
                Assert.Equal(180, cc.Comment.Location.X);
            }
        }

        [Fact]
        public void FontsOfControlAndComment()
        {
            using (Form form = new Form())
            {
                CommentedControl cc = Commented(form, new Mover(form));
                Font big = new Font(FontFamily.GenericSansSerif, 16);
                Font small = new Font(FontFamily.GenericSerif, 7);

                cc.Font = big;
                // Without its own font, the comment takes the control's font.
                Assert.Same(big, cc.CommentFont);

                cc.CommentFont = small;
                Assert.True(cc.CommentOwnFont);
                cc.Font = new Font(FontFamily.GenericMonospace, 12);
                // Once the comment has its own font, a new control font leaves it alone.
                Assert.Same(small, cc.CommentFont);

                cc.CommentOwnFont = false;
                // Clearing CommentOwnFont makes the comment take the control's font again.
                Assert.Same(cc.Font, cc.CommentFont);
            }
        }

        [Fact]
        public void EnforcedRelocationMovesOnlyACommentInsideTheFrameZone()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                CommentedControl cc = Commented(form, mover);
                Point ptAbove = cc.Comment.Location;
                cc.CommentEnforcedRelocation(mover);
                // A comment above the box is outside the frame zone, so relocation leaves it where
                // it was.
                Assert.Equal(ptAbove, cc.Comment.Location);

                cc.Comment.NewLocationByCoefficients(0.5, 0.5);
                cc.CommentEnforcedRelocation(mover);
                Assert.Equal(0, cc.Comment.XCoefficient);
                // The comment was placed inside the box at (0.5, 0.5); relocation moves it out and
                // sets these coefficients.
                Assert.Equal(-12, cc.Comment.YCoefficient);
                // the mover's covers were redefined: the comment is caught at its new place
                Assert.True(mover.Catch(cc.Comment.Location, MouseButtons.Left));
                Assert.Same(cc.Comment, mover.CaughtSource);
            }
        }

        /// <summary>
        /// Compares every saved property; the double coefficients only to 10 places.
        /// </summary>
        private static void AssertSame(CommentedControl src, CommentedControl copy)
        {
            Assert.NotNull(copy);
            Assert.Equal(src.ID, copy.ID);
            Assert.Equal(src.ParentID, copy.ParentID);
            Assert.Equal(src.Control.Bounds, copy.Control.Bounds);
            Assert.Equal(src.Resizing, copy.Resizing);
            Assert.Equal(src.FrameWidth, copy.FrameWidth);
            Assert.Equal(src.Comment.XCoefficient, copy.Comment.XCoefficient, 10);
            Assert.Equal(src.Comment.YCoefficient, copy.Comment.YCoefficient, 10);
            Assert.Equal(src.Comment.Text, copy.Comment.Text);
            Assert.Equal(src.Comment.Angle_Degree, copy.Comment.Angle_Degree);
            Assert.Equal(src.Comment.Color.ToArgb(), copy.Comment.Color.ToArgb());
            Assert.Equal(src.CommentFont, copy.CommentFont);
            Assert.Equal(src.Font, copy.Font);
            Assert.Equal(src.CommentOwnFont, copy.CommentOwnFont);
            Assert.Equal(src.ControlColor.ToArgb(), copy.ControlColor.ToArgb());
            Assert.Equal(src.Tag, copy.Tag);
            Assert.Equal(src.Visible, copy.Visible);
            Assert.Equal(src.Movable, copy.Movable);
        }

        [Fact]
        public void RegistryAndFileGiveTheSameControlBack()
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox() { Bounds = new Rectangle(40, 50, 100, 20),
                    MinimumSize = new Size(50, 20), MaximumSize = new Size(200, 20) };
                form.Controls.Add(box);
                // Every value here differs from a default, so the round trip shows each one being
                // kept.
                CommentedControl cc = new CommentedControl(form, box, Resizing.WE, 8, 4, 1.5, 0.5, "Saved",
                    new Font(FontFamily.GenericSerif, 11), 30, Color.FromArgb(255, 9, 8, 7));
                cc.ParentID = 5;
                cc.Tag = "tag";
                cc.Font = new Font(FontFamily.GenericMonospace, 9, FontStyle.Bold);
                cc.ControlColor = Color.FromArgb(255, 200, 100, 50);
                cc.Movable = false;

                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MoveGraphLibraryTests");
                try
                {
                    cc.IntoRegistry(key, "cc");
                    // The fresh TextBox gets the saved bounds and settings from the stored value.
                    AssertSame(cc, CommentedControl.FromRegistry(form, key, "cc", new TextBox()));
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MoveGraphLibraryTests");
                }

                MemoryStream ms = new MemoryStream();
                cc.IntoFile(new BinaryWriter(ms));
                // Rewinding makes reading start where writing began.
                ms.Position = 0;
                AssertSame(cc, CommentedControl.FromFile(form, new BinaryReader(ms), new TextBox()));
            }
        }

        [Fact]
        public void DataConstructorKeepsTheSavedResizing()
        {
            using (Form form = new Form())
            {
                CommentedControl_Data data = new CommentedControl_Data() {
                    ID = 12, ParentID = 3, Bounds = new Rectangle(10, 20, 100, 24),
                    MinimumSize = new Size(50, 24), MaximumSize = new Size(200, 24),
                    NodeSize = 6, FrameWidth = 6, XCoefficient = 0.5, YCoefficient = -1,
                    Text = "Data", CommentFont = form.Font, Angle_Degree = 0, CommentColor = Color.Black,
                    Resizing = Resizing.WE, Tag = "t", Visible = true, Movable = true };
                CommentedControl cc = new CommentedControl(form, new Button(), data);

                // The saved Resizing is kept, not derived from the minimum and maximum sizes.
                Assert.Equal(Resizing.WE, cc.Resizing);
                Assert.Equal(new Rectangle(10, 20, 100, 24), cc.Control.Bounds);
                Assert.Equal(12, cc.ID);
                Assert.Equal(12, cc.Comment.ParentID);
                // The expected point fits the bounds and coefficients: 10 + 0.5 × 100 = 60 and 20
                // + (−1) × 24 = −4.
                Assert.Equal(new Point(60, -4), cc.Comment.Location);

                // a control given that comment becomes its parent
                CommentedControl other = new CommentedControl(form, new Button(), cc.Comment);
                // A comment handed to another control takes that control's ID as its ParentID.
                Assert.Equal(other.ID, other.Comment.ParentID);
            }
        }
    }
}
