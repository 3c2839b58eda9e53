using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using C1.C1Preview;
using C1.C1Preview.Export;

namespace C1.Win.C1FlexGrid
{
	/// <summary>
	/// The printable grid: previews, prints and exports its pages through PreviewWrapper.
	/// </summary>
	public class C1FlexGridPrintable : C1FlexGrid
	{
		/// <summary>
		/// The printable area of a page: Letter with one-inch margins, in hundredths of an inch
		/// (about one screen pixel each).
		/// </summary>
		private static readonly Size PageBody = new Size(650, 900);

		private GridPrintInfo _printInfo = new GridPrintInfo();

		/// <summary>
		/// Raised for each page before the grid is drawn on it.
		/// </summary>
		public event EventHandler<OwnerDrawPageEventArgs> BeforePrintPage;

		/// <summary>
		/// Raised for each page after the grid is drawn on it.
		/// </summary>
		public event EventHandler<OwnerDrawPageEventArgs> AfterPrintPage;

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

		/// <summary>
		/// Shows the grid's pages in a preview dialog.
		/// </summary>
		public void PrintPreview()
		{
			C1PrintDocument doc = CreateDocument();
			if (doc != null) new PreviewWrapper(this).Preview(doc);
		}

		/// <summary>
		/// Prints the grid's pages on the default printer.
		/// </summary>
		public void Print()
		{
			C1PrintDocument doc = CreateDocument();
			if (doc != null) new PreviewWrapper(this).Print(doc);
		}

		/// <summary>
		/// Writes the grid's pages to the file, in the format its extension names.
		/// </summary>
		public void Export(string fileName)
		{
			string ext = Path.GetExtension(fileName).TrimStart('.');
			ExportProvider[] providers = PreviewWrapper.GetExportProviders(ext);
			if (providers.Length == 0)
				throw new ArgumentException("No exporter writes ." + ext + " files.", "fileName");
			C1PrintDocument doc = CreateDocument();
			if (doc != null) new PreviewWrapper(this).Export(doc, providers[0].NewExporter(), fileName);
		}

		/// <summary>
		/// Cuts the scrollable columns and rows into pages, the fixed rows on top of each, shrunk
		/// to the page width when wider. Returns null when a page handler throws
		/// PrintCancelException.
		/// </summary>
		private C1PrintDocument CreateDocument()
		{
			C1PrintDocument doc = new C1PrintDocument();
			List<CellStyle> styles = new List<CellStyle>();
			List<Color> colors = new List<Color>();
			if (!PrintInfo.UseGridColors)
			{
				styles.Add(Styles.Normal);
				foreach (CellStyleEnum e in Enum.GetValues(typeof(CellStyleEnum))) styles.Add(Styles[e]);
				foreach (CellStyle s in styles)
				{
					colors.Add(s.BackColor);
					colors.Add(s.ForeColor);
					s.BackColor = s.ForeColor = Color.Empty;
				}
			}
			try
			{
				int col1 = Cols.Fixed, col2 = Cols.Count - 1, header;
				float zoom;
				using (Image img = CreateImage(Rows.Fixed, col1, Rows.Fixed - 1, col2))
				{
					header = img.Height;
					zoom = Math.Min(1f, (float)PageBody.Width / img.Width);
				}
				int row = Rows.Fixed;
				do
				{
					int last = row, height = header + RowPrintHeight(row, col1, col2, header);
					while (last + 1 < Rows.Count && height + RowPrintHeight(last + 1, col1, col2, header) <= PageBody.Height / zoom)
						height += RowPrintHeight(++last, col1, col2, header);
					using (Image img = CreateImage(row, col1, Math.Min(last, Rows.Count - 1), col2))
						AddPage(doc, img, zoom);
					row = last + 1;
				}
				while (row < Rows.Count);
				return doc;
			}
			catch (PrintCancelException)
			{
				return null;
			}
			finally
			{
				for (int i = 0; i < styles.Count; i++)
				{
					styles[i].BackColor = colors[2 * i];
					styles[i].ForeColor = colors[2 * i + 1];
				}
			}
		}

		/// <summary>
		/// The height the row adds below the fixed rows; 0 for rows hidden in a collapsed node and
		/// past the last row.
		/// </summary>
		private int RowPrintHeight(int row, int col1, int col2, int header)
		{
			if (row >= Rows.Count) return 0;
			using (Image img = CreateImage(row, col1, row, col2))
				return img.Height - header;
		}

		private void AddPage(C1PrintDocument doc, Image img, float zoom)
		{
			Bitmap page = new Bitmap(PageBody.Width, PageBody.Height);
			using (Graphics g = Graphics.FromImage(page)) g.Clear(Color.White);
			OwnerDrawPageEventArgs e = new OwnerDrawPageEventArgs(new C1OwnerDrawPrint(page, doc.Pages.Count + 1));
			if (BeforePrintPage != null) BeforePrintPage(this, e);
			using (Graphics g = Graphics.FromImage(page)) g.DrawImage(img, 0, 0, img.Width * zoom, img.Height * zoom);
			if (AfterPrintPage != null) AfterPrintPage(this, e);
			doc.Pages.Add(page);
		}
	}

	/// <summary>
	/// The print settings of C1FlexGridPrintable.
	/// </summary>
	public class GridPrintInfo
	{
		/// <summary>
		/// Whether the pages keep the grid's colours; otherwise they print black on white.
		/// </summary>
		public bool UseGridColors { get; set; }
	}

	/// <summary>
	/// Gives the handler of BeforePrintPage and AfterPrintPage the page being printed.
	/// </summary>
	public class C1OwnerDrawPrint
	{
		internal C1OwnerDrawPrint(Image page, int pageNumber)
		{
			Page = page;
			PageNumber = pageNumber;
		}

		/// <summary>
		/// The page's image, to draw on.
		/// </summary>
		public Image Page { get; private set; }

		/// <summary>
		/// The page's number, from 1.
		/// </summary>
		public int PageNumber { get; private set; }
	}
}
