/*
 * Turns a Windows Forms text box into a field with one input mode: decimal, integer, long integer,
 * percentage or letters only. Switching a mode on clears the others and resets the text to a zero
 * value and a maximum length. OnKeyPress drops keys the mode does not allow. OnTextChanged refills
 * empty numeric text, rounds decimals set while the box is unfocused, and applies title or upper
 * casing. OnLeave rounds again when focus moves away. Escape closes the form and Enter moves to
 * the next control. A hint is painted over an empty, unfocused box.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GeneralClass;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace ZenroLor
{
    /// <summary>
    /// Summary description for BrironexTextBox.
    /// </summary>
    public class BrironexTextBox : System.Windows.Forms.TextBox
    {
        private string hint;
        /// <summary>
        /// When true, the next mouse click selects all the text and clears the flag. Otherwise a
        /// click removes any selection.
        /// </summary>
        public bool StartSelection = false;
        public string Expression = "";
        /// <summary>
        /// These flags back the mode properties. The OnlyAlpha setter writes them directly, so no
        /// other setter runs when it clears them.
        /// </summary>
        bool varIsMandatory = false, varIsNumeric = false, varIsInteger = false, varIsLongInteger = false,
            varIsPercentage = false, varOnlyAlpha = false;
        /// <summary>
        /// Defaults to two places. It is used for the zero text built by IsNumeric and for every
        /// rounding step.
        /// </summary>
        int varDecimalPlace = 2;
        /// <summary>
        /// Negatives are allowed by default. Switching on IsInteger or IsLongInteger turns them
        /// off.
        /// </summary>
        bool varIsNegative = true;
        bool varProperCase = false;
        bool varCapitalCase = false;

        /// <summary>
        /// The KeyUp handler moves focus on Enter only while this is true and the box is
        /// single-line.
        /// </summary>
        public bool AllowEnterKey = true;
        /// <summary>
        /// Starts as Gray. The designer treats GrayText as the default through
        /// ShouldSerializeHintColor and ResetHintColor.
        /// </summary>
        System.Drawing.Color hintColor = System.Drawing.Color.Gray;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Sets no mode, so the box starts as plain left-aligned text.
        /// </summary>
        public BrironexTextBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.Text = "";
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
        }

        /// <summary>
        /// Tag is passed as this.Tag, which is still null on a new control, so the box gets no tag.
        /// ReadOnly is false.
        /// </summary>
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool Enabled, bool IsNumeric, int Decimals, bool TabStop)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, Decimals, TabStop, Enabled, this.Tag, false);
        }
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool Enabled, bool IsNumeric, int Decimals, bool TabStop, object Tag)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, Decimals, TabStop, Enabled, Tag, false);
        }
        /// <summary>
        /// These ReadOnly overloads always create the box enabled.
        /// </summary>
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool IsNumeric, int Decimals, bool TabStop, bool ReadOnly)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, Decimals, TabStop, true, this.Tag, ReadOnly);
        }
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool IsNumeric, int Decimals, bool TabStop, bool ReadOnly, object Tag)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, Decimals, TabStop, true, Tag, ReadOnly);
        }
        /// <summary>
        /// Defaults are two decimal places, TabStop on, Enabled on and ReadOnly off.
        /// </summary>
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool IsNumeric)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, 2, true, true, this.Tag, false);
        }
        public BrironexTextBox(int x, int y, int width, int height, string Name, int TabIndex, bool IsNumeric, object Tag)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, IsNumeric, 2, true, true, Tag, false);
        }

        /// <summary>
        /// DecimalPlace is set before IsNumeric, so the zero text that IsNumeric writes already
        /// uses the requested places. When IsNumeric is false its setter does nothing, and a new
        /// box has no other mode on, so the text becomes "" and left-aligned.
        /// </summary>
        public void SetBaseProperties(int x, int y, int width, int height, string Name, int TabIndex, bool IsNumeric, int Decimals, bool TabStop, bool Enabled, object Tag, bool ReadOnly)
        {
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new System.Drawing.Size(width, height);
            this.Name = Name;
            this.TabIndex = TabIndex;
            this.DecimalPlace = Decimals;
            this.IsNumeric = IsNumeric;
            this.TabStop = TabStop;
            this.Enabled = Enabled;
            this.Tag = Tag;
            this.ReadOnly = ReadOnly;
            // Rewrites the zero text after all properties are set. For example, Decimals 3 gives
            // "0.000", and Decimals 0 gives "0" because IsNumeric has switched the box to integer
            // mode.
            if (this.IsNumeric || this.IsInteger || this.IsPercentage || this.IsLongInteger)
            {
                if (this.IsInteger || this.IsLongInteger)
                    this.Text = "0";
                else
                    this.Text = "0" + ((DecimalPlace > 0) ? ".0".PadRight(DecimalPlace + 1, '0') : "");
                this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            }
            else
            {
                this.Text = "";
                this.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            }
        }
        /// <summary>
        /// The base runs first so KeyPress subscribers see every key. Setting e.Handled afterwards
        /// stops the character from reaching the text. Integer modes let through only the digits
        /// '0' to '9' (48 to 57) and backspace (8).
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (this.IsInteger || this.IsLongInteger)
            {
                int KeyAscii = (int)e.KeyChar;
                if (KeyAscii < 48 || KeyAscii > 57)
                {
                    if (KeyAscii != 8)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (this.IsNumeric)
            {
                int KeyAscii = (int)e.KeyChar;
                if (this.IsNegative == false && KeyAscii == 45)
                {
                    e.Handled = true;
                }
                else if (KeyAscii >= 48 && KeyAscii < 58 || KeyAscii >= 45 && KeyAscii <= 46 || KeyAscii == 8)
                {
                }
                else
                {
                    e.Handled = true;
                }
                // When negatives are allowed, a minus key adds a leading "-" to the whole value
                // instead of inserting at the caret. If a "-" is already there it does nothing.
                // When the whole text is selected, the key press goes through and replaces the
                // selection.
                if (KeyAscii == 45 && this.IsNegative)
                {
                    if (this.SelectionLength != this.Text.Length)
                    {
                        string RStr = this.Text.ToString();
                        if (RStr.Contains("-"))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = true;
                            this.Text = "-" + RStr;
                            // The caret is placed just after the new sign so typing continues in
                            // front of the digits.
                            this.SelectionStart = 1;
                        }
                    }
                }
                // A second '.' is blocked unless the whole text is selected, in which case the key
                // replaces it. A partial selection that covers the existing dot is still blocked.
                if (KeyAscii == 46)
                {
                    string RStr = this.Text.ToString();
                    if (RStr.Contains("."))
                    {
                        if (this.SelectionLength != this.Text.Length)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
            else if (this.IsPercentage)
            {
                int KeyAscii = (int)e.KeyChar;
                // Lets through digits, '.', '+' (43), '-' and backspace. '/' (47) falls between
                // '.' and the digits, so it is excluded by name.
                if ((KeyAscii >= 58 || KeyAscii <= 45) && KeyAscii != 43 && KeyAscii != 45 && KeyAscii != 8 || KeyAscii == 47)
                {
                    e.Handled = true;
                }
                // Unlike decimal mode, a full selection does not unblock '.'. Because the box
                // starts as "0.00", the old dot must be deleted before a new one can be typed.
                if (KeyAscii == 46)
                {
                    string RStr = this.Text.ToString();
                    if (RStr.Contains("."))
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (this.OnlyAlpha)
            {
                // Only ASCII letters A to Z and a to z and backspace pass. Spaces, digits and
                // accented letters are suppressed.
                int KeyAscii = (int)e.KeyChar;
                if (
                (KeyAscii >= 65 && KeyAscii <= 90) ||
                (KeyAscii >= 97 && KeyAscii <= 122) ||
                KeyAscii == 8
                )
                {
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // The percentage is rounded to DecimalPlace on exit. A value above 100 shows a message
            // and takes focus back, but the rounded text is kept as typed.
            if (this.IsPercentage)
            {
                this.Text = BrironexConvert.ToString(Decimal.Round(BrironexConvert.ToDecimal(this.Text), varDecimalPlace, MidpointRounding.AwayFromZero));
                if (BrironexConvert.ToDecimal(this.Text) > 100.00M)
                {
                    MessageBox.Show("Cannot Be More Than 100", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Focus();
                }
            }
            if (varIsNumeric)
            {
                // Decimal mode rounds on exit too. For example, "2.345" with two places becomes
                // 2.35, because midpoints round away from zero.
                this.Text = BrironexConvert.ToString(Decimal.Round(BrironexConvert.ToDecimal(this.Text), varDecimalPlace, MidpointRounding.AwayFromZero));
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            if (this.IsNumeric || this.IsInteger || this.IsPercentage || this.IsLongInteger)
            {
                // An empty numeric box is refilled straight away: "0" for integers, or "0.00" when
                // DecimalPlace is 2. Because this sets Text, OnTextChanged runs again on the
                // filled value. This happens before the base raises TextChanged, so a binding
                // never sees the empty text.
                if (this.Text.Trim().Length == 0)
                {
                    if (this.IsInteger || this.IsLongInteger)
                        this.Text = "0";
                    else
                        this.Text = "0" + ((DecimalPlace > 0) ? "." + "0".PadRight(DecimalPlace, '0') : "");
                }
            }
            base.OnTextChanged(e);
            // Only text set while the box is unfocused is rounded, such as text from code or a
            // binding, so typing is never cut off. Decimal.Round does not pad, so "1.5" stays
            // "1.5". Setting Text here re-enters this method with the rounded value.
            if (!this.Focused && this.IsNumeric && DecimalPlace > 0 && this.Text.Contains("."))
            {
                this.Text = Decimal.Round(BrironexConvert.ToDecimal(this.Text), DecimalPlace, MidpointRounding.AwayFromZero).ToString();
            }
            // ProperCase wins over CapitalCase when both are on. Both run on every change, typing
            // included.
            if (this.ProperCase == true)
            {
                //Creates a TextInfo based on the "en-US" culture.
                TextInfo myTI = new CultureInfo("en-US", false).TextInfo;
                // The text is lower-cased first so that all-capital words are also converted. For
                // example, "JOHN smith" becomes "John Smith".
                this.Text = myTI.ToTitleCase(this.Text.ToLower());
                // Replacing Text moves the caret. It is put at the end, so an edit in the middle
                // of the text jumps the caret to the end.
                this.SelectionStart = this.Text.Length;
            }
            else if (this.CapitalCase == true)
            {
                this.Text = this.Text.ToUpper();
                this.SelectionStart = this.Text.Length;
            }
        }
        public bool IsMandatory
        {
            get { return varIsMandatory; }
            set { varIsMandatory = value; }
        }

        public bool IsNegative
        {
            get { return varIsNegative; }
            set { varIsNegative = value; }
        }
        public bool IsInteger
        {
            get { return varIsInteger; }
            set
            {
                // Switching the flag off only clears it. The text, length limit and alignment stay
                // as the mode left them.
                varIsInteger = value;
                if (varIsInteger)
                {
                    // The other setters are called with false, which only clear their flags, so
                    // this chain does not recurse.
                    this.Text = "0";
                    this.MaxLength = 12;
                    this.IsPercentage = false;
                    this.IsNumeric = false;
                    this.IsNegative = false;
                    this.IsLongInteger = false;
                    this.TextAlign = HorizontalAlignment.Right;
                }
            }
        }

        public bool IsLongInteger
        {
            get { return varIsLongInteger; }
            set
            {
                varIsLongInteger = value;
                if (varIsLongInteger)
                {
                    this.Text = "0";
                    // The longer limit of 20 characters is the only difference from IsInteger.
                    this.MaxLength = 20;
                    this.IsPercentage = false;
                    this.IsNumeric = false;
                    this.IsNegative = false;
                    this.IsInteger = false;
                    this.TextAlign = HorizontalAlignment.Right;
                }
            }
        }

        public bool OnlyAlpha
        {
            get { return varOnlyAlpha; }
            set
            {
                varOnlyAlpha = value;
                if (varOnlyAlpha)
                {
                    // The other modes are cleared through their fields, so MaxLength and TextAlign
                    // keep whatever an earlier mode set.
                    this.Text = "";
                    varIsPercentage = false;
                    varIsNumeric = false;
                    varIsNegative = false;
                    varIsInteger = false;
                    varIsLongInteger = false;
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
                    // The zero text is always "0.00" whatever DecimalPlace is. A limit of 6 fits
                    // "100.00".
                    this.Text = "0.00";
                    this.MaxLength = 6;
                    this.IsInteger = false;
                    this.IsLongInteger = false;
                    this.IsNumeric = false;
                    this.IsNegative = true;
                    this.TextAlign = HorizontalAlignment.Right;
                }
            }
        }

        public bool IsNumeric
        {
            get { return varIsNumeric; }
            set
            {
                varIsNumeric = value;
                if (varIsNumeric)
                {
                    this.Text = "0" + ((DecimalPlace > 0) ? ".0".PadRight(DecimalPlace + 1, '0') : "");
                    this.MaxLength = 20;
                    // With zero places the box becomes an integer box. IsInteger(true) clears
                    // varIsNumeric and negatives, then the lines below turn negatives back on,
                    // leaving integer mode with a limit of 12 and negatives allowed.
                    if (this.DecimalPlace == 0)
                    {
                        this.IsInteger = true;
                    }
                    else
                    {
                        this.IsInteger = false;
                    }
                    this.IsPercentage = false;
                    this.IsNegative = true;
                    this.TextAlign = HorizontalAlignment.Right;
                }
            }
        }
        ///<summary>
        ///Get and Set Decimal Places
        ///</summary>
        public int DecimalPlace
        {
            get { return varDecimalPlace; }
            // Only stores the value. The current text keeps its digits until the next refill or
            // rounding.
            set { varDecimalPlace = value; }
        }

        /// <summary>
        /// Gets or sets the hint. Hint is a text that will be shown in the
        /// textbox when it is blurred and <see cref="Text"/> is blank.
        /// </summary>
        /// <value>The hint.</value>
        [DefaultValue("")]
        public string Hint
        {
            get
            {
                return this.hint;
            }
            set
            {
                this.hint = value;
                // Invalidate forces a repaint, which redraws the hint in WndProc.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of hint.
        /// </summary>
        /// <value>The color of hint.</value>
        public Color HintColor
        {
            get
            {
                return this.hintColor;
            }
            set
            {
                this.hintColor = value;
                this.Invalidate();
            }
        }
        public bool ProperCase
        {
            get
            {
                return varProperCase;
            }
            set
            {
                // Changing the casing does not alter the current text until the next text change.
                varProperCase = value;
            }
        }
        public bool CapitalCase
        {
            get
            {
                return varCapitalCase;
            }
            set
            {
                varCapitalCase = value;
            }
        }

        private void BrironexTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.StartSelection)
            {
                this.SelectAll();
                this.StartSelection = false;
            }
            else
            {
                // Clicks without the flag clear any selection, including one made by tabbing into
                // the box.
                this.DeselectAll();
            }
        }

        private void BrironexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                System.Windows.Forms.Form frm = this.FindForm();
                // The owning form is closed unless it is an MDI parent. A box on a form not yet
                // added to a window has no form, so nothing happens.
                if (frm != null && !frm.IsMdiContainer)
                {
                    frm.Close();
                }
            }
        }

        private void BrironexTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Multiline boxes keep Enter for new lines. The arguments move forward through tab
            // stops, include nested controls and wrap around.
            if (e.KeyCode == Keys.Return && !this.Multiline && AllowEnterKey)
            {
                e.Handled = true;
                System.Windows.Forms.Form f = this.FindForm();
                if (f != null) f.SelectNextControl(this, true, true, true, true);
            }
        }

        private void BrironexTextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (this.ReadOnly)
            {
                // Clearing ReadOnly later does not restore the previous colour.
                this.ForeColor = System.Drawing.SystemColors.ControlDark;
            }
        }

        public void SetDataBinding(BindingSource BindingSource, string BindingColumn)
        {
            // This assumes the BindingSource's DataSource is a DataTable; the cast throws
            // otherwise. Decimal columns force two decimal places after IsNumeric is set, so the
            // text built by IsNumeric uses the previous DecimalPlace. The mode is set before the
            // binding is added, so the "0.00" that IsNumeric writes does not reach the source.
            if (((DataTable)BindingSource.DataSource).Columns[BindingColumn].DataType== typeof(decimal))
            {
                this.IsNumeric = true;
                this.DecimalPlace = 2;
            }
            // The binding writes to the source on every text change. A null value is shown as "",
            // which numeric modes then refill with a zero value.
            this.DataBindings.Add(new Binding("Text", BindingSource, BindingColumn, false, DataSourceUpdateMode.OnPropertyChanged, ""));
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xf is WM_PAINT. The hint is drawn after the native paint so it lies on top. Numeric
            // modes refill empty text, so the hint appears only in the other modes.
            if (m.Msg == 0xf)
            {
                if (!this.Focused && string.IsNullOrEmpty(this.Text) &&
                    !string.IsNullOrEmpty(this.Hint))
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        TextRenderer.DrawText(g, this.Hint, this.Font,
                            this.ClientRectangle, this.HintColor,
                            this.BackColor, TextFormatFlags.Default);
                    }
                }
            }
        }

        /// <summary>
        /// The designer finds this method and ResetHintColor by name. They compare the hint colour
        /// against GrayText to decide whether to save it or restore it.
        /// </summary>
        private bool ShouldSerializeHintColor()
        {
            return this.HintColor != SystemColors.GrayText;
        }

        private void ResetHintColor()
        {
            this.HintColor = SystemColors.GrayText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BrironexTextBox
            // 
            this.Size = new System.Drawing.Size(107, 20);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BrironexTextBox_MouseClick);
            this.ReadOnlyChanged += new System.EventHandler(this.BrironexTextBox_ReadOnlyChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BrironexTextBox_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexTextBox_KeyUp);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
