using System.ComponentModel;
using System.Windows.Forms;


namespace ZenroLor
{
	public class BrironexBindingSource : BindingSource
	{
		#region Component Designer generated code
		
		private System.ComponentModel.IContainer components = null;

		public BrironexBindingSource()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

		}

		/// <summary>
		/// Adding to the container lets the form dispose this component together with its other
		/// components.
		/// </summary>
		public BrironexBindingSource(System.ComponentModel.IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}
		#region Component Designer generated code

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		#endregion
	}
}
