/*
 * Link label whose Text passes through General.GetLangCaptions on assignment and which shows a
 * wait cursor on its parent while its click handlers run. The container constructors register the
 * label with the container before setup, and the full constructor also applies a fixed link style.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SystemClass;

namespace ZenroLor
{
    public class BrironexLinkLabel : LinkLabel
    {
        #region Constructor
        private System.ComponentModel.IContainer components = null;
        public BrironexLinkLabel()
        {
            InitializeComponent();
        }
        public BrironexLinkLabel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Styled link: bold, italic, underlined font and the HotTrack link colour; Text is set
        /// last, after font and size.
        /// </summary>
        public BrironexLinkLabel(IContainer container, Int32 x, Int32 y, Int32 width, Int32 height, String Text, String Name, Int32 TabIndex, bool TabStop)
        {
            container.Add(this);
            InitializeComponent();
            this.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.Location = new System.Drawing.Point(x, y);
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.TabIndex = TabIndex;
            this.TabStop = TabStop;
            this.Text = Text;            
        }
        #endregion
        /// <summary>
        /// The parent shows a wait cursor while the click handlers run, and it is reset when
        /// base.OnClick ends, also when a handler throws.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // With no parent, the click is processed without any cursor change.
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
        /// The getter returns the already converted text, so assigning it back runs it through
        /// GetLangCaptions a second time.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = General.GetLangCaptions(value);
            }
        }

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
