/*
 * Sets up a ribbon toggle button with image-above-text layout, small font padding, selection
 * allowed and no image scaling, and passes every caption through
 * SystemClass.General.GetLangCaptions before storing it. Each constructor runs
 * InitializeComponent, then SetProperties, then applies its own arguments, so an argument such as
 * TextImageRelation replaces the default that SetProperties wrote. IsSave is a plain flag that
 * starts true and is not read anywhere in this class.
 */
using GeneralClass;

namespace ZenroLor
{
    /// <summary>
    /// SWIL側でRibbonToggleButtonを拡張しました。自動的に、FontPadding等の属性を設定します。
    /// </summary>
    public class BrironexRibbonToggleButton : C1.Win.C1Ribbon.RibbonToggleButton
    {
        /// <summary>
        /// The getter and setter only read and write varIsSave and have no other effect.
        /// </summary>
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        }

        /// <summary>
        /// Starts true; no constructor changes it.
        /// </summary>
        bool varIsSave = true;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BrironexRibbonToggleButton()
        {
            // InitializeComponent is empty here, so components stays null and Dispose never
            // releases a container.
            InitializeComponent();
            // The defaults must be applied after InitializeComponent and before any argument, so
            // that arguments can override them.
            SetProperties();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Text">ボタンのテキスト</param>
        /// <param name="ShortcutKeyDisplayString">ショートカットキーの設定</param>
        /// <param name="ToolTip">ツールチップ</param>
        public BrironexRibbonToggleButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip)
        {
            InitializeComponent();
            // SetProperties runs first, so the TextImageRelation it writes stays as ImageAboveText
            // unless a later overload replaces it.
            SetProperties();

            base.Name = Name;
            base.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            // Assigning through this.Text rather than base.Text sends the caption through the
            // hiding Text setter and GetLangCaptions; base.Text would store the string unchanged.
            this.Text = Text;
            // ToolTip and ShortcutKeyDisplayString are stored as given, with no caption
            // conversion.
            base.ToolTip = ToolTip;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Text">ボタンのテキスト</param>
        /// <param name="ShortcutKeyDisplayString">ショートカットキーの設定</param>
        /// <param name="ToolTip">ツールチップ</param>
        /// <param name="TextImageRelation">テキストと画像の位置関係</param>
        public BrironexRibbonToggleButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, C1.Win.C1Ribbon.TextImageRelation TextImageRelation)
        {
            InitializeComponent();
            SetProperties();

            base.Name = Name;
            base.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            this.Text = Text;
            base.ToolTip = ToolTip;
            // This argument replaces the ImageAboveText default written by SetProperties.
            base.TextImageRelation = TextImageRelation;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Text">ボタンのテキスト</param>
        /// <param name="ShortcutKeyDisplayString">ショートカットキーの設定</param>
        /// <param name="ToolTip">ツールチップ</param>
        /// <param name="LargeImage">画像ファイル（大）</param>
        /// <param name="SmallImage">画像ファイル（小）</param>
        public BrironexRibbonToggleButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, System.Drawing.Image LargeImage, System.Drawing.Image SmallImage)
        {
            InitializeComponent();
            SetProperties();

            base.Name = Name;
            base.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            this.Text = Text;
            base.ToolTip = ToolTip;
            // Both images are stored as passed; the class does not choose between them.
            base.LargeImage = LargeImage;
            base.SmallImage = SmallImage;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Text">ボタンのテキスト</param>
        /// <param name="ShortcutKeyDisplayString">ショートカットキーの設定</param>
        /// <param name="ToolTip">ツールチップ</param>
        /// <param name="TextImageRelation">テキストと画像の位置関係</param>
        /// <param name="LargeImage">画像ファイル（大）</param>
        /// <param name="SmallImage">画像ファイル（小）</param>
        public BrironexRibbonToggleButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, C1.Win.C1Ribbon.TextImageRelation TextImageRelation, System.Drawing.Image LargeImage, System.Drawing.Image SmallImage)
        {
            InitializeComponent();
            SetProperties();

            base.Name = Name;
            base.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            this.Text = Text;
            base.ToolTip = ToolTip;
            base.TextImageRelation = TextImageRelation;
            base.LargeImage = LargeImage;
            // This overload combines the relation override with both images, in the same order as
            // the shorter overloads.
            base.SmallImage = SmallImage;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Name">コンポーネント名</param>
        /// <param name="Text">ボタンのテキスト</param>
        /// <param name="Tag">名前に関連づけるデータ</param>
        /// <param name="ShortcutKeyDisplayString">ショートカットキーの設定</param>
        /// <param name="ToolTip">ツールチップ</param>
        /// <param name="TextImageRelation">テキストと画像の位置関係</param>
        /// <param name="LargeImage">画像ファイル（大）</param>
        /// <param name="SmallImage">画像ファイル（小）</param>
        public BrironexRibbonToggleButton(string Name, string Text, object Tag, string ShortcutKeyDisplayString, string ToolTip, C1.Win.C1Ribbon.TextImageRelation TextImageRelation, System.Drawing.Image LargeImage, System.Drawing.Image SmallImage)
        {
            InitializeComponent();
            SetProperties();

            base.Name = Name;
            base.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            this.Text = Text;
            base.ToolTip = ToolTip;
            base.TextImageRelation = TextImageRelation;
            base.LargeImage = LargeImage;
            base.SmallImage = SmallImage;
            // Tag is set last and accepts any object, including null.
            base.Tag = Tag;
        }

        /// <summary>
        /// デフォルト属性を設定
        /// </summary>
        private void SetProperties()
        {
            // ImageAboveText is only a default; overloads that take a TextImageRelation overwrite
            // it.
            base.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            // Small font padding is applied to every instance, and no constructor argument changes
            // it.
            base.FontPadding = C1.Win.C1Ribbon.FontPadding.Small;
            base.AllowSelection = true;
            // Images are drawn without scaling, so LargeImage and SmallImage should already be at
            // the size the ribbon needs.
            base.AllowImageScaling = false;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// テキスト
        /// </summary>
        new public string Text
        {
            // The Text property is declared with new, not override, so it runs only when the
            // button is accessed through this type; code that holds it as a RibbonToggleButton
            // sets base.Text directly and skips the conversion.
            get
            {
                // The getter returns the stored text, which has already been converted, so reading
                // it back can give a different string from the one that was assigned.
                return base.Text;
            } // get
            set
            {
                // The conversion runs on every assignment, including each constructor call that
                // sets Text.
                base.Text = SystemClass.General.GetLangCaptions(value);
            } // set
        } // Text - プロパティの終わり
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Because components is never created in this class, this branch is skipped; the base
            // cleanup below always runs.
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
        }
        #endregion
    }
}
