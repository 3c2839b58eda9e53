/*
 * Pairs a masked text box holding a Nepali (BS) date with a Gregorian date edit, and keeps the two
 * in step by converting through BrironexConvert. Normally only the 20-pixel text row shows.
 * Entering it loads the date edit from the text, grows the control to 45 pixels with a border and
 * brings it forward. Return or tabbing then reaches the tiny btnExit, whose Enter moves focus on
 * and collapses the control. Edits in either box write the other, gated by focus so programmatic
 * fills do not echo back. In host mode the interactive handlers are left off, and a label can sit
 * beside boxes laid out side by side.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
namespace ZenroLor
{
    public class NepaliDatePicker : BrironexUserControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        public C1BrironexDateTimePicker dtpDate;
        public C1.Win.C1Input.C1TextBox txtDate;
        public BrironexButton btnExit;
        /// <summary>
        /// Read inside InitializeComponent, so each constructor that takes it stores it before
        /// calling InitializeComponent. When true, the key, Enter and hover handlers are not
        /// attached and btnExit is not a tab stop.
        /// </summary>
        public bool IsHost = false;
        public BrironexLabel lblDate;
        /// <summary>
        /// Collapsed height that LeaveControl restores. It is 20 unless the positional
        /// SetProperties takes it from the given size.
        /// </summary>
        int pHeight = 20;
        private object _value;
        /// <summary>
        /// Baseline for ValueChange, updated only around each raised ValueChange.
        /// </summary>
        private Object OldValue;
        public NepaliDatePicker()
        {
            InitializeComponent();
            SetProperties();
        }
        public NepaliDatePicker(bool IsHost)
        {
            this.IsHost = IsHost;
            InitializeComponent();
            SetProperties();
        }
        public NepaliDatePicker(bool IsHost, string Name, string Label, int LabelWidth, int TextBoxWidth, bool Visible, int TabIndex)
        {
            this.IsHost = IsHost;
            InitializeComponent();
            SetProperties(Name, Label, LabelWidth, TextBoxWidth,Visible,TabIndex);
        }
        public NepaliDatePicker(bool IsHost, string Name, string Label, int LabelWidth, int TextBoxWidth)
        {
            this.IsHost = IsHost;
            InitializeComponent();
            SetProperties(Name, Label, LabelWidth, TextBoxWidth);
        }
        /// <summary>
        /// Reapplies the shared date defaults to dtpDate and overrides its ValueChangedBehavior
        /// with Default. Setting Value to now fills only dtpDate; txtDate stays empty, because
        /// dtpDate_ValueChanged converts only while one of the parts has focus.
        /// </summary>
        private void SetProperties()
        {
            System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("en-US", false);  
            dtpDate.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            dtpDate.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            dtpDate.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            dtpDate.EmptyAsNull = true;
            dtpDate.Value = Convert.ToDateTime(DateTime.Now, CI);
            dtpDate.ValueChangedBehavior = C1.Win.C1Input.ValueChangedBehaviorEnum.Default;
            dtpDate.Calendar.BackColor = System.Drawing.SystemColors.Window;
            dtpDate.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            dtpDate.Calendar.TitleFont = new System.Drawing.Font("Tahoma", 8);
            dtpDate.Calendar.DayNamesFont = new System.Drawing.Font("Tahoma", 8);
            dtpDate.Calendar.MinDate = Convert.ToDateTime("01/01/1900", CI);
            dtpDate.Calendar.MaxDate = Convert.ToDateTime("06/06/2079", CI);
            dtpDate.DisplayFormat.Inherit = (C1.Win.C1Input.FormatInfoInheritFlags)220; 
            dtpDate.DisplayFormat.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
            dtpDate.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
        }
        /// <summary>
        /// Host-mode example with LabelWidth 80 and TextBoxWidth 100: the label covers 0 to 80,
        /// txtDate sits at x 80 with width 100, and dtpDate sits at 0 + 80 + 100 + 5 = 185 with
        /// width 120. The control width is 80 + 200 + 25 = 305, exactly the date edit's right edge.
        /// Outside host mode only the name is set.
        /// </summary>
        private void SetProperties(string Name, string Label, int LabelWidth, int TextBoxWidth)
        {
            SetProperties();
            this.Name = Name;
            if (IsHost)
            {
                lblDate = new BrironexLabel(components, 0, 2, LabelWidth, 20,Label,"lblDate");
                this.Controls.Add(lblDate);
                txtDate.Location = new System.Drawing.Point(txtDate.Location.X+LabelWidth, txtDate.Location.Y);
                // dtpDate moves up to txtDate's row (y 0), so both boxes show side by side within
                // the 20-pixel height.
                dtpDate.Location = new System.Drawing.Point(dtpDate.Location.X + LabelWidth+TextBoxWidth+5, txtDate.Location.Y);
                txtDate.Width = TextBoxWidth;
                dtpDate.Width = TextBoxWidth + 20;
                this.Width = LabelWidth + TextBoxWidth + TextBoxWidth + 25;
                this.Height = 20;
            }
        }
        private void SetProperties(string Name, string Label, int LabelWidth, int TextBoxWidth,bool Visible,int TabIndex)
        {
            SetProperties(Name, Label, LabelWidth, TextBoxWidth);
            this.Visible = Visible;
            this.TabIndex = TabIndex;
        }
        /// <summary>
        /// Gives the control and both boxes the same size and takes the given height as the
        /// collapsed height. The Value assignment goes through the property, so txtDate is also
        /// filled when the date passes that property's year check.
        /// </summary>
        protected void SetProperties(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop)
        {
            System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("en-US", false);  
            SetProperties();
            this.TabStop = TabStop;
            this.Value = Convert.ToDateTime(DateTime.Now, CI);
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.txtDate.Size = dtpDate.Size = this.Size;
            this.TabIndex = TabIndex;
            pHeight = this.Size.Height;
        }
        /// <summary>
        /// In the default layout, dtpDate sits at (0, 22) under the 20-pixel text row and is seen
        /// only while the control is expanded to 45 pixels. txtDate's mask takes eight digits as
        /// year/month/day, and an empty mask counts as null. btnExit is a 5 by 5 focus target
        /// placed inside the text row. The ValueChanged handlers are attached in every mode; the
        /// key, Enter and hover handlers are attached only outside host mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpDate = new C1BrironexDateTimePicker(0, 22, 110, 20, "dtpDate", 1, true);
            this.txtDate = new C1.Win.C1Input.C1TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDate
            // 
            this.txtDate.AutoSize = false;
            this.txtDate.EditMask = "####/##/##";
            this.txtDate.Location = new System.Drawing.Point(0, 0);
            this.txtDate.MaskInfo.EmptyAsNull = true;
            this.txtDate.MaskInfo.Inherit = (C1.Win.C1Input.MaskInfoInheritFlags)33;
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(110, 20);
            this.txtDate.TabIndex = 0;
            this.txtDate.Tag = null;
            this.txtDate.ValueChanged += new System.EventHandler(this.txtDate_ValueChanged);
            if (!IsHost)
            {
                this.txtDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDate_KeyUp);
                this.txtDate.Enter += new System.EventHandler(this.txtDate_Enter);
                this.txtDate.MouseHover += new System.EventHandler(this.txtDate_MouseHover);
            }
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            if (!IsHost)
            {
                this.dtpDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dtpDate_KeyUp);
            }
            this.btnExit = new BrironexButton();
            this.btnExit.Location = new System.Drawing.Point(5, 2);
            this.btnExit.Size = new System.Drawing.Size(5, 5);
            this.btnExit.TabIndex = 2;
            
            this.btnExit.Enter += new EventHandler(btnExit_Enter);
            if (IsHost)
            {
                this.btnExit.TabStop = false;
            }
            else
            {
                this.btnExit.TabStop = true;
            }
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.btnExit);
            this.Name = "NepaliDatePicker";
            this.Size = new System.Drawing.Size(112, 45);
            ((System.ComponentModel.ISupportInitialize)(this.dtpDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate)).EndInit();
            this.ResumeLayout(false);
        }   
      
     
        /// <summary>
        /// Blank text clears dtpDate to DBNull; any other text is converted from BS to a Gregorian
        /// date. The control then expands to 45 pixels with a border and comes to the front, so the
        /// date edit below can overlap neighbouring controls.
        /// </summary>
        private void txtDate_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace( txtDate.Text))
            {
                dtpDate.Value = DBNull.Value;
            }
            else
            {
                dtpDate.Value = GeneralClass.BrironexConvert.FromNepaliDate(GeneralClass.BrironexConvert.ToString(txtDate.Text));
            }
            this.Size = new Size(this.Size.Width, 45);
            BorderStyle = BorderStyle.FixedSingle;
            this.BringToFront();
        }

        /// <summary>
        /// Return (key value 13) sends focus to btnExit, which moves on to the next control and
        /// collapses this one.
        /// </summary>
        private void txtDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                btnExit.Focus();
            }
        }
        private void dtpDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                // Commits the text typed so far into the value before focus leaves, so the
                // conversion into txtDate sees the typed date.
                dtpDate.UpdateValueWithCurrentText();
                btnExit.Focus();
            }
        }


        private void txtDate_ValueChanged(object sender, EventArgs e)
        {
            // Text is converted into dtpDate only while txtDate or btnExit has focus, so a fill
            // made from elsewhere through the Value setter does not write back.
            if (txtDate.Focused || btnExit.Focused)
            {
                if (string.IsNullOrWhiteSpace(txtDate.Text))
                {
                    dtpDate.Value = DBNull.Value;
                }
                else
                {
                    dtpDate.Value = GeneralClass.BrironexConvert.FromNepaliDate(GeneralClass.BrironexConvert.ToString(txtDate.Text));
                }
            }
        }

        public delegate void MyEventHandlerOnValueChange(object sender, EventArgs e);
        public delegate void MyEventHandlerOnValueChanged(object sender, EventArgs e);
        public event MyEventHandlerOnValueChange ValueChange;
        public event MyEventHandlerOnValueChanged ValueChanged;
        /// <summary>
        /// Pushes the new value to the first data binding at once, unless its binding manager is
        /// suspended, so the bound source updates without waiting for validation.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            
            if (this.DataBindings != null && this.DataBindings.Count > 0)
            {
                if(this.DataBindings[0].BindingManagerBase  != null && !this.DataBindings[0].BindingManagerBase.IsBindingSuspended)
                {
                this.DataBindings[0].WriteValue();
                    }
            }
            // The rest runs only on user edits. A programmatic Value set fills the text through
            // the property instead. A BS date typed in txtDate commits as it is left, while under
            // Mono txtDate still has the focus and btnExit never gets it.
            if (dtpDate.Focused || dtpDate.Calendar.Focused || btnExit.Focused || txtDate.Focused)
            {

                // A DBNull or empty value clears the text; any other value is converted to its BS
                // form.
                if (dtpDate.Value == DBNull.Value || dtpDate.Value.ToString()=="")
                {
                    txtDate.Value = "";
                }
                else
                {
                    txtDate.Value = GeneralClass.BrironexConvert.ToNepaliDate(GeneralClass.BrironexConvert.ToDateTime(dtpDate.Value));
                }
                // ValueChanged fires for every user edit that passes the focus check, even one
                // that leaves the day unchanged. ValueChange below also needs a non-null value
                // whose date differs from OldValue.
                if (ValueChanged != null)
                { ValueChanged(sender, e); }
                if (ValueChange != null)
                {
                    if (Value != DBNull.Value)
                    {
                        if (GeneralClass.BrironexConvert.ToDateTime(OldValue).Date != GeneralClass.BrironexConvert.ToDateTime(Value).Date)
                        {
                            // OldValue is stored before and after the call, so whatever Value the
                            // handler leaves becomes the next baseline.
                            OldValue = this.Value;
                            ValueChange(sender, e);
                            OldValue = this.Value;
                        }
                    }
                }
            }
        }
        private void txtDate_MouseHover(object sender, EventArgs e)
        {
            // One tooltip, owned by components, serves every hover and goes at dispose.
            if (toolTip == null)
                toolTip = new System.Windows.Forms.ToolTip(components);
            // The tooltip shows dtpDate's formatted text, the Gregorian form of the BS date in the
            // box.
            toolTip.SetToolTip(this.txtDate, dtpDate.Text);
        }
        /// <summary>
        /// btnExit is a 5 by 5 focus target. Reaching it moves to the next control on the form,
        /// then collapses the control (under Mono the border change recreates the handle, which
        /// would lose the focus if it came first).
        /// </summary>
        private void btnExit_Enter(object sender, EventArgs e)
        {
            LeaveControl(true);
        }
        /// <summary>
        /// With SetNextControl true, focus moves forward among tab stops, including nested
        /// controls, and wraps at the end. The collapse back to pHeight with no border runs in
        /// either case.
        /// </summary>
        private void LeaveControl(bool SetNextControl)
        {
            if (SetNextControl)
            {
                Form frm = this.FindForm();
                if (frm != null)
                {
                    frm.SelectNextControl(this, true, true, true, true);
                }
            }
            this.Size = new Size(this.Size.Width, pHeight);
            BorderStyle = BorderStyle.None;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The getter returns dtpDate's value, a date or DBNull. The setter writes dtpDate, then
        /// fills txtDate with the BS form only for years after 1965: 1966-01-01 is converted, while
        /// 1965-12-31 or DBNull blanks the text. While txtDate is hidden, its text is left
        /// untouched.
        /// </summary>
        public object Value
        {
            get
            {
                return (dtpDate.Value);
            }
            set
            {
                dtpDate.Value = value;
                if (dtpDate.Value != DBNull.Value && txtDate.Visible && GeneralClass.BrironexConvert.ToDateTime(dtpDate.Value).Year > 1965)
                {
                    txtDate.Text = GeneralClass.BrironexConvert.ToNepaliDate(GeneralClass.BrironexConvert.ToDateTime(value));
                }
                else
                {
                    if (txtDate.Visible)
                    {
                        txtDate.Text = "";
                    }
                }
            }
        }
        /// <summary>
        /// This and the following properties pass straight through to dtpDate, so they change only
        /// the Gregorian date edit and never txtDate's mask.
        /// </summary>
        public C1.Win.C1Input.FormatInfo DisplayFormat
        {
            get
            {
                return dtpDate.DisplayFormat;
            }
        }
        public string CustomFormat
        {
            get { return dtpDate.CustomFormat; }
            set { dtpDate.CustomFormat = value; }
        }
        /// <summary>
        /// Clears both boxes so that neither holds a stale date.
        /// </summary>
        public void Clear()
        {
            dtpDate.Clear();
            txtDate.Clear();
        }
        public DateEditMonthCalendar Calendar
        {
            get
            {
                return dtpDate.Calendar;
            }
        }
        public bool EmptyAsNull
        {
            get { return dtpDate.EmptyAsNull; }
            set { dtpDate.EmptyAsNull = value; }
        }
        public FormatTypeEnum FormatType
        {
            get { return dtpDate.FormatType; }
            set { dtpDate.FormatType = value; }
        }
        public bool AllowSpinLoop
        {
            get { return dtpDate.AllowSpinLoop; }
            set { dtpDate.AllowSpinLoop = value; }
        }
        public DropDownControlButtonFlags VisibleButtons
        {
            get { return dtpDate.VisibleButtons; }
            set { dtpDate.VisibleButtons = value;}
        }
        public bool ValueIsDbNull
        { 
            get { return dtpDate.ValueIsDbNull; } 
            set { dtpDate.ValueIsDbNull = value; } 
        }
        public System.Windows.Forms.Padding ImagePadding
        {
            get { return dtpDate.ImagePadding; }
            set { dtpDate.ImagePadding = value; }
        }
        public VisualStyle VisualStyle
        {
            get { return dtpDate.VisualStyle; }
            set { dtpDate.VisualStyle = value; }
        }
        public VisualStyle VisualStyleBaseStyle
        {
            get { return dtpDate.VisualStyleBaseStyle; }
            set { dtpDate.VisualStyleBaseStyle = value; }
        }
        public System.Drawing.Color BorderColor
        {
            get { return dtpDate.BorderColor; }
            set { dtpDate.BorderColor = value; }
        }
        public bool ReadOnly
        {
            get { return dtpDate.ReadOnly; }
            set { dtpDate.ReadOnly = value; }
        }
        public C1.Win.C1Input.MaskInfo MaskInfo
        {
            get
            {
                return dtpDate.MaskInfo;
            }
        }
        #region ISupportInitialize Members
        /// <summary>
        /// Initialization calls are accepted and do nothing; both parts are fully configured in the
        /// constructor.
        /// </summary>
        public void BeginInit()
        {
        }
        public void EndInit()
        {
        }
        #endregion
        /// <summary>
        /// Painting is left entirely to the base control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
