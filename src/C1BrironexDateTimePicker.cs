/*
 * Extends the C1 date edit with shared defaults and extra key handling. Every constructor first
 * runs InitializeComponent, which wires Escape to close the form, Return to move to the next
 * control and Enter to record the starting value. The parameterless constructor then applies the
 * shared format, the calendar range and today's date. The positional constructors do the same
 * through SetProperties, adding placement and tab settings. Base ValueChanged notifications go to
 * a handler that raises the narrower ValueChange event only when the calendar day actually
 * changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace ZenroLor
{
    public class C1BrironexDateTimePicker : C1.Win.C1Input.C1DateEdit
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Baseline for ValueChange. It is set when focus enters the control and around each raised
        /// ValueChange, and it is compared by date part only.
        /// </summary>
        private Object OldValue;
        public C1BrironexDateTimePicker()
        {
            
            System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("en-US", false);  
            InitializeComponent();
            this.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.EmptyAsNull = true;
            this.Value = Convert.ToDateTime(DateTime.Now, CI);
            this.ValueChangedBehavior = C1.Win.C1Input.ValueChangedBehaviorEnum.ReformatEdit;
            this.Calendar.BackColor = System.Drawing.SystemColors.Window;
            this.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.Calendar.TitleFont = new System.Drawing.Font("Tahoma", 8);
            this.Calendar.DayNamesFont = new System.Drawing.Font("Tahoma", 8);
            // Both limits are parsed with en-US, so the strings read month/day/year and the
            // calendar offers 1900-01-01 through 2079-06-06.
            this.Calendar.MinDate = Convert.ToDateTime("01/01/1900", CI);
            this.Calendar.MaxDate =Convert.ToDateTime("06/06/2079", CI);
            this.DisplayFormat.Inherit = (C1.Win.C1Input.FormatInfoInheritFlags)220; 
            ValueChanged += new EventHandler(BrironexDateTimePicker_ValueChanged);
            // The date format is read from the shared system definition once, at construction, so
            // later changes there do not reach a control that already exists.
            this.DisplayFormat.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
            this.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
        }
        public C1BrironexDateTimePicker(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop)
        {
            InitializeComponent();
            SetProperties( x,  y,  width,  height,  Name,  TabIndex,  TabStop);
        }
        public C1BrironexDateTimePicker(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop, object Tag)
        {
            InitializeComponent();
            SetProperties(x, y, width, height, Name, TabIndex, TabStop);
            this.Tag = Tag;
        }
        /// <summary>
        /// Applies the parameterless constructor's defaults plus position, size, name, tab settings
        /// and a fixed visual style. The positional constructors call this instead of chaining to
        /// that constructor.
        /// </summary>
        public void SetProperties(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop)
        {
            System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("en-US", false); 
            this.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.EmptyAsNull = true;
            this.TabStop = TabStop;
            this.Value = Convert.ToDateTime(DateTime.Now, CI);
            this.ValueChangedBehavior = C1.Win.C1Input.ValueChangedBehaviorEnum.ReformatEdit;
            this.Calendar.BackColor = System.Drawing.SystemColors.Window;
            this.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.Calendar.TitleFont = new System.Drawing.Font("Tahoma", 8);
            this.Calendar.DayNamesFont = new System.Drawing.Font("Tahoma", 8);
            this.Calendar.MinDate = Convert.ToDateTime("01/01/1900", CI);
            this.Calendar.MaxDate = Convert.ToDateTime("06/06/2079", CI);
            this.DisplayFormat.Inherit = (C1.Win.C1Input.FormatInfoInheritFlags)220; 
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.TabIndex = TabIndex;
            ValueChanged+=new EventHandler(BrironexDateTimePicker_ValueChanged);
            this.DisplayFormat.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
            this.CustomFormat = SystemClass.General.objSystemDef.DateFormat;
            this.VisualStyle = (C1.Win.C1Input.VisualStyle)3;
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
        /// Runs first in every constructor, so the key and Enter handlers are attached however the
        /// control is built.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Calendar.DayNameLength = 1;
            this.ExitOnLastChar = true;
            this.MaskInfo.AutoTabWhenFilled = true;
            this.KeyDown += new KeyEventHandler(BrironexDateTimePicker_KeyDown);
            this.KeyUp += new KeyEventHandler(BrironexDateTimePicker_KeyUp);
            this.Enter += new EventHandler(BrironexDateTimePicker_Enter);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// ValueChange is a narrower companion to the base ValueChanged event: subscribers hear
        /// only of day-level changes to a non-null value.
        /// </summary>
        public delegate void MyEventHandlerOnValueChange(object sender, EventArgs e);
        public event MyEventHandlerOnValueChange ValueChange;
        /// <summary>
        /// Escape closes the form hosting the control, if there is one.
        /// </summary>
        private void BrironexDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                    Form frm = this.FindForm(); if (frm != null) { frm.Close(); }
            }
        }

        private void BrironexDateTimePicker_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                // If Parent is a BrironexTrueDbGridNew or null, the cast succeeds and Return does
                // nothing here. Any other parent throws InvalidCastException, and the catch moves
                // focus to the next tab stop on the form.
                try { 
                    BrironexTrueDbGridNew f;
#pragma warning disable CS0168 // The variable 'f' is declared but never used
                    f = (BrironexTrueDbGridNew)this.Parent;
#pragma warning restore CS0168 // The variable 'f' is declared but never used
                }
                catch { Form frm = this.FindForm(); if (frm != null) { frm.SelectNextControl(this, true, true, true, true); } }
            }
        }

        private void BrironexDateTimePicker_Enter(object sender, EventArgs e)
        {
            // Selects the first character so typing starts over the leading field, and records the
            // value held when focus arrives.
            this.Select(0, 1);
            OldValue = this.Value;
        }
        /// <summary>
        /// Example: OldValue 2020-05-01 09:00 and a new Value of 2020-05-01 17:00 share a date, so
        /// nothing is raised, while a move to 2020-05-02 raises ValueChange. A cleared (DBNull)
        /// value never raises it.
        /// </summary>
        private void BrironexDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if(ValueChange!=null)
            {
                if (Value != DBNull.Value)
                {
                    if (GeneralClass.BrironexConvert.ToDateTime(OldValue).Date != GeneralClass.BrironexConvert.ToDateTime(Value).Date)
                    {
                        // OldValue is stored before the call and again after it, so whatever Value
                        // the handler leaves becomes the baseline for the next comparison.
                        OldValue = this.Value;
                        ValueChange(sender, e);
                        OldValue = this.Value;
                    }
                }
            }
        }
    }
}
