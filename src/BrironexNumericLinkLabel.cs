/*
 * Shows a decimal value as a link whose text rounds itself whenever it changes after construction.
 * Both constructors register the label with a container, apply a fixed bold, italic and underlined
 * font, position, size and text through SetBaseProperties, and then store the decimal places (2
 * unless given). The TextChanged handler rounds the text to that many places. With four places it
 * also trims trailing zeros down to three or two places.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeneralClass;
using System.ComponentModel;
namespace ZenroLor
{
    public class BrironexNumericLinkLabel : BrironexLinkLabel
    {
        private int DecimalPlace;
        public BrironexNumericLinkLabel(IContainer container, int x, int y, int width, int height, string Text, string Name, int TabIndex, bool TabStop)
        {
            container.Add(this);
            SetBaseProperties(x, y, width, height, Text, Name, TabIndex, TabStop);
            this.DecimalPlace = 2;
        }
        public BrironexNumericLinkLabel(IContainer container, int x, int y, int width, int height, string Text, string Name, int TabIndex, bool TabStop, int DecimalPlace)
        {
            container.Add(this);
            SetBaseProperties(x, y, width, height, Text, Name, TabIndex, TabStop);
            this.DecimalPlace = DecimalPlace;
        }
        private void SetBaseProperties(int x, int y, int width, int height, string Text, string Name, int TabIndex, bool TabStop)
        {
            this.Font = new Font("Comic Sans MS", 9.75F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic | FontStyle.Underline))), GraphicsUnit.Point, ((byte)(0)));
            this.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.TabIndex = TabIndex;
            this.TabStop = TabStop;
            // Text is assigned before the handler is attached, so the initial text is shown as
            // given and is not rounded. DecimalPlace is also still 0 at this point.
            this.Text = Text;
            this.TextChanged += new System.EventHandler(BrironexNumericLinkLabel_TextChanged);
        }

        /// <summary>
        /// Assigning Text here raises TextChanged again, so the handler runs on its own output; an
        /// already rounded value comes back the same.
        /// </summary>
        private void BrironexNumericLinkLabel_TextChanged(object sender, EventArgs e)
        {
            this.Text = Math.Round(BrironexConvert.ToDecimal(this.Text), this.DecimalPlace, MidpointRounding.AwayFromZero).ToString();
            if (this.DecimalPlace == 4)
            {
                if (this.Text != "0.00")
                {
                    // With four places, a rounded text of "1.2300" becomes "1.23" and "1.2340"
                    // becomes "1.234". A text of exactly "0.00" is left as it is.
                    if (this.Text.EndsWith("00"))
                    {
                        this.Text = Math.Round(BrironexConvert.ToDecimal(this.Text), 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (this.Text.EndsWith("0"))
                    {
                        this.Text = Math.Round(BrironexConvert.ToDecimal(this.Text), 3, MidpointRounding.AwayFromZero).ToString();
                    }
                }
            }
        }
    }
}
