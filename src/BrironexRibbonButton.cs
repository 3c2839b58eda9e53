/*
 * Ribbon button whose constructors all call InitializeComponent and then SetProperties for shared
 * defaults, and afterwards assign the name, caption, shortcut, tooltip, images and text-image
 * relation they receive. Because the defaults come first, any argument given to a constructor
 * overrides them. Captions pass through SystemClass.General.GetLangCaptions before they reach the
 * base button. A click shows a wait cursor on the owning control's parent while the base click
 * handling runs.
 */
using System;
using Button = C1.Win.C1Ribbon.RibbonButton;
using BrironexClasses;
using System.Windows.Forms;

namespace ZenroLor
{
    public class BrironexRibbonButton : Button
    {
        #region "Variables"

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonButton()
        {
            InitializeComponent();
            SetProperties();
        }

        /// <summary>
        /// this.Text resolves to the hiding Text property below, so the caption is looked up
        /// through GetLangCaptions before it is stored.
        /// </summary>
        public BrironexRibbonButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip)
        {
            InitializeComponent();
            SetProperties();
            this.Name = Name;
            this.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            this.Text = Text;
            this.ToolTip = ToolTip;
        }

        /// <summary>
        /// The shortcut here is a typed Keys and is always assigned, so Keys.None clears any
        /// shortcut.
        /// </summary>
        public BrironexRibbonButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, System.Windows.Forms.Keys ShortcutKeys)
        {
            InitializeComponent();
            SetProperties();
            this.Name = Name;
            this.ShortcutKeyDisplayString = ShortcutKeyDisplayString;

            this.ShortcutKeys = ShortcutKeys;

            this.Text = Text;
            this.ToolTip = ToolTip;
        }

        /// <summary>
        /// ShortcutKeys is an object that defaults to null; when it is given it must be a boxed
        /// Keys value, because any other type makes the cast throw InvalidCastException.
        /// </summary>
        public BrironexRibbonButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, C1.Win.C1Ribbon.TextImageRelation TextImageRelation, object ShortcutKeys = null)
        {
            InitializeComponent();
            SetProperties();
            this.Name = Name;
            this.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            if (ShortcutKeys != null)
                this.ShortcutKeys = (Keys)ShortcutKeys;
            this.Text = Text;
            this.ToolTip = ToolTip;
            // Assigned after SetProperties, so it replaces the ImageAboveText default.
            this.TextImageRelation = TextImageRelation;
        }

        /// <summary>
        /// No relation argument is taken here, so the layout stays ImageAboveText from
        /// SetProperties.
        /// </summary>
        public BrironexRibbonButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, System.Drawing.Image LargeImage, System.Drawing.Image SmallImage, object ShortcutKeys = null)
        {
            InitializeComponent();
            SetProperties();
            this.Name = Name;
            this.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            if (ShortcutKeys != null)
                this.ShortcutKeys = (Keys)ShortcutKeys;
            this.Text = Text;
            this.ToolTip = ToolTip;
            this.LargeImage = LargeImage;
            this.SmallImage = SmallImage;
        }

        public BrironexRibbonButton(string Name, string Text, string ShortcutKeyDisplayString, string ToolTip, C1.Win.C1Ribbon.TextImageRelation TextImageRelation, System.Drawing.Image LargeImage, System.Drawing.Image SmallImage, object ShortcutKeys = null)
        {
            InitializeComponent();
            SetProperties();
            this.Name = Name;
            this.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            if (ShortcutKeys != null)
                this.ShortcutKeys = (Keys)ShortcutKeys;
            this.Text = Text;
            this.ToolTip = ToolTip;
            this.TextImageRelation = TextImageRelation;
            this.LargeImage = LargeImage;
            this.SmallImage = SmallImage;
        }

        /// <summary>
        /// Holds the defaults that every constructor applies first and that later assignments may
        /// override.
        /// </summary>
        private void SetProperties()
        {
            this.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.FontPadding = C1.Win.C1Ribbon.FontPadding.Normal;
            this.AllowSelection = true;
            this.AllowImageScaling = false;
        }

        protected override void OnClick(System.EventArgs e)
        {
            // The wait cursor is set before base.OnClick so it is showing while the click handling
            // runs.
            if (this.OwnerControl.Parent != null)
                this.OwnerControl.Parent.Cursor = Cursors.WaitCursor;

            base.OnClick(e);

            // Sets Cursors.Default instead of restoring whatever cursor the parent had before the
            // click.
            if (this.OwnerControl.Parent != null)
                this.OwnerControl.Parent.Cursor = Cursors.Default;
        }
        #endregion

        #region "Initialize Components"
        /// <summary>
        /// Declared with new, not override, so only assignments through a
        /// BrironexRibbonButton-typed reference are translated; setting Text through a RibbonButton
        /// reference skips GetLangCaptions.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = SystemClass.General.GetLangCaptions(value); }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
