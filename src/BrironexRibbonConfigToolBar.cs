/*
 * Subclasses the ribbon configuration toolbar through the ConfigToolBar alias, adding only a
 * component container whose disposal runs before the base toolbar's.
 */
using ConfigToolBar = C1.Win.C1Ribbon.RibbonConfigToolBar;

namespace ZenroLor
{
    public class BrironexRibbonconfigToolBar : ConfigToolBar
    {
        #region "Variables"
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonconfigToolBar()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// InitializeComponent is empty, so components remains null and only the base disposal
        /// runs.
        /// </summary>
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
