/*
 * Tests MovableText. A drag through a Mover moves both its Location and the place where it is
 * caught. CopyView takes over another text's font and colour and measures again. The registry and
 * a stream each give back an equal text.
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
    public class MovableTextTests
    {
        [Fact]
        public void DragMovesTheTextAndWhereItIsCaught()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                MovableText text = new MovableText(form, new Point(100, 100), "Movable text");
                mover.Insert(0, text);

                // The press is at the text's own Location, so after the drag the Location equals
                // the release point.
                Assert.True(mover.Catch(new Point(100, 100), MouseButtons.Left));
                mover.Move(new Point(150, 130));
                mover.Release();

                Assert.Equal(new Point(150, 130), text.Location);
                // The old place catches nothing, because the cover moved with the text.
                Assert.False(mover.Catch(new Point(100, 100), MouseButtons.Left));
                Assert.True(mover.Catch(new Point(150, 130), MouseButtons.Left));
                Assert.Same(text, mover.CaughtSource);
            }
        }

        [Fact]
        public void CopyViewMeasuresTheTextWithTheNewFont()
        {
            using (Form form = new Form())
            {
                Mover mover = new Mover(form);
                MovableText text = new MovableText(form, new Point(200, 100), "Text", new Font(FontFamily.GenericSansSerif, 8));
                MovableText big = new MovableText(form, new Point(0, 0), "Big", new Font(FontFamily.GenericSansSerif, 40), Color.Red);
                mover.Insert(0, text);
                // The width is measured with the 8-point font, before CopyView applies the
                // 40-point one.
                int wOld = text.Width;

                text.CopyView(big);

                Assert.True(text.Width > 2 * wOld);
                // A point 2 pixels short of half the new width from the location is caught, so the
                // cover was rebuilt for the wider text.
                Assert.True(mover.Catch(new Point(200 + text.Width / 2 - 2, 100), MouseButtons.Left));
                Assert.Equal(Color.Red, text.Color);
                // A copy made at the same location from the current text compares equal.
                Assert.True(text.IsEqual(MovableText.Copy(form, new Point(200, 100), text)));
            }
        }

        [Fact]
        public void RegistryAndFileGiveTheSameTextBack()
        {
            using (Form form = new Form())
            {
                MovableText text = new MovableText(form, new Point(60, 70), "Saved text",
                    new Font(FontFamily.GenericSerif, 15, FontStyle.Italic), Color.FromArgb(255, 1, 2, 3));

                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MoveGraphLibraryTests");
                MovableText fromReg;
                try
                {
                    text.IntoRegistry(key, "mt");
                    fromReg = MovableText.FromRegistry(form, key, "mt");
                }
                finally
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\MoveGraphLibraryTests");
                }

                MemoryStream ms = new MemoryStream();
                text.IntoFile(new BinaryWriter(ms));
                ms.Position = 0;
                MovableText fromFile = MovableText.FromFile(form, new BinaryReader(ms));

                // Both loaded texts go through the same checks.
                foreach (MovableText copy in new MovableText[] { fromReg, fromFile })
                {
                    Assert.Equal(text.ID, copy.ID);
                    Assert.Equal(text.Location, copy.Location);
                    Assert.Equal(text.Text, copy.Text);
                    Assert.Equal(text.Font, copy.Font);
                    Assert.Equal(text.Color.ToArgb(), copy.Color.ToArgb());
                    Assert.True(text.IsEqual(copy));
                }
            }
        }
    }
}
