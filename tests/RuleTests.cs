/*
 * Checks that the loaders of FramedControl, CommentedControl, GroupVisibleParameters and
 * ArbitraryGroup return null rather than an object when the saved data has an altered first entry
 * or one string too many. A group whose parameters value was removed must not load either. It also
 * checks how a requested Resizing is cut down to what a control's minimum and maximum sizes allow,
 * the same for FramedControl and CommentedControl, in constructors and setters alike.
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
    public class RuleTests
    {
        private const string keyName = "Software\\MoveGraphLibraryTests";

        // the saved strings with the version changed, and with one string more
        private static void AssertRegistryChecks(Action<RegistryKey> save, Func<RegistryKey, object> load)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName);
            try
            {
                save(key);
                // The saver is expected to write a single multi-string value, so the first value
                // name is the one to alter.
                string name = key.GetValueNames()[0];
                string[] strs = (string[])key.GetValue(name);
                // The untouched data must load, so a later null can only come from the change.
                Assert.NotNull(load(key));

                // The change is made on a clone so the extra-string case below starts from the
                // saved strings.
                string[] wrong = (string[])strs.Clone();
                wrong[0] = "500";
                key.SetValue(name, wrong, RegistryValueKind.MultiString);
                Assert.Null(load(key));

                wrong = new string[strs.Length + 1];
                strs.CopyTo(wrong, 0);
                wrong[strs.Length] = "0";
                // One string more than was saved, all else unchanged, must also be refused.
                key.SetValue(name, wrong, RegistryValueKind.MultiString);
                Assert.Null(load(key));
            }
            finally
            {
                key.Close();
                Registry.CurrentUser.DeleteSubKeyTree(keyName);
            }
        }

        // the saved bytes with the version changed to an older one
        private static void AssertFileCheck(Action<BinaryWriter> save, Func<BinaryReader, object> load)
        {
            MemoryStream ms = new MemoryStream();
            save(new BinaryWriter(ms));
            byte[] bytes = ms.ToArray();
            Assert.NotNull(load(new BinaryReader(new MemoryStream(bytes))));
            // The first four bytes, where an int written first would sit, are replaced; the rest
            // of the saved bytes stay as they were.
            BitConverter.GetBytes(500).CopyTo(bytes, 0);
            Assert.Null(load(new BinaryReader(new MemoryStream(bytes))));
        }

        [Fact]
        public void LoadersRefuseOtherVersionsAndLengths()
        {
            using (Form form = new Form())
            {
                Button btn = new Button() { Bounds = new Rectangle(10, 10, 60, 25) };
                FramedControl fc = new FramedControl(btn);
                CommentedControl cc = new CommentedControl(form, new Button(), Side.E, "Comment");
                GroupVisibleParameters gvp = new GroupVisibleParameters(form, "Title", 1L, false);
                ArbitraryGroup group = new ArbitraryGroup(form, new Rectangle(10, 10, 50, 50), gvp, "Title",
                    null, null, null, null);

                AssertRegistryChecks(key => fc.IntoRegistry(key, "fc"), key => FramedControl.FromRegistry(key, "fc", new Button()));
                AssertRegistryChecks(key => cc.IntoRegistry(key, "cc"), key => CommentedControl.FromRegistry(form, key, "cc", new Button()));
                AssertRegistryChecks(key => gvp.IntoRegistry(key, "gvp"), key => GroupVisibleParameters.FromRegistry(key, "gvp"));

                AssertFileCheck(bw => fc.IntoFile(bw), br => FramedControl.FromFile(br, new Button()));
                AssertFileCheck(bw => cc.IntoFile(bw), br => CommentedControl.FromFile(form, br, new Button()));
                AssertFileCheck(bw => gvp.IntoFile(bw), br => GroupVisibleParameters.FromFile(br));
                // The group's registry form is tested separately below, since it writes more than
                // one value.
                AssertFileCheck(bw => group.IntoFile(bw), br => ArbitraryGroup.FromFile(form, br, null, null, null, null));

                // a group whose parameters are missing is not restored
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(keyName);
                try
                {
                    group.IntoRegistry(regkey, "grp");
                    Assert.NotNull(ArbitraryGroup.FromRegistry(form, regkey, "grp", null, null, null, null));
                    // The group keeps its visible parameters under a value of their own, and
                    // without that value the group is not restored.
                    regkey.DeleteValue("VisPar_grp");
                    Assert.Null(ArbitraryGroup.FromRegistry(form, regkey, "grp", null, null, null, null));
                }
                finally
                {
                    regkey.Close();
                    Registry.CurrentUser.DeleteSubKeyTree(keyName);
                }
            }
        }

        [Fact]
        public void ResizingFollowsTheSizeLimits()
        {
            // minimum size, maximum size, the resizing asked for, the resizing given
            object[][] cases = {
                new object[] { new Size(0, 0), new Size(0, 0), Resizing.Any, Resizing.None },
                new object[] { new Size(50, 0), new Size(50, 100), Resizing.Any, Resizing.NS },
                new object[] { new Size(50, 20), new Size(200, 20), Resizing.Any, Resizing.WE },
                new object[] { new Size(50, 20), new Size(200, 20), Resizing.NS, Resizing.WE },
                new object[] { new Size(50, 20), new Size(200, 20), Resizing.None, Resizing.None },
                new object[] { new Size(50, 20), new Size(200, 100), Resizing.NS, Resizing.NS },
                new object[] { new Size(50, 20), new Size(40, 100), Resizing.Any, Resizing.NS },
                new object[] { new Size(0, 30), new Size(0, 10), Resizing.Any, Resizing.None } };
            using (Form form = new Form())
            {
                foreach (object[] c in cases)
                {
                    // The table works out as follows. Equal minimum and maximum widths leave NS,
                    // and equal heights leave WE. A request for a fixed direction turns into the
                    // free one: NS asked, WE given. A maximum below the minimum counts as fixed,
                    // so 40 against 50 leaves NS, and heights 30 against 10 with zero widths leave
                    // None.
                    Button b1 = new Button() { MinimumSize = (Size)c[0], MaximumSize = (Size)c[1] };
                    Button b2 = new Button() { MinimumSize = (Size)c[0], MaximumSize = (Size)c[1] };
                    FramedControl fc = new FramedControl(b1, (Resizing)c[2]);
                    CommentedControl cc = new CommentedControl(form, b2, (Resizing)c[2], Side.E, "C");
                    Assert.Equal((Resizing)c[3], fc.Resizing);
                    Assert.Equal((Resizing)c[3], cc.Resizing);

                    // the setters take the same rule, also after None
                    fc.Resizing = cc.Resizing = Resizing.None;
                    fc.Resizing = cc.Resizing = (Resizing)c[2];
                    Assert.Equal((Resizing)c[3], fc.Resizing);
                    Assert.Equal((Resizing)c[3], cc.Resizing);
                }
            }
        }
    }
}
