using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SystemClass;

namespace ZenroLor
{
	public class BrironexButton : System.Windows.Forms.Button
	{
		#region Component Designer generated code
		private IContainer components = null;
		public object ButtonFormID = null;
		public string SeqVal = "";
		public string ControlType = "";
		private bool varRoundBorder = false;

		public BrironexButton()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

		}
		public BrironexButton(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}
		/// <summary>
		/// Unlike the plain IContainer constructor, SetButtonProperty adds the button to the
		/// container after InitializeComponent.
		/// </summary>
		public BrironexButton(IContainer container, int x, int y, int width, int height, int TabIndex, bool TabStop, string Text, string Name)
		{
			/// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
            SetButtonProperty(container, x, y, width, height, TabIndex, TabStop, Text, Name);

        }
		public BrironexButton(IContainer container, int x, int y, int width, int height, int TabIndex, bool TabStop, string Text, string Name, object Tag)
		{
			/// Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            SetButtonProperty(container, x, y, width, height, TabIndex, TabStop, Text, Name);
            // Tag is assigned after the shared setup, so nothing in SetButtonProperty can
            // overwrite it.
            this.Tag = Tag;

        }

        public void SetButtonProperty(IContainer container, int x, int y, int width, int height, int TabIndex, bool TabStop, string Text, string Name)
        {
            container.Add(this);
            this.Location = new Point(x, y);
            this.Size = new Size(width, height);
            this.Name = Name;
            this.Text = Text;
            this.TabIndex = TabIndex;
            this.TabStop = TabStop;
        }
		/// <summary>
		/// Click handlers run inside base.OnClick, so the parent shows a wait cursor for as long as
		/// they run. It is reset also when a handler throws.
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

		public override string Text
		{
			set
			{
				// The stored caption is whatever GetLangCaptions returns, not the value assigned.
				base.Text = SystemClass.General.GetLangCaptions(value);
            }
            get
            {
                return base.Text;
            }
		}
		/// <summary>
		/// Only the next paint reads this. Setting it to false leaves any region already applied.
		/// </summary>
		public bool RoundBorder
		{
			set
			{
				varRoundBorder = value;
			}
			get
			{
				return varRoundBorder;
			}
		}
		private void BrironexButton_Paint(object sender, PaintEventArgs e)
		{
			if (varRoundBorder)
			{
				// Reapplied on every paint, so the 5x5 rounded corners follow the current size.
				// Built from a path, as Gdi32's CreateRoundRectRgn is missing under Mono.
				using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
				{
					path.AddArc(0, 0, 5, 5, 180, 90);
					path.AddArc(this.Width - 5, 0, 5, 5, 270, 90);
					path.AddArc(this.Width - 5, this.Height - 5, 5, 5, 0, 90);
					path.AddArc(0, this.Height - 5, 5, 5, 90, 90);
					this.Region = new Region(path);
				}
			}

		}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		protected override void Dispose(bool disposing)
		{
			// Any exception while disposing is swallowed, so it never propagates out of Dispose.
			try
			{
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
			catch{}
		}

		// BrironexButton
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BrironexButton_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
