using System.ComponentModel;

namespace ZenroLor
{
    /// <summary>
    /// SWIL側で、TextBoxRibbonをホスティングして、RibbonTextBoxの機能を持たせた独自の機能です。
    /// 追加で、RibbonTextBoxにないプロパティなども独自に定義しています。
    /// （TabIndex、属性などあります。）
    /// </summary>
    public class BrironexTextBoxHost : BrironexRibbonControlHost
    {
        /// <summary>
        /// Starts true through its backing field. This class only stores the flag for callers to
        /// read.
        /// </summary>
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        }

        bool varIsSave = true;

        #region ローカル変数

        /// <summary>
        /// 数値指定
        /// </summary>
        private bool varIsNumeric = false;

        /// <summary>
        /// 整数指定
        /// </summary>
        private bool varIsInterger = false;

        /// <summary>
        /// パーセント指定
        /// </summary>
        private bool varIsPercentage = false;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Label font shared by every host, so layout passes create no fonts.
        /// </summary>
        private static readonly System.Drawing.Font LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BrironexTextBoxHost()
            : base(new ZenroLor.TextBoxRibbon())
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // Only the parameterless constructor sets a transparent back color. The other overload
            // keeps the default.
            this.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Label">ラベル名</param>
        /// <param name="LabelWidth">ラベルの横幅</param>
        /// <param name="TextBoxWidth">テキストボックスの横幅</param>
        /// <param name="Visible">コンポーネントの表示・非表示</param>
        /// <param name="TabIndex">タブオーダー</param>
        public BrironexTextBoxHost(string Name, string Label, int LabelWidth, int TextBoxWidth, bool Visible, int TabIndex)
            : base(new ZenroLor.TextBoxRibbon())
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // コンポーネントプロパティのスキーム化
            SetProperties(Name, Label, LabelWidth, TextBoxWidth, Visible, TabIndex);
        }
        #endregion

        #region 属性

        /// <summary>
        /// プロパティセット
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Label">ラベル名</param>
        /// <param name="LabelWidth">ラベルの横幅</param>
        /// <param name="TextBoxWidth">テキストボックスの横幅</param>
        /// <param name="Visible">コンポーネントの表示・非表示</param>
        /// <param name="TabIndex">タブオーダー</param>
        public void SetProperties(string Name, string Label, int LabelWidth, int TextBoxWidth, bool Visible, int TabIndex)
        {
            // Every assignment below writes through to the hosted TextBoxRibbon passed to the base
            // constructor. Both constructors supply one, so setting Name, Visible and the rest is
            // safe at this point.
            this.Name = Name;
            this.Label = Label;
            this.LabelWidth = LabelWidth;
            this.TextBoxWidth = TextBoxWidth;
            this.Visible = Visible;
            this.TabIndex = TabIndex;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// ラベル名
        /// </summary>
        public string Label
        {
            get
            {
                // Each accessor casts Control to TextBoxRibbon. If Control holds any other control
                // type, the cast throws InvalidCastException.
                return ((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Text;
            } // get
            set
            {
                ((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Text = value;
            } // set
        } // Label - プロパティの終わり

        /// <summary>
        /// ラベルの横幅
        /// </summary>
        public int LabelWidth
        {
            get
            {
                // LabelWidth also drives layout: the Layout handler positions the text box from
                // this width.
                return ((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Width;
            } // get
            set
            {
                ((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Width = value;
            } // set
        } // LabelWidth - プロパティの終わり

        /// <summary>
        /// テキストボックスの横幅
        /// </summary>
        public int TextBoxWidth
        {
            get
            {
                return ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Width;
            } // get
            set
            {
                ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Width = value;
            } // set
        } // TextBoxWidth - プロパティの終わり

        /// <summary>
        /// タブオーダー
        /// </summary>
        public int TabIndex
        {
            get
            {
                return ((ZenroLor.TextBoxRibbon)this.Control).TabIndex;
            } // get
            set
            {
                ((ZenroLor.TextBoxRibbon)this.Control).TabIndex = value;
            } // set
        } // TabIndex - プロパティの終わり

        /// <summary>
        /// 数値を指定した場合True
        /// </summary>
        public bool IsNumeric
        {
            get
            {
                return varIsNumeric;
            } // get
            set
            {
                // Setting this to either value replaces the text that was typed. true gives
                // "0.00", 18 characters and right alignment. false gives empty text, 32767
                // characters and left alignment.
                varIsNumeric = value;
                if (varIsNumeric)
                {
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = "0.00";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 18;
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                } // if
                else
                {
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = "";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 32767; //最大値
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                } // else
            } // set
        } // IsNumeric - プロパティの終わり

        /// <summary>
        /// 整数を指定した場合True
        /// </summary>
        public bool IsInteger
        {
            get
            {
                return varIsInterger;
            } // get
            set
            {
                varIsInterger = value;
                // IsNumeric, IsInteger and IsPercentage all write the same Text, MaxLength and
                // alignment, so the last one set wins. Example: setting IsPercentage and then
                // IsNumeric leaves MaxLength at 18 with both flags true.
                if (varIsInterger)
                {
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = "0";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 18;
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                } // if
                else
                {
                    // this.Text writes the same hosted TextBox.Text that the other branches set
                    // directly.
                    this.Text = "";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 32767; //最大値
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                } // else
            } // set
        } // IsInteger - プロパティの終わり

        /// <summary>
        /// パーセントを指定した場合True
        /// </summary>
        public bool IsPercentage
        {
            get
            {
                return varIsPercentage;
            } // get
            set
            {
                varIsPercentage = value;
                // The six-character limit fits values up to "100.00".
                if (varIsPercentage)
                {
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = "0.00";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 6;
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                } // if
                else
                {
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = "";
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.MaxLength = 32767; //最大値
                    ((ZenroLor.TextBoxRibbon)this.Control).TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                } // else
            } // set
        } // IsPercentage - プロパティの終わり
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Control.Layout += new System.Windows.Forms.LayoutEventHandler(this.BrironexTextBoxHost_Layout);

        }
        #endregion

        #region コントロールのイベント

        /// <summary>
        /// コントロールが表示されるときに発生します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            //親クラスのOnPaint呼び出し
            base.OnPaint(e);

        }
        #endregion

        #region その他メソッド

        /// <summary>
        /// ホスティングした時にサイズが同じであれば、反映されるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrironexTextBoxHost_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            if (this.Control != null)
            {
                // The hosted control's width is the label width plus the box width plus 5, and its
                // height is fixed at 21. The box starts 4 px after the label. Example: label 60
                // and box 100 give a width of 165, with the box at x = 64. The label gets the one
                // shared label font on every layout pass.
                this.Control.Size = new System.Drawing.Size(((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Width + ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Width + 5, 21);
                ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Location = new System.Drawing.Point(((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Width + 4, 0);
                ((ZenroLor.TextBoxRibbon)this.Control).lblTextLabel.Font = LabelFont;
            }

        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Text
        {
            get
            {
                return ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text;
            } // get
            set
            {
                ((ZenroLor.TextBoxRibbon)this.Control).TextBox.Text = value;
            } // set
        } // Text

        /// <summary>
        /// オブジェクト型で返します。decimalやlongに再度変更してください。
        /// </summary>
        public object GetText
        {
            get
            {
                // This checks the flags on the hosted TextBox, not this host's IsInteger and
                // IsNumeric, which only change the text, length and alignment. Integer is checked
                // first, so it wins when both are set.
                if (((ZenroLor.TextBoxRibbon)this.Control).TextBox.IsInteger)
                {
                    // The boxed int must be unboxed as int. A direct (long) cast on the returned
                    // object throws InvalidCastException.
                    return GeneralClass.BrironexConvert.ToInt32(this.Text);
                } // if
                else if (((ZenroLor.TextBoxRibbon)this.Control).TextBox.IsNumeric)
                {
                    return GeneralClass.BrironexConvert.ToDecimal(this.Text);
                } // else 
                else
                {
                    return this.Text;
                } //else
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
    }
}
