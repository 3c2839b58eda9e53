namespace ZenroLor
{
    /// <summary>
    /// SWIL側でSystem.Windows.Forms.TableLayoutPanelを拡張しました。初期設定値の設定を行ってます。
    /// </summary>
    public class BrironexTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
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
        public BrironexTableLayoutPanel()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">【構造】（コンテナ）新しい BrironexTableLayoutPanel を作成するために使用される System.ComponentModel.IContainer のインスタンス</param>
        public BrironexTableLayoutPanel(System.ComponentModel.IContainer container)
        {
            // The container takes over disposal of this panel. A null container throws before
            // InitializeComponent runs.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="Name">名前</param>
        /// <param name="TabIndex">タブオーダー</param>
        /// <param name="ColumnCount">列数</param>
        /// <param name="RowCount">行数</param>
        public BrironexTableLayoutPanel(int x, int y, int width, int height, string Name, int TabIndex, int ColumnCount, int RowCount)
        {
            InitializeComponent();
            // SetProperties is public, so callers can run it again later to move, resize or
            // reshape the table.
            SetProperties(x, y, width, height, Name, TabIndex, ColumnCount, RowCount);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// プロパティセット
        /// </summary>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        /// <param name="width">横幅</param>
        /// <param name="height">縦幅</param>
        /// <param name="Name">名前</param>
        /// <param name="TabIndex">タブオーダー</param>
        /// <param name="ColumnCount">列数</param>
        /// <param name="RowCount">行数</param>
        public void SetProperties(int x, int y, int width, int height, string Name, int TabIndex, int ColumnCount, int RowCount)
        {
            // Location and Size are built from the separate x, y, width and height arguments.
            // Example: (10, 20, 300, 150) places the top-left corner at 10,20 and makes the panel
            // 300 by 150.
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.TabIndex = TabIndex;
            // ColumnCount and RowCount are set last. The base TableLayoutPanel throws
            // ArgumentOutOfRangeException for negative counts, after the earlier properties have
            // already changed.
            this.ColumnCount = ColumnCount;
            this.RowCount = RowCount;
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
