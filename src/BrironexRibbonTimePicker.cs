/*
 * Sets up the ribbon time picker to hold a time of day in 24-hour "HH:mm" form, starting at 00:00,
 * with optional label and width settings.
 */
namespace ZenroLor
{
    /// <summary>
    /// SWIL側でC1Ribbon.RibbonTimePickerを拡張しました。Format属性で時刻型に対応しています。
    /// </summary>
    public class BrironexRibbonTimePicker : C1.Win.C1Ribbon.RibbonTimePicker
    {
        #region ローカル変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BrironexRibbonTimePicker()
        {
            // InitializeComponent already sets the "HH:mm" format and a zero TimeSpan, so this
            // constructor yields the same starting value as the other one.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Label">ラベル名</param>
        /// <param name="LabelWidth">ラベルの横幅</param>
        /// <param name="TextAreaWidth">テキストエリアの横幅</param>
        public BrironexRibbonTimePicker(string Name, string Label, int LabelWidth, int TextAreaWidth)
        {
            // InitializeComponent creates the components container that Dispose later releases.
            InitializeComponent();

            // Label, widths and name are copied from the arguments without any range or null
            // checks.
            base.Label = Label;
            base.LabelWidth = LabelWidth;
            base.Name = Name;
            base.TextAreaWidth = TextAreaWidth;

            // Only this constructor restricts group sizing to LargeImageOnly; the parameterless
            // one keeps the base setting.
            this.SupportedGroupSizing = C1.Win.C1Ribbon.SupportedGroupSizing.LargeImageOnly;
            // "HH" is the 24-hour hour, so 13:05 shows as "13:05"; Value must be a TimeSpan, here
            // 00:00:00.
            base.Format = "HH:mm";
            base.Value = new System.TimeSpan(0, 0, 0);
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合はtrue、破棄されない場合はfalse。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base cleanup runs whether or not managed resources were released above.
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
            this.components = new System.ComponentModel.Container();
            // 
            // BrironexRibbonTimePicker
            // 
            base.Format = "HH:mm";
            base.Value = new System.TimeSpan(0, 0, 0);
        }
        #endregion
    }
}
