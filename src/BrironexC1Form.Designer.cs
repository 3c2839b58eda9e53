namespace ZenroLor
{
    partial class BrironexC1Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexC1Form));
            this.gbBase = new ZenroLor.BrironexGroupBox(this.components);
            this.rtabHome = new C1.Win.C1Ribbon.RibbonTab();
            this.rgbHome = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonBottomToolBar1 = new C1.Win.C1Ribbon.RibbonBottomToolBar();
            this.ribbonTopToolBar1 = new C1.Win.C1Ribbon.RibbonTopToolBar();
            this.rbnConfigToolBar = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.rbtnYouTube = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtnInfo = new ZenroLor.BrironexRibbonButton();
            this.rbtnRemarks = new ZenroLor.BrironexRibbonButton();
            this.rbtnClose = new ZenroLor.BrironexRibbonButton();
            this.rbnqatBase = new C1.Win.C1Ribbon.RibbonQat();
            this.rbnBase = new ZenroLor.BrironexRibbon();
            this.rbnApplicationMenu = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            ((System.ComponentModel.ISupportInitialize)(this.rbnBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBase
            // 
            this.gbBase.BackColor = System.Drawing.Color.Transparent;
            this.gbBase.Location = new System.Drawing.Point(0, 155);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(1016, 435);
            this.gbBase.TabIndex = 198;
            this.gbBase.TabStop = false;
            // 
            // rtabHome
            // 
            this.rtabHome.Groups.Add(this.rgbHome);
            this.rtabHome.Name = "rtabHome";
            this.rtabHome.Text = "&1.Home";
            // 
            // rgbHome
            // 
            this.rgbHome.Name = "rgbHome";
            // 
            // ribbonBottomToolBar1
            // 
            this.ribbonBottomToolBar1.Name = "ribbonBottomToolBar1";
            // 
            // ribbonTopToolBar1
            // 
            this.ribbonTopToolBar1.Name = "ribbonTopToolBar1";
            // 
            // rbnConfigToolBar
            // 
            this.rbnConfigToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbnConfigToolBar.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbnConfigToolBar.Items.Add(this.rbtnYouTube);
            this.rbnConfigToolBar.Items.Add(this.rbtnInfo);
            this.rbnConfigToolBar.Items.Add(this.rbtnRemarks);
            this.rbnConfigToolBar.Items.Add(this.rbtnClose);
            this.rbnConfigToolBar.Name = "rbnConfigToolBar";
            // 
            // rbtnYouTube
            // 
            this.rbtnYouTube.AllowImageScaling = true;
            this.rbtnYouTube.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbtnYouTube.LargeImage = global::ZenroLor.Properties.Resources.Youtube;
            this.rbtnYouTube.Name = "rbtnYouTube";
            this.rbtnYouTube.SelectableInListItem = true;
            this.rbtnYouTube.ShortcutKeyDisplayString = "Alt+T";
            this.rbtnYouTube.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
            this.rbtnYouTube.SmallImage = global::ZenroLor.Properties.Resources.Youtube;
            this.rbtnYouTube.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtnYouTube.ToolTip = "Tutorial (<i><u>Alt+T</u></i>)";
            this.rbtnYouTube.Click += new System.EventHandler(this.rbtnYouTube_Click);
            // 
            // rbtnInfo
            // 
            this.rbtnInfo.AllowImageScaling = true;
            this.rbtnInfo.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbtnInfo.LargeImage = global::ZenroLor.Properties.Resources.help1;
            this.rbtnInfo.Name = "rbtnInfo";
            this.rbtnInfo.SelectableInListItem = true;
            this.rbtnInfo.ShortcutKeyDisplayString = "Alt+I";
            this.rbtnInfo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I)));
            this.rbtnInfo.SmallImage = global::ZenroLor.Properties.Resources.help1;
            this.rbtnInfo.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtnInfo.ToolTip = "Information (<i><u>Alt+I</u></i>)";
            this.rbtnInfo.Click += new System.EventHandler(this.rbtnInfo_Click);
            // 
            // rbtnRemarks
            // 
            this.rbtnRemarks.AllowImageScaling = true;
            this.rbtnRemarks.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbtnRemarks.LargeImage = global::ZenroLor.Properties.Resources.Remarks;
            this.rbtnRemarks.Name = "rbtnRemarks";
            this.rbtnRemarks.SelectableInListItem = true;
            this.rbtnRemarks.ShortcutKeyDisplayString = "Alt+M";
            this.rbtnRemarks.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.M)));
            this.rbtnRemarks.SmallImage = global::ZenroLor.Properties.Resources.Remarks;
            this.rbtnRemarks.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtnRemarks.ToolTip = "Insert Remarks (<i><u>Alt+M</u></i>)";
            this.rbtnRemarks.Click += new System.EventHandler(this.rbtnRemarks_Click);
            // 
            // rbtnClose
            // 
            this.rbtnClose.AllowImageScaling = true;
            this.rbtnClose.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbtnClose.LargeImage = global::ZenroLor.Properties.Resources.Exit1;
            this.rbtnClose.Name = "rbtnClose";
            this.rbtnClose.SelectableInListItem = true;
            this.rbtnClose.ShortcutKeyDisplayString = "Alt+X";
            this.rbtnClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.rbtnClose.SmallImage = global::ZenroLor.Properties.Resources.Exit1;
            this.rbtnClose.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtnClose.ToolTip = "Close (<i><u>Alt+X</u></i>)";
            this.rbtnClose.Click += new System.EventHandler(this.rbtnClose_Click);
            // 
            // rbnqatBase
            // 
            this.rbnqatBase.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbnqatBase.Name = "rbnqatBase";
            this.rbnqatBase.ToolTip = "<b><i>Customize Quick Access Toolbar</i></b>";
            // 
            // rbnBase
            // 
            this.rbnBase.ApplicationMenuHolder = this.rbnApplicationMenu;
            this.rbnBase.BottomToolBarHolder = this.ribbonBottomToolBar1;
            this.rbnBase.ConfigToolBarHolder = this.rbnConfigToolBar;
            this.rbnBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbnBase.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbnBase.Location = new System.Drawing.Point(0, 0);
            this.rbnBase.Margin = new System.Windows.Forms.Padding(4);
            this.rbnBase.Name = "rbnBase";
            this.rbnBase.QatHolder = this.rbnqatBase;
            this.rbnBase.Size = new System.Drawing.Size(1016, 156);
            this.rbnBase.Tabs.Add(this.rtabHome);
            this.rbnBase.TopToolBarHolder = this.ribbonTopToolBar1;
            // 
            // rbnApplicationMenu
            // 
            this.rbnApplicationMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbnApplicationMenu.FontPadding = C1.Win.C1Ribbon.FontPadding.Minimum;
            this.rbnApplicationMenu.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbnApplicationMenu.LargeImage")));
            this.rbnApplicationMenu.Name = "rbnApplicationMenu";
            this.rbnApplicationMenu.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnApplicationMenu.SmallImage")));
            // 
            // BrironexC1Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1016, 592);
            this.Controls.Add(this.rbnBase);
            this.Controls.Add(this.gbBase);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BrironexC1Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.VisualStyleHolder = C1.Win.C1Ribbon.VisualStyle.Office2007Blue;
            this.Load += new System.EventHandler(this.BrironexC1Form_Load);
            this.Shown += new System.EventHandler(this.BrironexC1Form_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexC1Form_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.rbnBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected BrironexGroupBox gbBase;
        protected C1.Win.C1Ribbon.RibbonTab rtabHome;
        protected C1.Win.C1Ribbon.RibbonGroup rgbHome;
        private C1.Win.C1Ribbon.RibbonBottomToolBar ribbonBottomToolBar1;
        private C1.Win.C1Ribbon.RibbonTopToolBar ribbonTopToolBar1;
        protected C1.Win.C1Ribbon.RibbonConfigToolBar rbnConfigToolBar;
        protected BrironexRibbonButton rbtnInfo;
        protected BrironexRibbonButton rbtnRemarks;
        protected BrironexRibbonButton rbtnClose;
        protected C1.Win.C1Ribbon.RibbonApplicationMenu rbnApplicationMenu;
        protected C1.Win.C1Ribbon.RibbonQat rbnqatBase;
        protected BrironexRibbon rbnBase;
        private C1.Win.C1Ribbon.RibbonButton rbtnYouTube;
    }
}
