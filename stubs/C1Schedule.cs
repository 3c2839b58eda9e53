// Stand-in for ComponentOne C1Schedule (C1.C1Schedule, C1.C1Schedule.Printing, C1.Win.C1Schedule),
// which is not available here. It holds only the members this project calls: the calendar
// settings, the print styles, a schedule control painting a plain day view and a calendar built
// on MonthCalendar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.C1Schedule
{
    /// <summary>The calendar settings of a schedule or calendar.</summary>
    public class CalendarInfo
    {
        DayOfWeek weekStart;

        public CultureInfo CultureInfo { get; set; }

        public string DateFormatString { get; set; }

        public TimeSpan StartDayTime { get; set; }

        public TimeSpan EndDayTime { get; set; }

        public TimeSpan TimeScale { get; set; }

        public List<DayOfWeek> WorkDays { get; } = new List<DayOfWeek>();

        /// <summary>The first day of the week; a change is passed to the control showing it.</summary>
        public DayOfWeek WeekStart
        {
            get { return weekStart; }
            set
            {
                weekStart = value;
                WeekStartChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler WeekStartChanged;
    }

    /// <summary>
    /// A schedule control with its calendar and print settings. It paints one plain day view of
    /// today: a row per TimeScale step from StartDayTime to EndDayTime, labelled with its time,
    /// shaded when today is not one of the WorkDays.
    /// </summary>
    public class C1Schedule : Control, ISupportInitialize
    {
        public C1Schedule()
        {
            ResizeRedraw = true;
        }

        public CalendarInfo CalendarInfo { get; } = new CalendarInfo();

        public Printing.PrintInfo PrintInfo { get; } = new Printing.PrintInfo();

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            CalendarInfo ci = CalendarInfo;
            if (ci.TimeScale <= TimeSpan.Zero) return;
            int h = Font.Height + 4, y = 0;
            Color back = ci.WorkDays.Contains(DateTime.Today.DayOfWeek) ? SystemColors.Window : SystemColors.ControlLight;
            using (SolidBrush b = new SolidBrush(back))
            using (Pen p = new Pen(SystemColors.ControlDark))
            {
                for (TimeSpan t = ci.StartDayTime; t < ci.EndDayTime && y < ClientSize.Height; t += ci.TimeScale, y += h)
                {
                    Rectangle rc = new Rectangle(0, y, ClientSize.Width - 1, h);
                    pe.Graphics.FillRectangle(b, rc);
                    pe.Graphics.DrawRectangle(p, rc);
                    TextRenderer.DrawText(pe.Graphics, DateTime.Today.Add(t).ToString("t", ci.CultureInfo ?? CultureInfo.CurrentCulture), Font, rc, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Invalidate();
        }
    }
}

namespace C1.C1Schedule.Printing
{
    public enum PrintContextType { None, Appointment }

    public class PrintInfo
    {
        public List<PrintStyle> PrintStyles { get; } = new List<PrintStyle>();
    }

    public class PrintStyle
    {
        public string StyleName { get; set; }

        public string Description { get; set; }

        public string StyleSource { get; set; }

        public Image PreviewImage { get; set; }

        public PrintContextType Context { get; set; }
    }
}

namespace C1.Win.C1Schedule.UI
{
    public enum VisualStyle { Office2007Black }
}

namespace C1.Win.C1Schedule
{
    /// <summary>A month calendar whose CalendarInfo.WeekStart sets the first day of the week.</summary>
    public class C1Calendar : MonthCalendar, ISupportInitialize
    {
        public C1Calendar()
        {
            CalendarInfo.WeekStartChanged += (s, e) => FirstDayOfWeek = (Day)(((int)CalendarInfo.WeekStart + 6) % 7);
        }

        public C1.C1Schedule.CalendarInfo CalendarInfo { get; } = new C1.C1Schedule.CalendarInfo();

        public UI.VisualStyle VisualStyle { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Invalidate();
        }
    }
}
