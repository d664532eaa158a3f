/*
 * A fixed-size dialog, centred on its parent, that shows the library's logo text in a label above
 * an OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Shows what the library is.
    /// </summary>
    public class Form_AboutLibrary : Form
    {
        public Form_AboutLibrary()
        {
            Text = "About the library";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);

            Label label = new Label();
            label.Text = Auxi_Common.LogoText;
            label.Bounds = new Rectangle(12, 12, 296, 50);
            Button btnOK = new Button();
            btnOK.Text = "OK";
            // Its dialog result closes the form when it is shown modally, and as the accept button
            // it is also pressed by Enter.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Bounds = new Rectangle(232, 72, 76, 26);
            Controls.Add(label);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
