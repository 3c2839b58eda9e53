/*
 * Extends the base list-combo control with prefix-driven list refilling, numeric key filtering, an
 * optional --New-- row and value-change tracking. ProcessCmdKey sends letter, digit and Backspace
 * keys to SetPrefixText. SetPrefixText builds a prefix ending in '%' and a growing record count,
 * and passes both to the virtual SetDropDown for a subclass to refill dtList. GetddList or
 * GetddListByID then bind dtList and add the --New-- row. Enter stores the current value in
 * OldValue or strOldValue, and Leave and the SetSelectedValue methods compare against it before
 * raising ValueChange. IsCalled lets AfterLeave fire once until the text changes, the list closes
 * or a value changes.
 */
using GeneralClass;
using System;
using System.Data;
using System.Windows.Forms;
namespace ZenroLor
{
    public class BrironexComboBox : C1.Win.C1List.C1Combo
    {
        /// <summary>
        /// Number of rows requested from SetDropDown. SetPrefixText resets it to Count or adds
        /// Count to it, so paging down asks for 15, then 30, then 45.
        /// </summary>
        private int RecordCount;// RECORD COUNT PER PAGE FOR REFFRESHING COMBO
        /// <summary>
        /// Last prefix built by SetPrefixText, without the trailing '%'. It is reused when the
        /// caret is at the start and the record count is not reset.
        /// </summary>
        private string pPrefix;

        public bool IsAlias { get { return varIsAlias; } set { varIsAlias = value; } }
        public bool FormattingEnabled { get { return varIsFormattingEnabled; } set { varIsFormattingEnabled = value; } }
        /// <summary>
        /// Hides the base DropDownStyle and maps it onto the base ComboStyle.
        /// </summary>
        public new C1.Win.C1List.ComboStyleEnum DropDownStyle
        {
            get { return base.ComboStyle; }
            set { base.ComboStyle = value; }
        }
        /// <summary>
        /// Baseline for integer values, taken on Enter and refreshed after each ValueChange. A
        /// value change is raised only when SelectedValue differs from it, and pValue gets the same
        /// number after each change.
        /// </summary>
        public long OldValue = 0;
        public long pValue = 0;
        /// <summary>
        /// String counterpart of OldValue, used when SelectedValueIsInt is false.
        /// </summary>
        public string strOldValue = "";
        /// <summary>
        /// Hides the base SelectedItem so that reading or writing it goes through Text;
        /// GetddListByID sets the shown text this way.
        /// </summary>
        public new string SelectedItem
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        public new bool CheckTextValidation
        {
            get { return varCheckTextValidation; }
            set { varCheckTextValidation = value; }
        }
        public delegate void MyEventHandlerOnValueChange(object sender, EventArgs e);
        public delegate void MyEventHandleDropDownClosed(object sender, EventArgs e);
        public delegate void MyEventHandlerBeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e);
        public delegate void MyEventHandlerSelectedValueChanged(object sender, EventArgs e);
        public delegate void MyEventHandlerSelectedAfterLeave(object sender, EventArgs e);
        public delegate bool MyEventHandlerBeforeKeyUp(object sender, EventArgs e);
        public delegate void MyEventHandlerSetOtherValue();

        /// <summary>
        /// Guards AfterLeave. Leave sets it true when raising AfterLeave, and TextChanged, Close,
        /// SelectionChangeCommitted and a raised ValueChange set it back to false, so AfterLeave
        /// fires once per change.
        /// </summary>
        public bool IsCalled = false;
        /// <summary>
        /// When true, Return with no SelectedValue calls SetOtherValue and then opens the list
        /// instead of moving focus.
        /// </summary>
        public bool IsMendatory = false;
        private bool varIsAlias = false;
        private bool varIsFormattingEnabled = true;
        private bool varCheckTextValidation = true;
        private bool varIsNumeric = false;
        private bool varIsInteger = false;

