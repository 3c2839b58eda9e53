// Stand-in for the ComponentOne C1Input product (C1.Win.C1Input), which is not available here. It
// holds only the members this project calls. C1DateEdit and C1TextBox are WinForms TextBoxes, so
// typing and focus are the framework's own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum
    {
        CustomFormat
    }

    [Flags]
    public enum DropDownControlButtonFlags
    {
        DropDown = 1
    }

    public enum ValueChangedBehaviorEnum
    {
        Default,
        ReformatEdit
    }

    // The project sets these three only from numbers, so they name no values.
    public enum VisualStyle
    {
    }

    [Flags]
    public enum FormatInfoInheritFlags
    {
    }

    [Flags]
    public enum MaskInfoInheritFlags
    {
    }

    public class FormatInfo
    {
        public FormatTypeEnum FormatType { get; set; }
        public FormatInfoInheritFlags Inherit { get; set; }
        public string CustomFormat { get; set; }
    }

    public class MaskInfo
    {
        public bool AutoTabWhenFilled { get; set; }
        public bool EmptyAsNull { get; set; }
        public MaskInfoInheritFlags Inherit { get; set; }
    }

    public class DateEditMonthCalendar : MonthCalendar
    {
        public Font TitleFont { get; set; }
        public Font DayNamesFont { get; set; }
        public int DayNameLength { get; set; }
    }

    /// <summary>
    /// Date box. Value is a DateTime or DBNull and shows as Text in CustomFormat; typed text
    /// becomes the Value on UpdateValueWithCurrentText or when the box is left.
    /// </summary>
    public class C1DateEdit : TextBox, ISupportInitialize
    {
        private object current = DBNull.Value;
        private string customFormat;

        public C1DateEdit()
        {
            DisplayFormat = new FormatInfo();
            MaskInfo = new MaskInfo();
            Calendar = new DateEditMonthCalendar();
        }

        public event EventHandler ValueChanged;

        public FormatInfo DisplayFormat { get; private set; }
        public MaskInfo MaskInfo { get; private set; }
        public DateEditMonthCalendar Calendar { get; private set; }
        public FormatTypeEnum FormatType { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        public ValueChangedBehaviorEnum ValueChangedBehavior { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }
        public bool EmptyAsNull { get; set; }
        public bool ExitOnLastChar { get; set; }
        public bool AllowSpinLoop { get; set; }
        public Padding ImagePadding { get; set; }
        public Color BorderColor { get; set; }

        /// <summary>
        /// Setting it rewrites the text of the current value.
        /// </summary>
        public string CustomFormat
        {
            get { return customFormat; }
            set
            {
                customFormat = value;
                Text = Format(current);
            }
        }

        /// <summary>
        /// A DateTime or DBNull (null counts as DBNull). ValueChanged is raised when it changes.
        /// </summary>
        public object Value
        {
            get { return current; }
            set
            {
                object next = value == null || value is DBNull ? (object)DBNull.Value : Convert.ToDateTime(value);
                bool changed = !Equals(next, current);
                current = next;
                Text = Format(next);
                if (changed && ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ValueIsDbNull
        {
            get { return current is DBNull; }
            set
            {
                if (value)
                {
                    Value = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Parses Text with CustomFormat into Value. Empty text gives DBNull when EmptyAsNull;
        /// text that is no date puts back the text of the current value.
        /// </summary>
        public void UpdateValueWithCurrentText()
        {
            DateTime typed;
            string text = Text.Trim();
            if (text.Length == 0 && EmptyAsNull)
            {
                Value = DBNull.Value;
            }
            else if (Text != Format(current))
            {
                if (DateTime.TryParseExact(text, Pattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out typed))
                {
                    Value = typed;
                }
                else
                {
                    Text = Format(current);
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            UpdateValueWithCurrentText();
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Calendar.Dispose();
            }
            base.Dispose(disposing);
        }

        private string Pattern
        {
            get { return string.IsNullOrEmpty(customFormat) ? "d" : customFormat; }
        }

        private string Format(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString(Pattern, CultureInfo.CurrentCulture) : "";
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Text box whose Value is its text. Typing follows EditMask ('#' a digit, other characters
    /// literals). ValueChanged is raised at once for text set by code, and for the user's typing
    /// when the box is left.
    /// </summary>
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private string committed = "";
        private bool setByCode;

        public C1TextBox()
        {
            MaskInfo = new MaskInfo();
        }

        public event EventHandler ValueChanged;

        public MaskInfo MaskInfo { get; private set; }
        public string EditMask { get; set; }

        public object Value
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                setByCode = true;
                base.Text = value;
                setByCode = false;
            }
        }

        /// <summary>
        /// A typed character goes to the mask place at the caret: a digit to a '#' place, with the
        /// literals before it put in (or typed over where already there); nothing past the mask.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly || string.IsNullOrEmpty(EditMask) || char.IsControl(e.KeyChar))
            {
                return;
            }
            e.Handled = true;
            int at = SelectionStart;
            string text = base.Text.Remove(at, SelectionLength);
            string put = "";
            while (at + put.Length < EditMask.Length && EditMask[at + put.Length] != '#' && EditMask[at + put.Length] != e.KeyChar)
            {
                put += EditMask[at + put.Length];
            }
            int place = at + put.Length;
            if (place < EditMask.Length && (EditMask[place] != '#' || char.IsDigit(e.KeyChar)))
            {
                put += e.KeyChar;
                int over = 0;
                while (over < put.Length && at + over < text.Length && text[at + over] == put[over] && EditMask[at + over] != '#')
                {
                    over++;
                }
                if (text.Length - over + put.Length <= EditMask.Length)
                {
                    base.Text = text.Substring(0, at) + put + text.Substring(at + over);
                    SelectionStart = at + put.Length;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (setByCode || !Focused)
            {
                Commit();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            Commit();
            base.OnLeave(e);
        }

        private void Commit()
        {
            if (Text != committed)
            {
                committed = Text;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
