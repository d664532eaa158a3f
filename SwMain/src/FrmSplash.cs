using System.Drawing;
using System.Windows.Forms;

namespace SwMain
{
    /// <summary>
    /// The splash screen shown while the program starts.
    /// </summary>
    public class FrmSplash : Form
    {
        public FrmSplash()
        {
            Text = "SwMain";
            ClientSize = new Size(400, 240);
        }
    }
}
