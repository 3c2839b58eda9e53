/*
 * Subclasses the ribbon quick-access toolbar through the Qat alias, with only a component
 * container that is disposed ahead of the base.
 */
using Qat = C1.Win.C1Ribbon.RibbonQat;

namespace ZenroLor
{
    public class BrironexRibbonQat : Qat
    {
        #region "Variables"
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonQat()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// components is never assigned because InitializeComponent is empty, so only base disposal
        /// has effect.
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
