// Stand-in for ComponentOne C1Schedule (C1.C1Schedule, C1.C1Schedule.Printing, C1.Win.C1Schedule),
// which is not available here. It holds only the members this project calls: the calendar
// settings, the print styles, a schedule control and a calendar built on MonthCalendar.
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

    /// <summary>A schedule control with its calendar and print settings.</summary>
    public class C1Schedule : Control, ISupportInitialize
    {
        public CalendarInfo CalendarInfo { get; } = new CalendarInfo();

        public Printing.PrintInfo PrintInfo { get; } = new Printing.PrintInfo();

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
