/*
 * A splash form titled "SwMain - New", with a 400 by 240 client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SwMain
{
    /// <summary>
    /// A splash screen.
    /// </summary>
    public class FrmSplashNew : Form
    {
        public FrmSplashNew()
        {
            Text = "SwMain - New";
            ClientSize = new Size(400, 240);
        }
    }
}
