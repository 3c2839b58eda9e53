/*
 * Ribbon text box with three optional input modes, integer, numeric and percentage, that filter
 * keystrokes after base key handling. Switching a mode on or off through its property also resets
 * the text, maximum length and alignment. The filter tests the flags in the order IsInteger,
 * IsNumeric, IsPercentage, so when several are set only the first applies. Turning one mode on
 * does not clear the others. The label is translated through GetLangCaptions when set through this
 * class.
 */
using System;
using System.Linq;
using BrironexClasses;
using C1.Win.C1Input;
using System.Windows.Forms;
using C1.Win.C1Ribbon;

namespace ZenroLor
{
    public class BrironexRibbonTextBox : C1.Win.C1Ribbon.RibbonTextBox
    {
        #region "Variables"
        /// <summary>
        /// Only stored here, starting as true.
        /// </summary>
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        } bool varIsSave = true; 
        
        /// <summary>
        /// Backing fields for the three mode properties; all start false, so by default no
        /// keystroke is filtered.
        /// </summary>
        bool varIsNumeric = false;
        bool varIsInterger = false;
        bool varIsPercentage = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonTextBox()
        {
            InitializeComponent();
        }

        public BrironexRibbonTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        public BrironexRibbonTextBox(string Name, string Label, int LabelWidth, int TextAreaWidth,bool Visible)
        {
            InitializeComponent();
            SetProperties(Name, Label, LabelWidth, TextAreaWidth, Visible);
        }

        public BrironexRibbonTextBox(string Name, string Label, int LabelWidth, int TextAreaWidth)
        {
            InitializeComponent();
            SetProperties(Name, Label, LabelWidth, TextAreaWidth,true);
        }
        #endregion

        #region "Initialize Components"

        public void SetProperties(string Name, string Label, int LabelWidth, int TextAreaWidth,bool Visible)
        {
            this.Name = Name;
            // Goes through the hiding Label property, so the label text is translated.
            this.Label = Label;
            this.LabelWidth = LabelWidth;
            this.TextAreaWidth = TextAreaWidth;
            this.Visible = Visible;
            this.SupportedGroupSizing = C1.Win.C1Ribbon.SupportedGroupSizing.Preferred;
        }

        public new string Label
        {
            get { return base.Label; }
            set { base.Label = SystemClass.General.GetLangCaptions(value); }
        }

        /// <summary>
        /// Base handling runs first, and the mode filter then decides whether to mark the key as
        /// handled.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            KeyPress1(e);
        }

        private void Enter1(System.EventArgs e)
        {

        }

        /// <summary>
        /// Each mode marks unwanted keys as Handled so they are not entered; character codes are
        /// compared as ints.
        /// </summary>
        private void KeyPress1(KeyPressEventArgs e)
        {
            if (IsInteger)
            {
                int key = e.KeyChar;
                // Integer mode accepts only codes 48 to 57 (the digits 0 to 9) and 8 (backspace);
                // for example '7' (55) passes, while '.' (46) and '-' (45) are swallowed.
                if ((key >= 58 || key <= 47) && key != 8)
                {
                    e.Handled = true;
                }
            }
            else if (IsNumeric)
            {
                int key = e.KeyChar;
                // Numeric mode lets through 45 to 57 except 47, plus 8: that is '-', '.', the
                // digits and backspace; '/' (47) and letters are swallowed.
                if (!(key < 58 && key >= 45 || key == 8) || key == 47)
                {
                    e.Handled = true;
                }
                // The minus key is always swallowed, and a sign is prepended only when none is
                // present; for example "12.5" becomes "-12.5" wherever the caret was, and a second
                // '-' changes nothing.
                if (key == 45)
                {
                    string Text = this.Text.ToString();
                    if (Text.Contains("-"))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = true;
                        this.Text = "-" + Text;
                    }
                }
                // Allows a single decimal point, as in percentage mode.
                if (key == 46 && this.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
            else if (IsPercentage)
            {
                int key = e.KeyChar;
                // Percentage mode lets through 8, 43 ('+'), 45 ('-'), 46 ('.') and the digits 48
                // to 57, and rejects everything else, including '/' (47).
                if (key >= 58 || (key <= 45 && key != 43 && key != 45 && key != 8) || key == 47)
                {
                    e.Handled = true;
                }
                // Keeps at most one decimal point; no check here limits how many '+' or '-'
                // characters are typed.
                if (key == 46)
                {
                    string Text = this.Text.ToString();
                    if (Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Setting this replaces the current text either way: true gives "0.00", a 12-character
        /// limit and right alignment, and false gives "", the 32767 limit and left alignment.
        /// </summary>
        public bool IsNumeric
        {
            get { return varIsNumeric; }
            set
            {
                varIsNumeric = value;
                // Setting the flag to false also clears the text, so turning one mode off after
                // turning another on wipes that other mode's starting value.
                if (varIsNumeric)
                {
                    this.Text = "0.00";
                    this.MaxLength = 12;
                    this.TextAlign = HorizontalAlignment.Right;
                }
                else
                {
                    this.Text = "";
                    this.MaxLength = 32767;
                    this.TextAlign = HorizontalAlignment.Left;
                }
            }
        }

        /// <summary>
        /// Works like IsNumeric but starts at "0"; since the filter checks this flag first, it
        /// takes over even while IsNumeric is also true.
        /// </summary>
        public bool IsInteger
        {
            get { return varIsInterger; }
            set
            {
                varIsInterger = value;
                if (varIsInterger)
                {
                    this.Text = "0";
                    this.MaxLength = 12;
                    this.TextAlign = HorizontalAlignment.Right;
                }
                else
                {
                    this.Text = "";
                    this.MaxLength = 32767;
                    this.TextAlign = HorizontalAlignment.Left;
                }
            }
        }

        public bool IsPercentage
        {
            get { return varIsPercentage; }
            set
            {
                varIsPercentage = value;
                if (varIsPercentage)
                {
                    this.Text = "0.00";
                    // Six characters fit a value such as "100.00" exactly.
                    this.MaxLength = 6;
                    this.TextAlign = HorizontalAlignment.Right;
                }
                else
                {
                    this.Text = "";
                    this.MaxLength = 32767;
                    this.TextAlign = HorizontalAlignment.Left;
                }
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }
    }
}
