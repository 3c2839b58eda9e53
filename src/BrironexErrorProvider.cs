/*
 * ErrorProvider subclass that only adds designer plumbing. InitializeComponent creates a Container
 * in components, which Dispose then disposes along with the base provider. The second constructor
 * also registers the provider with the given container, so disposing that container disposes it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenroLor
{
    public class BrironexErrorProvider : ErrorProvider
    {
        private System.ComponentModel.IContainer components = null;

        #region Contructors

        public BrironexErrorProvider()
        {
            InitializeComponent();
        }

        public BrironexErrorProvider(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
