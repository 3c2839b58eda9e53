/*
 * Sets up a BrironexTextBox to start empty, align left and show each typed character as an
 * asterisk.
 */
using System.Windows.Forms;

namespace ZenroLor
{
    public class BrironexPasswordBox:BrironexTextBox
    {
        public BrironexPasswordBox()
        {
            this.Text = "";
            this.TextAlign = HorizontalAlignment.Left;
            this.PasswordChar = '*';
        }
    }
}
