namespace ZenroLor
{
    /// <summary>
    /// SWIL側でSystem.Windows.Forms.TabPageを拡張しました。初期設定値の設定を行ってます。
    /// </summary>
    public class BrironexTabPage : System.Windows.Forms.TabPage
    {
        #region コンストラクタ
        /// <summary>
        /// 通常のコンストラクタ
        /// </summary>
        public BrironexTabPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">【構造】（コンテナ）新しい BrironexTabPage を作成するために使用される System.ComponentModel.IContainer のインスタンス</param>
        public BrironexTabPage(System.ComponentModel.IContainer container)
        {
            // Registers with the container for disposal. A null container throws here.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="Name">名前</param>
        /// <param name="Text">表示されるテキスト</param>
        public BrironexTabPage(int width, int height, string Name, string Text)
        {
            InitializeComponent();
            // A parent TabControl resizes its pages to its own display area, so this size mainly
            // applies before the page is added.
            this.Size = new System.Drawing.Size(width, height);
            this.Name = Name;
            this.Text = Text;
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //BrironexTabPage
            //
            this.UseVisualStyleBackColor = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
