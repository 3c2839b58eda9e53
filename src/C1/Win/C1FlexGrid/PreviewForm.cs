/*
 * Hosts a grid print preview in a dialog window. The constructor stores the passed object, applies
 * fixed designer settings, then sizes the window and centers it on the current screen's working
 * area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.Win.C1FlexGrid;
using C1.C1Preview;

namespace C1.Win.C1FlexGrid
{	
	public class PreviewForm : Form
	{
		private object _grid;

		public PreviewForm(object grid)
		{
			_grid = grid;
			InitializeComponent();
			Init();
		}

		protected virtual void Init()
		{
			Rectangle rc = Screen.GetWorkingArea(this);
			// Both sides are 75% of the working-area height, so a 1000-pixel-high area gives a
			// 750x750 window.
			this.Size = new System.Drawing.Size((int)Math.Round(rc.Height * .75, 0), (int)Math.Round(rc.Height * .75, 0));
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(rc.X + (rc.Width - this.Width) / 2, rc.Y + (rc.Height - this.Height) / 2);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

	#region Component Designer generated code
		internal C1FlexGrid Grid
		{
            get { return (C1FlexGrid)_grid; }
            set { _grid = value; }
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            ClientSize = new System.Drawing.Size(292, 266);
            Name = "PreviewForm";
            Text = "C1FlexGrid preview";
			this.ResumeLayout(false);
        }
		#endregion
	}
}
