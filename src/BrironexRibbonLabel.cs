/*
 * Ribbon label whose Text setter translates captions through GetLangCaptions. The constructors
 * differ in whether they call InitializeComponent and in whether the caption passes through that
 * translation.
 */
using BrironexClasses;

using Label = C1.Win.C1Ribbon.RibbonLabel;

namespace ZenroLor
{
    public class BrironexRibbonLabel : Label
    {
        #region "Variables"

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Hands Text straight to the base constructor, so this caption bypasses the translating
        /// Text property, and InitializeComponent is not called.
        /// </summary>
        public BrironexRibbonLabel(string Text)
            : base(Text)
        {
        }

        public BrironexRibbonLabel(System.ComponentModel.IContainer container)
        {
            // Adding to the container makes its disposal also dispose the label; a null container
            // throws.
            container.Add(this);
            InitializeComponent();
        }

        public BrironexRibbonLabel(string Name, string Text)
        {
            InitializeComponent();
            this.Name = Name;
            // This assignment goes through the hiding Text property, so the caption is translated.
            this.Text = Text;
        }
        #endregion

        #region "Initialize Components"
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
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
