using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MoveGraphLibrary;

namespace Tests
{
    // What the user does to a form, raised as the form's own events
    internal static class Ui
    {
        // an event raised on a control, as the user's key, click or mouse raises it
        public static void Raise(Control ctrl, string name, EventArgs e)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ctrl, new object[] { e });
        }

        // a press, a move and a release
        public static void Drag(Form form, MouseButtons mb, Point ptFrom, Point ptTo)
        {
            Raise(form, "OnMouseDown", new MouseEventArgs(mb, 1, ptFrom.X, ptFrom.Y, 0));
            Raise(form, "OnMouseMove", new MouseEventArgs(mb, 0, ptTo.X, ptTo.Y, 0));
            Raise(form, "OnMouseUp", new MouseEventArgs(mb, 1, ptTo.X, ptTo.Y, 0));
        }

        // the layout that a library's dialog keeps in the registry
        public static void ClearDialogLayout(string nameDialog)
        {
            string path = Auxi_DLL_Internal.PathDefinedByExecutable() + nameDialog;
            if (Registry.CurrentUser.OpenSubKey(path) != null)
                Registry.CurrentUser.DeleteSubKeyTree(path);
        }
    }
}