        /// <summary>
        /// Page size: the rows added per paging call in SetPrefixText and the record count that
        /// SetDropDown(string) passes on.
        /// </summary>
        private int Count = 15;
        /// <summary>
        /// Chooses the baseline that is compared: OldValue through Int64 conversion when true,
        /// strOldValue through string conversion when false. SetData only ever sets it to false.
        /// </summary>
        public bool SelectedValueIsInt = true;// CHCEK COMBOVALUE WHETHER IS INT OR STRING
        public string Prefix = "";
        public string ListSP;
        public bool ResetRecordCount = true;
        /// <summary>
        /// Bookmark of the row that GetddList or GetddListByID selected last.
        /// </summary>
        public int LastRow = 0;
        public string DisplayMem = "";
        public string ValueMem = "";
        /// <summary>
        /// When true, AddNewInList puts a --New-- row with value -1 at row 0, and the first real
        /// record becomes row 1.
        /// </summary>
        public bool IsNewRequired = true;
        /// <summary>
        /// Turns on the key-driven SetPrefixText calls in ProcessCmdKey. It must also be true
        /// before Leave clears text that selected nothing.
        /// </summary>
        public bool FilterOnKeyPress = true;

        /// <summary>
        /// Set by an Alt or Ctrl key-down and cleared by the next key-down or a mouse-down. While
        /// it is set, BeforeOpen cancels the list opening.
        /// </summary>
        bool IsKeyPress = false;
        /// <summary>
        /// this is the display list data tabel
        /// </summary>
        public DataTable dtList;
        /// <summary>
        /// Column that AddNewInList writes --New-- into and searches with DataTable.Select, so it
        /// must exist in dtList.
        /// </summary>
        public string UniqueColumn;

        public event MyEventHandlerOnValueChange ValueChange;
        public event MyEventHandlerBeforeDropDown BeforeDropDown;
        public event MyEventHandleDropDownClosed DropDownClosed;
        public event MyEventHandlerSelectedValueChanged SelectionChangeCommit;
        public event MyEventHandlerSelectedAfterLeave AfterLeave;
        /// <summary>
        /// Veto hook: when a handler is attached and returns false, the key-driven prefix lookup,
        /// BeforeDropDown and the Up/Down path are skipped. ProcessCmdKey passes null as its
        /// EventArgs.
        /// </summary>
        public event MyEventHandlerBeforeKeyUp BeforeKeyUp;
        /// <summary>
        /// Invoked on Return in a mandatory box with no value, before the box checks the value
        /// again and opens the list.
        /// </summary>
        public event MyEventHandlerSetOtherValue SetOtherValue;

        public object ParentForm;

        private System.ComponentModel.IContainer components = null;

        public override string Text { get { return base.Text; } set { base.Text = value; } }

