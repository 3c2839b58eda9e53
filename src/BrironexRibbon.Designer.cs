using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Ribbon;

namespace ZenroLor
{
    public class BrironexRibbon : C1.Win.C1Ribbon.C1Ribbon
    {
        private System.ComponentModel.IContainer components = null;

        public BrironexRibbon()
        {
            InitializeComponent();
            this.ToolTipSettings.Active = false;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
