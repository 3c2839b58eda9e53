/*
 * A masked date entry box that pads what the user typed into a full day, month and year and then
 * checks it. When the control is left, Leave1 zero-pads the day and month and completes a short
 * year with the first digit of the current year. It writes the result back day-first and shows a
 * message if the result is not a real date. FormatedDate runs the same padding without the check
 * and returns the month-first form; it also rewrites Text.
 */
using System;
using System.Windows.Forms;

namespace ZenroLor
{
    public class BrironexDateTextBox : MaskedTextBox
    {
        /// <summary>
        /// Month-first copy of the date, refreshed by both Leave1 and FormatedText.
        /// </summary>
        string varFormatedText = "";

        public BrironexDateTextBox()
        {
            InitializeComponent();
            // Positions 0-1 hold the day, 3-4 the month and 6-9 the year; the Substring calls
            // below depend on this layout.
            this.Mask = "99/99/9999";
            this.TextAlign = HorizontalAlignment.Left;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Leave1(e);
        }

        public string FormatedDate
        {
            get
            {
                FormatedText();
                return varFormatedText;
            }
        }

        private void Leave1(EventArgs e)
        {
            string dd = "";
            string mm = "";
            string yyyy = "";
            string check = "";

            // The code treats this string as an empty box, so nothing is changed or checked.
            if (this.Text == "  /  /")
            {
            }
            else
            {
                // Example: a day typed as "5 " parses to 5, which is below 10, so it is trimmed
                // and padded to "05"; a blank day becomes "00".
                if (this.Text.Substring(0, 2) == "  " || Convert.ToInt32(this.Text.Substring(0, 2)) < 10)
                    dd = this.Text.Substring(0, 2).Trim().PadLeft(2, '0');
                else
                    dd = this.Text.Substring(0, 2);

                if (this.Text.Substring(3, 2) == "  " || Convert.ToInt32(this.Text.Substring(3, 2)) < 10)
                    mm = this.Text.Substring(3, 2).Trim().PadLeft(2, '0');
                else
                    mm = this.Text.Substring(3, 2);

                // A six-character Text ends at the second slash, so no year digits are present and
                // the year becomes "0000".
                if (this.Text.Length == 6)
                {
                    yyyy = "0000";
                }
                else
                {
                    check = System.DateTime.Today.Year.ToString();
                    check = check.Substring(0, 1);

                    // Example: a typed "24" is padded to "024" and gets the current year's first
                    // digit in front, giving a four-digit year.
                    if (this.Text.Substring(6).Trim().Length < 4)
                        yyyy = check + this.Text.Substring(6).Trim().PadLeft(3, '0');
                    else
                        yyyy = this.Text.Substring(6);
                }

                // Text is written back day-first, while varFormatedText is stored month-first.
                this.Text = dd + "/" + mm + "/" + yyyy;
                varFormatedText = mm + "/" + dd + "/" + yyyy;

                try
                {
                    // The constructor throws for values such as month 13, day 31 in a 30-day
                    // month, or year "0000", and that is how validity is tested; the result is not
                    // kept.
                    DateTime dt = new DateTime(Convert.ToInt32(yyyy), Convert.ToInt32(mm), Convert.ToInt32(dd));
                }
                catch
                {
                    MessageBox.Show("Invalid date");
                    // Focus goes back to the box so the entry can be corrected.
                    this.Focus();
                }
            }

        }

        /// <summary>
        /// Same normalisation as on leave, but without the date check. An empty box gives "".
        /// </summary>
        private void FormatedText()
        {
            string dd = "";
            string mm = "";
            string yyyy = "";
            string check = "";

            if (this.Text == "  /  /")
            {
                varFormatedText = "";
            }
            else
            {
                if (this.Text.Substring(0, 2) == "  " || Convert.ToInt32(this.Text.Substring(0, 2)) < 10)
                    dd = this.Text.Substring(0, 2).Trim().PadLeft(2, '0');
                else
                    dd = this.Text.Substring(0, 2);

                if (this.Text.Substring(3, 2) == "  " || Convert.ToInt32(this.Text.Substring(3, 2)) < 10)
                    mm = this.Text.Substring(3, 2).Trim().PadLeft(2, '0');
                else
                    mm = this.Text.Substring(3, 2);

                if (this.Text.Length == 6)
                {
                    yyyy = "0000";
                }
                else
                {
                    check = System.DateTime.Today.Year.ToString();
                    check = check.Substring(0, 1);

                    if (this.Text.Substring(6).Trim().Length < 4)
                        yyyy = check + this.Text.Substring(6).Trim().PadLeft(3, '0');
                    else
                        yyyy = this.Text.Substring(6);
                }

                // Because this assigns Text, reading FormatedDate also reformats the visible box.
                this.Text = dd + "/" + mm + "/" + yyyy;
                varFormatedText = mm + "/" + dd + "/" + yyyy;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
