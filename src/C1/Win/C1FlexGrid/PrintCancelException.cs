/*
 * Exception carrying a fixed "Cancelled by user" message.
 */
using System;

namespace C1.Win.C1FlexGrid
{
	public class PrintCancelException : Exception
	{
		public PrintCancelException()
			: base("Cancelled by user") { }
	}
}
