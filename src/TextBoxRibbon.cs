/*
 * Builds a 250 by 21 composite of a bold label beside a text box for a ribbon host. The
 * constructor sets the size and transparent background, then calls CreateControls, which makes
 * both children, places them and adds them to Controls.
 */
using System.Drawing;

namespace ZenroLor
{
    /// <summary>
    /// A bold label at x 0, 70 wide, beside a text box at x 74, 175 wide, inside a 250 by 21
    /// control, hosted in the ribbon by BrironexTextBoxHost.
    /// </summary>
    public class TextBoxRibbon : BrironexUserControl
    {
        /// <summary>
        /// Passed to the label's constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        public BrironexLabel lblTextLabel;
        public BrironexTextBox TextBox;

        public TextBoxRibbon()
        {
            this.BackColor = Color.Transparent;
            this.Name = "TextBoxRibbon";
            this.Size = new Size(250, 21);
            // A virtual call from the constructor: an override in a derived class runs here,
            // before that class's own constructor body.
            this.CreateControls();
        }

        public override void CreateControls()
        {
            this.lblTextLabel = new BrironexLabel(components, 0, 0, 70, 20, "Label", "lblTextLabel");
            this.lblTextLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTextLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(lblTextLabel);
            this.TextBox = new BrironexTextBox();
            this.TextBox.Location = new Point(74, 0);
            this.TextBox.Size = new Size(175, 21);
            this.TextBox.Name = "TextBox";
            this.Controls.Add(this.TextBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls added to Controls.
            base.Dispose(disposing);
        }
    }
}
