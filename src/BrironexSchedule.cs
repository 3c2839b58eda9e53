/*
 * Sets up a C1Schedule with a US-English calendar that uses M/d/yyyy dates, starts weeks on
 * Sunday, has Monday to Friday as work days, and shows the day from 07:00 to 19:00 in 30-minute
 * slots. It also sets up five print styles: Daily, Week, Month, Details and Memo. Each style has a
 * .c1d style source and a preview image loaded from this class's resources, and only Memo uses the
 * appointment print context. All settings are applied between BeginInit and EndInit.
 */
namespace ZenroLor
{
    /// <summary>
    /// SWIL側でC1ScheduleのClassを拡張しております。CalendarInfo、PrintInfo属性にデフォルト値を設定（カレンダー、印刷設定）
    /// </summary>
    public class BrironexSchedule : C1.C1Schedule.C1Schedule
    {
        #region ローカル変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 通常のコンストラクタ
        /// </summary>
        public BrironexSchedule()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// 引数ありのコンストラクタ
        /// </summary> 
        /// <param name="container">【構造】（コンテナ）新しい BrironexSchedule を作成するために使用される System.ComponentModel.IContainer のインスタンス。</param>
        public BrironexSchedule(System.ComponentModel.IContainer container)
        {
            // The schedule joins the container before its settings are applied, so disposing the
            // container also disposes this schedule.
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, and only if one was created;
            // the base cleanup runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            C1.C1Schedule.Printing.PrintStyle printStyle1 = new C1.C1Schedule.Printing.PrintStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexSchedule));
            C1.C1Schedule.Printing.PrintStyle printStyle2 = new C1.C1Schedule.Printing.PrintStyle();
            C1.C1Schedule.Printing.PrintStyle printStyle3 = new C1.C1Schedule.Printing.PrintStyle();
            C1.C1Schedule.Printing.PrintStyle printStyle4 = new C1.C1Schedule.Printing.PrintStyle();
            C1.C1Schedule.Printing.PrintStyle printStyle5 = new C1.C1Schedule.Printing.PrintStyle();

            ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
            this.SuspendLayout();
            // 
            // Calendar
            // 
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

            this.Name = "BrironexSchedule";
            // 
            // printStyle1
            // 
            printStyle1.Description = "Daily Style";
            printStyle1.PreviewImage = ((System.Drawing.Image) (resources.GetObject("printStyle1.PreviewImage")));
            printStyle1.StyleName = "Daily";
            printStyle1.StyleSource = "day.c1d";
            // printStyle2
            // 
            printStyle2.Description = "Weekly Style";
            printStyle2.PreviewImage = ((System.Drawing.Image) (resources.GetObject("printStyle2.PreviewImage")));
            printStyle2.StyleName = "Week";
            printStyle2.StyleSource = "week.c1d";
            // printStyle3
            // 
            printStyle3.Description = "Monthly Style";
            printStyle3.PreviewImage = ((System.Drawing.Image) (resources.GetObject("printStyle3.PreviewImage")));
            printStyle3.StyleName = "Month";
            printStyle3.StyleSource = "month.c1d";
            // printStyle4
            // 
            printStyle4.Description = "Details Style";
            printStyle4.PreviewImage = ((System.Drawing.Image) (resources.GetObject("printStyle4.PreviewImage")));
            printStyle4.StyleName = "Details";
            printStyle4.StyleSource = "details.c1d";
            // printStyle5
            // 
            printStyle5.Context = C1.C1Schedule.Printing.PrintContextType.Appointment;
            printStyle5.Description = "Memo Style";
            printStyle5.PreviewImage = ((System.Drawing.Image) (resources.GetObject("printStyle5.PreviewImage")));
            printStyle5.StyleName = "Memo";
            printStyle5.StyleSource = "memo.c1d";
            this.PrintInfo.PrintStyles.AddRange(new C1.C1Schedule.Printing.PrintStyle[] {
						printStyle1,
						printStyle2,
						printStyle3,
						printStyle4,
						printStyle5});
            ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
