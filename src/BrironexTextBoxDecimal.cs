using GeneralClass;

namespace ZenroLor
{
    /// <summary>
    /// 小数を扱うテキストボックスです。属性をデフォルト値が初期状態で設定されます。
    /// </summary>
    public class BrironexTextBoxDecimal : BrironexTextBox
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
        public BrironexTextBoxDecimal()
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // The parameterless constructor always uses two decimal places. The other constructor
            // passes its Decimals argument instead.
            this.DecimalPlace = 2; //少数部の桁数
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
        /// <param name="Decimals">総桁</param>
        /// <param name="TabStop">タブストップ（true:移動できる false:移動できない）</param>
        /// <param name="Enabled">有効化</param>
        /// <param name="Tag">タグ</param>
        /// <param name="ReadOnly">読み取り専用</param>
        public BrironexTextBoxDecimal(int x, int y, int width, int height, string Name, int TabIndex, int Decimals, bool TabStop, bool Enabled, object Tag, bool ReadOnly)
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // true and Decimals go where the integer boxes pass false and 0, which marks this box
            // as numeric with the given decimal count.
            SetBaseProperties(x, y, width, height, Name, TabIndex, true, Decimals, TabStop, Enabled, Tag, ReadOnly);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 内容 decimalで取得する場合に使用を想定
        /// </summary>
        public decimal GetText
        {
            get
            {
                // Text is converted on every read and no decimal value is cached. The result
                // follows whatever BrironexConvert.ToDecimal does with the current text.
                return GeneralClass.BrironexConvert.ToDecimal(this.Text);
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
