/*
 * Subclasses the ribbon application menu, reached through the ApplicationMenu alias, adding only a
 * designer-style component container that is disposed before the base menu.
 */
using ApplicationMenu = C1.Win.C1Ribbon.RibbonApplicationMenu;

namespace ZenroLor
{
    public class BrironexRibbonApplicationMenu : ApplicationMenu
    {
        #region "Variables"
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonApplicationMenu()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// InitializeComponent is empty here, so components stays null and only the base disposal
        /// has any effect.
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