        public bool IsNumeric { get { return varIsNumeric; } set { varIsNumeric = value; } }
        public bool IsInteger { get { return varIsInteger; } set { varIsInteger = value; } }
        /// <summary>
        /// In numeric mode, marks disallowed characters as handled so they are not typed.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (IsNumeric == true)
            {
                int whichChar = e.KeyChar;
                if (IsInteger == true)
                {
                    // Integer mode keeps only codes 48–57 ('0'–'9') and 8 (Backspace).
                    if (!((whichChar >= 48 && whichChar <= 57) || (whichChar == 8)))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    // Decimal mode keeps 45–57 plus Backspace and removes 47, so '-', '.' and
                    // digits pass and '/' is refused.
                    if (!(((whichChar < 58 && whichChar >= 45) || whichChar == 8) && whichChar != 47))
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        #region Constructors
        public BrironexComboBox()
        {
            InitializeComponent();
            SetBaseProperties();
        }

        /// <summary>
        /// Same setup as the parameterless constructor.
        /// </summary>
        public BrironexComboBox(System.ComponentModel.IContainer container)
        {
            InitializeComponent();
            SetBaseProperties();
        }

        /// <summary>
        /// Creates the box with its layout set first, then applies the base list settings from
        /// SetBaseProperties.
        /// </summary>
        public BrironexComboBox(int x, int y, int width, int height, string Name,
            int TabIndex, bool TabStop)
        {
            InitializeComponent();
            SetProperties(x, y, width, height, Name, TabIndex, TabStop);
            SetBaseProperties();
        }

        public BrironexComboBox(int x, int y, int width, int height, string Name,
            int TabIndex, bool TabStop, object Tag)
        {
            InitializeComponent();
            this.Tag = Tag;
            SetProperties(x, y, width, height, Name, TabIndex, TabStop);
            SetBaseProperties();
        }
        #endregion
        #region SetProperties

        /// <summary>
        /// Applies position, size, name and tab order, sets the editor and display fonts to 9.75 pt
        /// and lets the list show up to 25 rows.
        /// </summary>
        public void SetProperties(int x, int y, int width, int height, string Name,
            int TabIndex, bool TabStop)
        {
            this.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.TabIndex = TabIndex;
            this.TabStop = TabStop;
            this.MaxDropDownItems = 25;
        }

        /// <summary>
        /// Binds dtData with the given members and clears the selection. A string value column
        /// switches value tracking to string comparison. When the value and display columns differ,
        /// the value column is hidden and the display column is sized to at least the control's
        /// width.
        /// </summary>
        public void SetData(DataTable dtData, string ValueMember, string DisplayMember)
        {
            DataSource = dtData;
            this.DisplayMember = DisplayMember;
            this.ValueMember = ValueMember;
            this.SelectedIndex = -1;
            if (dtData.Columns.Contains(ValueMember) && dtData.Columns[ValueMember].DataType == typeof(string))
            {
                this.SelectedValueIsInt = false;
            }
            if (ValueMember != DisplayMember)
            {
                this.Splits[0].DisplayColumns[ValueMember].Visible = false;
                this.Splits[0].DisplayColumns[DisplayMember].AutoSize();
                this.Splits[0].DisplayColumns[DisplayMember].ColumnDivider.Style =
                    C1.Win.C1List.LineStyleEnum.None;
                this.Splits[0].DisplayColumns[DisplayMember].MinWidth = this.Width;
            }
            // Lets the last column fill the list's width.
            AfterSetDropDown();
        }

        /// <summary>
        /// LimitToList true makes Leave clear unmatched text instead of keeping free text.
        /// </summary>
        public void SetBaseProperties()
        {
            this.ColumnHeaders = true;
            this.LimitToList = true;
            this.SuperBack = true;
            this.AutoCompletion = true;
        }
        #endregion
        #region Events

        /// <summary>
        /// Decides whether a key should trigger a prefix lookup before the base sees it. The base
        /// call always runs, so the key still reaches the editor.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool KeyUp;
            // keyData carries modifier bits, so Shift or Ctrl with a letter falls outside A–Z, and
            // the ToString tests match only unmodified D0–D9. Those modified keys do not trigger a
            // lookup.
            if (FilterOnKeyPress)
                KeyUp = (keyData >= Keys.A && keyData <= Keys.Z
                        || keyData == Keys.Back
                        || keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9
                        || keyData.ToString() == Keys.D0.ToString()
                        || keyData.ToString() == Keys.D1.ToString()
                        || keyData.ToString() == Keys.D2.ToString()
                        || keyData.ToString() == Keys.D3.ToString()
                        || keyData.ToString() == Keys.D4.ToString()
                        || keyData.ToString() == Keys.D5.ToString()
                        || keyData.ToString() == Keys.D6.ToString()
                        || keyData.ToString() == Keys.D7.ToString()
                        || keyData.ToString() == Keys.D8.ToString()
                        || keyData.ToString() == Keys.D9.ToString()) ? true : false;
            else
                KeyUp = false;
            if (KeyUp == true)
            {
                if (BeforeKeyUp == null ||
                    (BeforeKeyUp != null && BeforeKeyUp(this, null)))
                {
                    // Passes true, so the record count drops back to Count and an empty prefix is
                    // used when the caret is at the start.
                    SetPrefixText(keyData, true);

                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// base.OnClick is not called, so clicks go only to OnClick1.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            OnClick1(e);
        }
        /// <summary>
        /// Records the value on focus entry as the baseline for the change tests in Leave. A
        /// conversion that throws is swallowed and leaves the previous baseline.
        /// </summary>
        public void BrironexComboBox_Enter(object sender, EventArgs e)
        {
            try
            {
                if (SelectedValueIsInt)
                {
                    this.OldValue = this.SelectedValue == null ? (long)0 : Convert.ToInt64(this.SelectedValue);
                    pValue = this.SelectedValue == null ? 0 : Convert.ToInt64(this.SelectedValue);
                }
                else
                {
                    strOldValue = this.SelectedValue == null ? "" : GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                }
            }
            catch
            {
            }
        }
        void OnClick1(EventArgs e)
        {
        }

        /// <summary>
        /// Does the exit work when focus leaves: it reconciles the text with the list, raises
        /// SelectionChangeCommit, raises ValueChange if the value moved from its baseline, then
        /// raises AfterLeave once.
        /// </summary>
        private void BrironexComboBox_Leave(object sender, EventArgs e)
        {
            System.Windows.Forms.Form tForm = this.FindForm();
            // IsSubclassOf matches only forms derived from BrironexC1Form. The Form.Disposing test
            // below covers every form.
            if (tForm != null && tForm.GetType().IsSubclassOf(typeof(BrironexC1Form))
                        && ((BrironexC1Form)tForm).IsDisposing == true)
            {
                return;
            }
            if (this.FindForm() == null || (this.FindForm() != null && this.FindForm().Disposing == true))
                return;
            if (this.Disposing == true)
                return;
            // When free text is allowed, text that matches no item clears SelectedValue but keeps
            // the trimmed text.
            if (this.LimitToList == false)
            {
                int foundIndex = this.FindStringExact(this.Text);
                if (foundIndex < 0)
                {
                    string presentText = this.Text.Trim();
                    this.SelectedValue = DBNull.Value;
                    this.Text = presentText;
                    // Each pass appends a space until SelectedValue reads null, so the kept text
                    // stays unmatched.
                    while (this.SelectedValue != null)
                    {
                        this.Text = this.Text + " ";
                    }
                }
            }
            else if (this.SelectedValue == null && this.Text != "" && this.DataMode == C1.Win.C1List.DataModeEnum.Normal && FilterOnKeyPress == true)
            {
                // With LimitToList on, text that selected nothing is wiped, but only in Normal
                // data mode with key filtering on.
                this.Text = "";
            }
            if (SelectionChangeCommit != null)
                SelectionChangeCommit(sender, e);
            if (ValueChange != null)
            {
                // A value stored as "~" plus a number is turned into that number and written back
                // before the comparison; for example "~42" becomes 42.
                if (this.SelectedIndex != -1 && this.SelectedValue != null && GeneralClass.BrironexConvert.ToString(this.SelectedValue) != "" && GeneralClass.BrironexConvert.ToString(this.SelectedValue).Substring(0, 1) == "~")
                {
                    long varValue = GeneralClass.BrironexConvert.ToInt64(GeneralClass.BrironexConvert.ToString(this.SelectedValue).Substring(1));
                    this.SelectedValue = varValue;
                }
                if (SelectedValueIsInt)
                {
                    if (OldValue != GeneralClass.BrironexConvert.ToInt64(this.SelectedValue))
                    {
                        // The baseline is moved before the handler runs and again after it. A
                        // handler that sets a new SelectedValue therefore leaves that value as the
                        // baseline and does not cause another raise.
                        OldValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                        ValueChange(sender, e);
                        // Clearing IsCalled lets the AfterLeave below fire for this change.
                        this.IsCalled = false;
                        this.OldValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                        pValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                    }
                }
                else
                {
                    if (strOldValue != GeneralClass.BrironexConvert.ToString(this.SelectedValue))
                    {
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                        ValueChange(sender, e);
                        this.IsCalled = false;
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                    }
                }
            }
            if (AfterLeave != null)
            {
                if (IsCalled == false)
                {
                    IsCalled = true;
                    AfterLeave(sender, e);
                }
            }
        }

        /// <summary>
        /// Runs the same value-change test as Leave, without the text handling, and only when a row
        /// is selected. It clears IsCalled first so the next Leave can raise AfterLeave.
        /// </summary>
        private void BrironexComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.FindForm() == null || (this.FindForm() != null && this.FindForm().Disposing == true))
                return;
            if (this.Disposing == true)
                return;
            IsCalled = false;
            if (ValueChange != null)
            {
                if (this.SelectedIndex != -1 && this.SelectedValue != null)
                {
                    if (GeneralClass.BrironexConvert.ToString(this.SelectedValue) != "" && GeneralClass.BrironexConvert.ToString(this.SelectedValue).Substring(0, 1) == "~")
                    {
                        long varValue = GeneralClass.BrironexConvert.ToInt64(GeneralClass.BrironexConvert.ToString(this.SelectedValue).Substring(1));
                        this.SelectedValue = varValue;
                    }
                    if (SelectedValueIsInt)
                    {
                        if (OldValue != GeneralClass.BrironexConvert.ToInt64(this.SelectedValue))
                        {
                            OldValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                            ValueChange(sender, e);
                            OldValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                            pValue = GeneralClass.BrironexConvert.ToInt64(this.SelectedValue);
                        }
                    }
                    else
                    {
                        if (strOldValue != GeneralClass.BrironexConvert.ToString(this.SelectedValue))
                        {
                            strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                            ValueChange(sender, e);
                            strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs before the list opens. It cancels the opening after an Alt or Ctrl key-down;
        /// otherwise it raises BeforeDropDown if BeforeKeyUp allows it, passing BeforeKeyUp the
        /// CancelEventArgs.
        /// </summary>
        private void BrironexComboBox_BeforeOpen(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsKeyPress)
            {
                e.Cancel = true;
            }
            else if (BeforeKeyUp == null || (BeforeKeyUp != null && BeforeKeyUp(sender, e)))
            {
                if (BeforeDropDown != null)
                {
                    BeforeDropDown(this, e);
                }
            }
        }

        /// <summary>
        /// When the list closes, raises SelectionChangeCommit, rearms AfterLeave and raises
        /// DropDownClosed.
        /// </summary>
        private void BrironexComboBox_Close(object sender, EventArgs e)
        {
            if (this.FindForm() == null || (this.FindForm() != null && this.FindForm().Disposing == true))
                return;
            if (this.Disposing == true)
                return;
            if (SelectionChangeCommit != null)
                SelectionChangeCommit(sender, e);
            IsCalled = false;
            if (DropDownClosed != null)
                DropDownClosed(sender, e);
        }

        /// <summary>
        /// Switches to AddItem mode and refills the list with the given strings. With two or more
        /// display columns, the first becomes the hidden value column and the second the display
        /// column. Column 0 is autosized either way.
        /// </summary>
        public void AddItemArray(string[] Items)
        {
            this.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            this.ClearItems();
            for (int i = 0; i < Items.Length; i++)
            {
                this.AddItem(Items.GetValue(i).ToString());
            }
            this.AutoSelect = true;
            if (this.Splits[0].DisplayColumns.Count > 0)
            {
                if (this.Splits[0].DisplayColumns.Count > 1)
                {
                    this.ValueMember = this.Splits[0].DisplayColumns[0].Name;
                    this.DisplayMember = this.Splits[0].DisplayColumns[1].Name;
                    this.Splits[0].DisplayColumns[0].Visible = false;
                    this.Splits[0].DisplayColumns[0].ColumnDivider.Style = C1.Win.C1List.LineStyleEnum.None;
                }
                this.Splits[0].DisplayColumns[0].AutoSize();
                this.Splits[0].DisplayColumns[0].ColumnDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            }
        }

        /// <summary>
        /// Key-up handling: Alt+F2 calls OpenMasterForm, Alt+X is ignored, Return validates or
        /// moves on, and Up/Down only consult BeforeKeyUp.
        /// </summary>
        private void BrironexComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Shift == false && e.Control == false && e.Alt == true && e.KeyCode == Keys.F2)
            {
                OpenMasterForm();
            }
            else if (e.Shift == false && e.Control == false && e.Alt == true && e.KeyCode == Keys.X)
            {
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // A mandatory box without a value first lets SetOtherValue fill it. If it is still
                // empty, the list is opened for a choice.
                if (IsMendatory == true && this.SelectedValue == null)
                {
                    if (SetOtherValue != null)
                    {
                        SetOtherValue();
                    }
                    if (this.SelectedValue == null)
                    {
                        this.OpenCombo();
                    }
                }
                else if (this.DroppedDown == false)
                {
                    System.Windows.Forms.Form ParentForm = this.FindForm();
                    if (ParentForm != null)
                    {
                        // Inside a ComboBoxRibbon parent, Return does not move focus.
                        if (this.Parent != null && this.Parent.GetType() == typeof(ZenroLor.ComboBoxRibbon))
                        {
                        }
                        else
                        {
                            // Moves forward to the next tab stop, entering nested containers and
                            // wrapping at the end.
                            ParentForm.SelectNextControl(this, true, true, true, true);
                        }
                    }
                }
                else
                {
                    // With the list open, a synthetic F4 key-down is posted through BeginInvoke so
                    // that it runs after the current key-up finishes.
                    BeginInvoke(new MethodInvoker(delegate { OnKeyDown(new KeyEventArgs(Keys.F4)); }));
                }
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                // BeforeKeyUp is called only for what its handlers do; its result changes nothing
                // here.
                if (BeforeKeyUp == null ||
                    (BeforeKeyUp != null && BeforeKeyUp(sender, e)))
                {
                }
            }
        }
        /// <summary>
        /// Empty hook reached by Alt+F2; subclasses override it.
        /// </summary>
        public virtual void OpenMasterForm()
        {
        }

        /// <summary>
        /// Escape with the list closed closes the whole form, and errors from closing are ignored.
        /// </summary>
        private void BrironexComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyPress = false;
            if (e.KeyCode == Keys.Escape && !this.DroppedDown)
            {
                e.Handled = true;
                try
                {
                    Form f = this.FindForm();
                    if (f != null)
                        f.Close();
                }
                catch { }
            }
            else if (e.Alt || e.Control)
            {
                IsKeyPress = true;
            }
            else if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) && this.Bookmark == this.ListCount - 1)
            {
                // Down or PageDown on the last row requests the next page. SetPrefixText with no
                // key and no reset adds Count to the record count and rebuilds the prefix from the
                // stored one or the text left of the caret. The bookmark is then put back so the
                // cursor stays on that row.
                int bk = this.Bookmark;
                SetPrefixText(DBNull.Value, false);
                this.Bookmark = bk;
            }
        }

