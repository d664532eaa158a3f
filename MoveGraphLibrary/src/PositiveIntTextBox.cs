using System;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A TextBox for positive whole numbers: it takes digits only.
    /// </summary>
    public class PositiveIntTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
