/*
 * Calendar control whose InitializeComponent fixes its calendar settings at construction: an en-US
 * culture, M/d/yyyy dates, a day from 7:00 to 19:00 shown in 30-minute slots, weeks starting on
 * Sunday, and Monday to Friday as work days. Any Text assigned is passed through GetLangCaptions
 * before it is stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZenroLor
{
    public class BrironexCalender : C1.Win.C1Schedule.C1Calendar
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public BrironexCalender()
        {
            InitializeComponent();
        }
        public BrironexCalender(System.ComponentModel.IContainer container)
        {
            // Adds itself to the given container before initializing, so the container can dispose
            // it along with its other components.
            container.Add(this);
            InitializeComponent();
        }
        //For localization
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The getter returns the converted caption, not the raw value that was assigned.
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // BrironexCalender
            // 
            this.BoldedDates = new System.DateTime[0];
            this.CalendarInfo.CultureInfo = new System.Globalization.CultureInfo("en-US");
            this.CalendarInfo.DateFormatString = "M/d/yyyy";
            this.CalendarInfo.EndDayTime = System.TimeSpan.Parse("19:00:00");
            this.CalendarInfo.StartDayTime = System.TimeSpan.Parse("07:00:00");
            this.CalendarInfo.TimeScale = System.TimeSpan.Parse("00:30:00");
            this.CalendarInfo.WeekStart = System.DayOfWeek.Sunday;
            this.CalendarInfo.WorkDays.AddRange(new System.DayOfWeek[] {
            System.DayOfWeek.Monday,
            System.DayOfWeek.Tuesday,
            System.DayOfWeek.Wednesday,
            System.DayOfWeek.Thursday,
            System.DayOfWeek.Friday});
            this.VisualStyle = C1.Win.C1Schedule.UI.VisualStyle.Office2007Black;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
