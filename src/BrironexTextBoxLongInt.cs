namespace ZenroLor
{
    /// <summary>
    /// 長整数を入力させるテキストボックスの形式です。属性が予めスキーム化されています。
    /// </summary>
    public class BrironexTextBoxLongInt : BrironexTextBox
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
        public BrironexTextBoxLongInt()
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // IsLongInteger is the only setting the parameterless constructor makes.
            IsLongInteger = true;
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
        public BrironexTextBoxLongInt(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop, bool Enabled, object Tag, bool ReadOnly)
        {
            //デザイナサポートに必要です			
            InitializeComponent();

            // IsLongInteger is set before SetBaseProperties runs.
            this.IsLongInteger = true;

            // false and 0 go where the decimal and quantity boxes pass true and a decimal count.
            SetBaseProperties(x, y, width, height, Name, TabIndex, false, 0, TabStop, Enabled, Tag, ReadOnly);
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
        /// 内容 longで取得する場合に使用を想定
        /// </summary>
        public long GetText
        {
            get
            {
                // A long holds up to 9,223,372,036,854,775,807, which is 19 digits. The text is
                // converted again on every read.
                return GeneralClass.BrironexConvert.ToInt64(this.Text);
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
