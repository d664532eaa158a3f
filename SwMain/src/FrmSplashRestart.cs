/*
 * A splash form titled "SwMain - Restart", with a 400 by 240 client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SwMain
{
    /// <summary>
    /// A splash screen.
    /// </summary>
    public class FrmSplashRestart : Form
    {
        public FrmSplashRestart()
        {
            Text = "SwMain - Restart";
            ClientSize = new Size(400, 240);
        }
    }
}
