using System.Drawing;

namespace MoveGraphLibrary.Properties
{
    /// <summary>
    /// Images of the dialogs' buttons. The art is missing: each one is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap ArrowUp { get { return Blank(); } }
        internal static Bitmap DELETE { get { return Blank(); } }
        internal static Bitmap FlipHorScale { get { return Blank(); } }
        internal static Bitmap FlipHorTicks { get { return Blank(); } }
        internal static Bitmap Font { get { return Blank(); } }
        internal static Bitmap Logo { get { return Blank(); } }
        internal static Bitmap Plus { get { return Blank(); } }
        internal static Bitmap palette_ { get { return Blank(); } }
    }
}
