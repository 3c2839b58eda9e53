using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GeneralClass;

namespace ZenroLor
{
	/// <summary>
	/// Summary description for BrironexToolStripMenuItem.
	/// </summary>
	public class BrironexToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public BrironexToolStripMenuItem()
        {
            InitializeComponent();
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public BrironexToolStripMenuItem(string Name, string Text, int width, int height)
        {
            //Set Properties
            InitializeComponent();
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.Text = Text;
        }
        /// <summary>
        /// Shows a wait cursor on the owning strip while click handlers run. It is reset also when a
        /// handler throws.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Cursor = Cursors.WaitCursor;
            }
            try
            {
                base.OnClick(e);
            }
            finally
            {
                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Captions are translated on assignment, so reading Text returns the translated value.
        /// </summary>
        public override string Text
        {
            get => base.Text;
            set => base.Text = SystemClass.General.GetLangCaptions(value);
        }

        /// <summary>
        /// Clean up any resources being used.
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
			this.components = new System.ComponentModel.Container();
		}
    }
}
