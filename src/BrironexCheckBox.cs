/*
 * A check box whose caption is passed through SystemClass.General.GetLangCaptions whenever it is
 * set, and whose key handlers close the owning form on Escape and move focus onward on Return. The
 * constructors differ only in whether they add the control to a container and whether they set Tag
 * and Enabled; those that take a position all place it through SetProperties.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace ZenroLor
{
	public class BrironexCheckBox : System.Windows.Forms.CheckBox
	{

		private System.ComponentModel.IContainer components = null;


		#region Component Designer generated code

		public BrironexCheckBox()
		{

			// Required for Windows.Forms Class Composition Designer support

			InitializeComponent();

		}

		/// <summary>
		/// Builds a check box with no container, so whoever creates it must add it to a parent's
		/// Controls and handle its disposal.
		/// </summary>
		public BrironexCheckBox(int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop)
		{
			InitializeComponent();
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop);
		}

		public BrironexCheckBox(int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop, object Tag)
		{
			InitializeComponent();
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop);
			this.Tag = Tag;
		}

		/// <summary>
		/// In this overload Enabled comes before TabStop, while the container overload at the end
		/// takes TabStop first, so two bool arguments passed in the wrong order swap silently.
		/// </summary>
		public BrironexCheckBox(int x, int y, int width, int height, string Name, string Text, int TabIndex, bool Enabled, bool TabStop, object Tag)
		{
			InitializeComponent();
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop);
			this.Tag = Tag;
			this.Enabled = Enabled;
		}
		public BrironexCheckBox(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}
		public BrironexCheckBox(IContainer container, int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop)
				;
		}
		public BrironexCheckBox(IContainer container, int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop, object Tag)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			this.Tag = Tag;
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop);
		}
		public BrironexCheckBox(IContainer container, int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop, bool Enabled, object Tag)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
			SetProperties(x, y, width, height, Name, Text, TabIndex, TabStop);
			this.Tag = Tag;
			this.Enabled = Enabled;
		}

		/// <summary>
		/// AutoSize is set after Size, so the width and height given here may be replaced by the
		/// size the check box computes for its text.
		/// </summary>
		private void SetProperties(int x, int y, int width, int height, string Name, string Text, int TabIndex, bool TabStop)
		{
			this.Location = new Point(x, y);
			this.Name = Name;
			this.Size = new Size(width, height)
				;
			this.TabIndex = TabIndex;
			this.Text = Text;
			this.TabStop = TabStop;
            this.AutoSize = true;
        }

        /// <summary>
        /// Escape is acted on at KeyDown, and FindForm returns null while the box is not yet on a
        /// form, in which case the key is ignored.
        /// </summary>
        private void BrironexCheckBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Form _form = this.FindForm();
				if (_form != null)
					_form.Close();
			}
		}

		/// <summary>
		/// Return is acted on at KeyUp, and SelectNextControl is called with forward,
		/// tab-stop-only, nested and wrap all true, so focus moves to the next tab stop and wraps
		/// to the first after the last.
		/// </summary>
		private void BrironexCheckBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				Form _form = this.FindForm();
				if (_form != null)
					_form.SelectNextControl(this, true, true, true, true);
			}
		}

		/// <summary>
		/// The getter returns the caption as stored by the setter, that is, after GetLangCaptions
		/// has been applied.
		/// </summary>
		public override string Text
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
		/// <summary>

		/// Required method for Designer support - do not modify

		/// the contents of this method with the code editor.

		/// </summary>

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// BrironexCheckBox

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BrironexCheckBox_KeyDown);

			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexCheckBox_KeyUp);

			this.ResumeLayout(false);

		}


		#endregion
	}
}
