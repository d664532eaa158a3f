using System;
using System.IO;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_DLL_Internal
    {
        // The registry path (under the current user) where the library's forms of the running
        // program keep their settings; it ends with a backslash for the form's own key
        public static string PathDefinedByExecutable()
        {
            return "Software\\MoveGraphLibrary\\" +
                Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "\\";
        }
    }
}
