using System;
using GeneralClass;

namespace ZenroLor
{
    /// <summary>
    /// 数量限定で使用するSwilTextBox クラスです。数量の小数桁で設定します。
    /// </summary>
    public class BrironexTextBoxQty : BrironexTextBox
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
        public BrironexTextBoxQty()
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // The quantity decimal count is read from GetQtyDecimal once, when the box is
            // constructed, and is stored in DecimalPlace.
            this.DecimalPlace = GeneralClass.BrironexConvert.GetQtyDecimal(); //数量の桁で設定
            this.IsNumeric = true;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="Name">名前</param>
        /// <param name="TabIndex">タブオーダー</param>
        /// <param name="TabStop">タブストップ（true:移動できる false:移動できない）</param>
        /// <param name="Enabled">有効化</param>
        /// <param name="Tag">タグ</param>
        /// <param name="ReadOnly">読み取り専用</param>
        public BrironexTextBoxQty(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop, bool Enabled, object Tag, bool ReadOnly)
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // This overload passes the quantity decimal count to SetBaseProperties and does not
            // set DecimalPlace directly.
            int intQtyDecimal = GeneralClass.BrironexConvert.GetQtyDecimal(); //数量の桁で設定

            SetBaseProperties(x, y, width, height, Name, TabIndex, true, intQtyDecimal, TabStop, Enabled, Tag, ReadOnly);
        }
        #endregion

        #region コントロールのイベント

        /// <summary>
        /// コントロールが表示されるときに発生します。
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            //親クラスのOnPaint呼び出し
            base.OnPaint(pe);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 内容 decimal型で返します。
        /// </summary>
        public decimal GetText
        {
            get
            {
                // AwayFromZero rounds midpoints outward. With DecimalPlace 2, "1.005" becomes 1.01
                // and "-1.005" becomes -1.01, where the default to-even rounding gives 1.00.
                // Math.Round throws ArgumentOutOfRangeException if DecimalPlace is outside 0 to
                // 28.
                return Math.Round(GeneralClass.BrironexConvert.ToDecimal(this.Text), DecimalPlace, MidpointRounding.AwayFromZero);
            } // get
        } // GetText
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
