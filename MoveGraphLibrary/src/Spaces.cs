using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// The spacing of a dialog's groups and controls, in pixels; the spaces that hold a group's
    /// title follow the height of the form's font.
    /// </summary>
    public class Spaces
    {
        private int hFont;

        public Spaces(Form form)
        {
            hFont = form.Font.Height;
        }

        // between the form's sides and the groups
        public int FormSideSpace { get { return 12; } }

        public int FormBtmSpace { get { return 12; } }

        // between the groups; above a group stands half of its title
        public int Hor_betweenFrames { get { return 16; } }

        public int Ver_betweenFrames { get { return hFont + 4; } }

        // between a group's frame and its contents; the title stands on the top line
        public int Left_inFrame { get { return 10; } }

        public int Right_inFrame { get { return 10; } }

        public int Top_inFrame { get { return hFont + 2; } }

        public int Btm_inFrame { get { return 10; } }

        // the least spaces between neighbouring controls
        public int HorMin { get { return 8; } }

        public int VerMin { get { return 6; } }
    }
}
