using System.Windows.Forms;
using System.ComponentModel;


namespace ZenroLor
{
	public class BrironexCheckedListBox : System.Windows.Forms.CheckedListBox
	{

		private System.ComponentModel.IContainer components = null;


		#region Component Designer generated code

		public BrironexCheckedListBox()
		{

			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
		}
		public BrironexCheckedListBox(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}
		/// <summary>
		/// Unlike the button and checkbox, this Text is stored as given, with no caption
		/// translation.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		/// <summary>

		/// Required method for Designer support - do not modify

		/// the contents of this method with the code editor.

		/// </summary>

		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// BrironexCheckedListBox

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);

		}


		#endregion
	}
}