        private void BrironexComboBox_TextChanged(object sender, EventArgs e)
        {
            IsCalled = false;
        }

        protected void AfterSetDropDown()
        {
            this.ExtendRightColumn = true;
        }

        private void BrironexComboBox_MouseDown(object sender, MouseEventArgs e)
        {
            IsKeyPress = false;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Sets the value from code and raises ValueChange when the value is non-null afterward.
        /// The integer branch raises every time, even for an unchanged value; the string branch
        /// raises only when the value differs from strOldValue.
        /// </summary>
        public void SetSelectedValue(object Value)
        {
            this.SelectedValue = Value;
            if (ValueChange != null && this.SelectedValue != null)
            {
                EventArgs e = new EventArgs();
                if (SelectedValueIsInt)
                {
                    OldValue = Convert.ToInt64(this.SelectedValue);
                    ValueChange(this, e);
                    this.OldValue = Convert.ToInt64(this.SelectedValue);
                    pValue = Convert.ToInt64(this.SelectedValue);
                }
                else
                {
                    if (strOldValue != GeneralClass.BrironexConvert.ToString(this.SelectedValue))
                    {
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                        ValueChange(this, e);
                        this.IsCalled = false;
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                    }
                }
            }
        }
        /// <summary>
        /// Works like SetSelectedValue, but both branches raise ValueChange only when the value
        /// differs from its baseline.
        /// </summary>
        public void SetSelectedValueOnValueChange(object Value)
        {
            this.SelectedValue = Value;
            if (ValueChange != null && this.SelectedValue != null)
            {
                EventArgs e = new EventArgs();
                if (SelectedValueIsInt)
                {
                    if (OldValue != GeneralClass.BrironexConvert.ToInt64(this.SelectedValue))
                    {
                        OldValue = Convert.ToInt64(this.SelectedValue);
                        ValueChange(this, e);
                        this.OldValue = Convert.ToInt64(this.SelectedValue);
                        pValue = Convert.ToInt64(this.SelectedValue);
                    }
                }
                else
                {
                    if (strOldValue != GeneralClass.BrironexConvert.ToString(this.SelectedValue))
                    {
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                        ValueChange(this, e);
                        this.IsCalled = false;
                        strOldValue = GeneralClass.BrironexConvert.ToString(this.SelectedValue);
                    }
                }
            }
        }

        /// <summary>
        /// Empty overloads for subclasses. SetPrefixText calls the two-argument one with the built
        /// prefix and record count, then reads dtList.
        /// </summary>
        public virtual void SetDropDown()
        {
        }
        public virtual void SetDropDown(string Prefix, int RecordCount)
        {
        }
        /// <summary>
        /// Uses Count, 15, as the record count.
        /// </summary>
        public virtual void SetDropDown(string Prefix)
        {
            SetDropDown(Prefix, Count);
        }
        public virtual void SetDropDownByID(long PKID)
        {
        }
        /// <summary>
        /// Builds the lookup prefix from the text and the pressed key, sets the record count and
        /// calls SetDropDown. If the refill came back empty, it restores the old list. KeyData is a
        /// Keys value, or DBNull.Value when there is no key.
        /// </summary>
        public void SetPrefixText(object KeyData, bool ResetRecordCount)
        {
            // Snapshot of the current list, used to put it back when the refill finds no rows.
            DataTable dtClone = null;
            if (dtList != null)
            {
                dtClone = dtList.Copy();
            }
            string strText = this.Text;
            string strPrefixText;

            int SelectionLength = this.SelectionLength;
            int SelectionStart = this.SelectionStart;
            // With the caret after position 0, only the text left of the caret counts; for
            // example, "Paris" with the caret at 3 gives "Par".
            if (this.Text != string.Empty && SelectionStart > 0)
            {
                strPrefixText = strText.Substring(0, this.SelectionStart);
                pPrefix = strPrefixText;
            }
            else if (ResetRecordCount)
            {
                strPrefixText = pPrefix = "";
            }
            else
                strPrefixText = pPrefix;
            {
                // The enclosing braces belong to no else, so this block runs on every path.
                // DBNull.Value means no key, so nothing is appended.
                if (KeyData != DBNull.Value)
                {
                    if ((Keys)KeyData != Keys.Back)
                    {
                        if ((Keys)KeyData >= Keys.NumPad0 && ((Keys)KeyData <= Keys.NumPad9))
                            strPrefixText += ((char)((int)((Keys)KeyData) - 48)).ToString();
                        else
                        {
                            // Letter keys A–Z and D0–D9 share their codes with 'A'–'Z' and
                            // '0'–'9', so the key is cast straight to a character, and letters
                            // come out upper-case.
                            strPrefixText += ((char)(int)((Keys)KeyData)).ToString();
                        }
                    }
                    // Back with nothing selected deletes the character left of the caret, so the
                    // prefix leaves it out.
                    else if (SelectionLength == 0 && SelectionStart > 0)
                        strPrefixText = strPrefixText.Substring(0, strPrefixText.Length - 1);
                }
                pPrefix = strPrefixText;
                // '%' is appended only after the prefix is stored, so pPrefix never carries it.
                // For example, text "ab" with the caret at 2 and key C gives "abC%".
                strPrefixText += "%";
            }
            // A reset starts at Count rows; otherwise one more page is added, for example 15
            // becomes 30.
            if (ResetRecordCount)
                RecordCount = Count;
            else
                RecordCount = RecordCount + Count;
            SetDropDown(strPrefixText, RecordCount);
            // If the refill left only the --New-- row, or no rows when --New-- is off, the
            // snapshot is merged back so the list keeps its earlier rows, and --New-- is added
            // again.
            if (dtList != null && (IsNewRequired == true && dtList.Rows.Count <= 1 || IsNewRequired == false && dtList.Rows.Count == 0) && dtClone != null)
            {
                dtList.Clear();
                dtList.Merge(dtClone);
                AddNewInList();
            }
            // Puts back the typed text, caret and selection captured before the refill.
            this.Text = strText;
            this.SelectionStart = SelectionStart;
            this.SelectionLength = SelectionLength;
        }

        /// <summary>
        /// A plain Up with the list closed is swallowed and not passed to the base.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Alt == false && e.Control == false && e.Shift == false && e.KeyCode == Keys.Up && this.DroppedDown == false)
            {
            }
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// Binds dtList with DisplayMem and ValueMem, adds --New--, hides bookkeeping columns,
        /// widens the list if needed and moves to the first record.
        /// </summary>
        public void GetddList()
        {
            if (dtList != null)
            {
                this.DataSource = dtList;
                this.DisplayMember = DisplayMem;
                this.ValueMember = ValueMem;
                AddNewInList();
                for (int i = 0; i < this.Splits[0].DisplayColumns.Count; i++)
                {
                    // Matching is by substring after ToUpper, so any field containing "ID", such
                    // as "PaidDate", is hidden, as well as DATE_MODIFIED and USERNAME.
                    if (this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper().Contains("ID") ||
                        this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper() == "DATE_MODIFIED" ||
                        this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper() == "USERNAME")
                    {
                        this.Splits[0].DisplayColumns[i].Visible = false;
                    }
                }
                if (this.DisplayMember != null)
                {
                    this.Splits[0].DisplayColumns[this.DisplayMember].AutoSize();
                    if (this.Width < this.Splits[0].DisplayColumns[this.DisplayMember].Width &&
                        this.DropDownWidth == 0)
                    {
                        // Widens the list only when no drop-down width was set; for example, a
                        // 180-pixel column in a 150-pixel box gives a 205-pixel list.
                        this.DropDownWidth = this.Splits[0].DisplayColumns[this.DisplayMember].Width + 25;
                    }
                }
                // Needs more than one row. Row 1 skips --New-- at row 0 when it is required.
                if (this.ListCount > 1)
                {
                    this.Row = -1;
                    if (IsNewRequired == true)
                    {
                        this.Row = 1;
                    }
                    else
                    {
                        this.Row = 0;
                    }
                    this.Bookmark = this.Row;
                    LastRow = this.Bookmark;
                }
                this.ExtendRightColumn = true;
            }
        }

        /// <summary>
        /// Adds the --New-- row at index 0 once. The Select on UniqueColumn finds an existing one,
        /// so repeated calls add nothing. dtList must not be null.
        /// </summary>
        public void AddNewInList()
        {
            if (IsNewRequired == true)
            {
                if (dtList.Select(UniqueColumn + "='--New--'").Length == 0)
                {
                    DataRow dr = dtList.NewRow();
                    // The bound ValueMember and DisplayMember take the -1 and the text; ValueMem
                    // and DisplayMem are used when no ValueMember is set yet.
                    if (!string.IsNullOrEmpty(this.ValueMember))
                    {
                        dr[this.ValueMember] = -1;
                        dr[this.DisplayMember] = "--New--";
                    }
                    else if (!string.IsNullOrEmpty(this.ValueMem))
                    {
                        dr[this.ValueMem] = -1;
                        dr[this.DisplayMem] = "--New--";
                    }
                    dr[this.UniqueColumn] = "--New--";
                    dtList.Rows.InsertAt(dr, 0);
                    // Marks the inserted row and all others as unchanged.
                    dtList.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Like GetddList, but it also copies the first record's display text into the box.
        /// </summary>
        public void GetddListByID()
        {
            if (dtList != null)
            {
                this.DataSource = dtList;
                this.DisplayMember = DisplayMem;
                this.ValueMember = ValueMem;
                AddNewInList();
                for (int i = 0; i < this.Splits[0].DisplayColumns.Count; i++)
                {
                    if (this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper().Contains("ID") ||
                        this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper() == "DATE_MODIFIED" ||
                        this.Splits[0].DisplayColumns[i].DataColumn.DataField.ToUpper() == "USERNAME")
                    {
                        this.Splits[0].DisplayColumns[i].Visible = false;
                    }
                }
                if (this.DisplayMember != null)
                {
                    this.Splits[0].DisplayColumns[this.DisplayMember].AutoSize();
                    if (this.Width < this.Splits[0].DisplayColumns[this.DisplayMember].Width &&
                        this.DropDownWidth == 0)
                    {
                        this.DropDownWidth = this.Splits[0].DisplayColumns[this.DisplayMember].Width + 25;
                    }
                }
                // Row 0 is --New-- when it is required, so the first record is row 1, else row 0.
                int FirstRow = IsNewRequired == true ? 1 : 0;
                // Unlike GetddList, one record is enough, and an empty list leaves the row alone.
                if (this.ListCount > FirstRow)
                {
                    this.Row = FirstRow;
                    this.Bookmark = FirstRow;
                    LastRow = FirstRow;
                    // Reads the display column of the current row and writes it to Text through
                    // SelectedItem.
                    SelectedItem = GeneralClass.BrironexConvert.ToString(this.Columns[DisplayMember].Value);
                }
                this.ExtendRightColumn = true;
            }
        }

        #endregion
        #region Component Designer

        /// <summary>
        /// Disposes the component container only on an explicit Dispose, then disposes the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the base list options, loads an image and a stored property bag from resources, and
        /// wires the handlers above to BeforeOpen, Close, TextChanged, Enter, KeyDown, KeyUp, Leave
        /// and MouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexComboBox));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.AutoCompletion = true;
            this.AutoDropDown = true;
            this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
            this.LimitToList = true;
            this.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.SuperBack = true;
            this.BeforeOpen += new System.ComponentModel.CancelEventHandler(this.BrironexComboBox_BeforeOpen);
            this.Close += new C1.Win.C1List.CloseEventHandler(this.BrironexComboBox_Close);
            this.TextChanged += new System.EventHandler(this.BrironexComboBox_TextChanged);
            this.Enter += new System.EventHandler(this.BrironexComboBox_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BrironexComboBox_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexComboBox_KeyUp);
            this.Leave += new System.EventHandler(this.BrironexComboBox_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BrironexComboBox_MouseDown);
            this.PropBag = resources.GetString("$this.PropBag");
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
