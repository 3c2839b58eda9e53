using System;

namespace C1.Win.C1FlexGrid
{
	/// <summary>
	/// The printable grid: previews, prints and exports its pages through PreviewWrapper.
	/// </summary>
	public class C1FlexGridPrintable : C1FlexGrid
	{
		private GridPrintInfo _printInfo = new GridPrintInfo();

		/// <summary>
		/// The print settings of the grid.
		/// </summary>
		public GridPrintInfo PrintInfo
		{
			get { return _printInfo; }
		}

		/// <summary>
		/// Shows the text as the grid's busy state while a document renders; "" clears it.
		/// </summary>
		public void SetProgressText(string text)
		{
			this.UseWaitCursor = text != "";
		}
	}

	/// <summary>
	/// The print settings of C1FlexGridPrintable.
	/// </summary>
	public class GridPrintInfo
	{
		/// <summary>
		/// Whether the pages keep the grid's colours.
		/// </summary>
		public bool UseGridColors { get; set; }
	}

	/// <summary>
	/// Gives the handler of BeforePrintPage and AfterPrintPage the page being printed.
	/// </summary>
	public class C1OwnerDrawPrint
	{
	}
}
