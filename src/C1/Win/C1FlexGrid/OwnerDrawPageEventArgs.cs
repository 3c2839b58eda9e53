using System;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	/// <summary>
	/// Event class for 'AfterPrintPage' and 'BeforePrintPage' events.
	/// </summary>
	public class OwnerDrawPageEventArgs : EventArgs
	{
		private C1OwnerDrawPrint _ownerDrawPrint;

		/// <summary>
		/// The constructor is internal, so only this assembly creates these; handlers only read
		/// OwnerDrawPrint.
		/// </summary>
		internal OwnerDrawPageEventArgs(C1OwnerDrawPrint odp)
		{
			_ownerDrawPrint = odp;
		}
	
		/// <summary>
		/// Gets the C1OwnerDraw object
		/// </summary>
		public C1OwnerDrawPrint OwnerDrawPrint
		{
			get { return _ownerDrawPrint; }
		}
	}

}
