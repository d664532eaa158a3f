/*
 * Main window, with only a caption and an 800 by 600 client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SwMain
{
    /// <summary>
    /// The main window.
    /// </summary>
    public class FrmAggProgr : Form
    {
        public FrmAggProgr()
        {
            Text = "SwMain";
            ClientSize = new Size(800, 600);
        }
    }
}
