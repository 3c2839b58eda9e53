/*
 * Ribbon tab whose caption passes through GetLangCaptions when it is set through a
 * BrironexRibbonTab reference. The parameterless constructor leaves the name and caption unset.
 */
using BrironexClasses;
using Tab = C1.Win.C1Ribbon.RibbonTab;

namespace ZenroLor
{
    public class BrironexRibbonTab : Tab
    {
        #region "Variables"

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonTab()
        {
            InitializeComponent();
        }

        public BrironexRibbonTab(string Name, string Text)
        {
            InitializeComponent();
            this.Name = Name;
            // Goes through the hiding Text property, so the tab shows the translated caption.
            this.Text = Text;
        }
        #endregion

        #region "Initialize Components"
        /// <summary>
        /// Declared with new, so setting Text through a RibbonTab-typed reference stores the
        /// untranslated value.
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
