/*
 * Checks how FlexPrintDocument splits grids into pages, scales them and exports them, all without
 * a printer. PagePrinter does the job of a PrintController: it calls OnBeginPrint and then
 * OnPrintPage into fresh white bitmaps until a page reports no more pages or cancels. DrawnSizes
 * turns each bitmap into the extent of its non-white pixels. A "*" in a column's or row's UserData
 * marks where the pages are cut.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class PrintingTests
    {
        /// <summary>
        /// Runs the page loop a PrintController runs; none works here, as there is no printer.
        /// </summary>
        class PagePrinter : FlexPrintDocument
        {
            public PagePrinter(BrironexFlexGrid grid) : base(grid) { }
            public PagePrinter(ICollection grids) : base("grids", grids) { }

            public List<Bitmap> PrintPages(Rectangle margins)
            {
                List<Bitmap> pages = new List<Bitmap>();
                OnBeginPrint(new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    // The bitmap is 10 pixels larger than the margin rectangle on each axis and is
                    // cleared to white, so DrawnSizes counts only what the page drew.
                    Bitmap page = new Bitmap(margins.Right + 10, margins.Bottom + 10);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, margins, new Rectangle(Point.Empty, page.Size), new PageSettings());
                        OnPrintPage(e);
                    }
                    // A cancelled page is dropped, so a grid that cancels its first page yields no
                    // pages at all.
                    if (!e.Cancel) pages.Add(page);
                }
                while (e.HasMorePages && !e.Cancel);
                return pages;
            }
        }

        static BrironexFlexGrid ReportGrid(Form form, int rows)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("Items");
            dt.Columns.Add("Product", typeof(string));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Columns.Add("Amount", typeof(decimal));
            // Row i holds "Item i", quantity i and amount 10 × i.
            for (int i = 0; i < rows; i++) dt.Rows.Add("Item " + i, i, i * 10m);
            BrironexFlexGrid grid = new BrironexFlexGrid(0, 0, 400, 300, "grdReport", 0);
            form.Controls.Add(grid);
            // The form is shown before the data is bound.
            form.Show();
            grid.BindData(ds, "Items");
            return grid;
        }

        /// <summary>A grid of solid cells, columns 50 wide (or as given) and rows 20 high.</summary>
        static BrironexFlexGrid SolidGrid(int rows, params int[] widths)
        {
            BrironexFlexGrid grid = new BrironexFlexGrid();
            // The back and fore colours are the same, so every cell paints as a solid block
            // whatever its text.
            grid.Styles.Normal.BackColor = grid.Styles.Normal.ForeColor = Color.Navy;
            grid.Rows.DefaultSize = 20;
            // One extra row and one extra column account for row 0 and column 0.
            grid.Rows.Count = rows + 1;
            grid.Cols.Count = widths.Length + 1;
            for (int c = 0; c < widths.Length; c++) grid.Cols[c + 1].WidthDisplay = widths[c];
            return grid;
        }

        /// <summary>The size of the area drawn on each page, e.g. "50x80 150x40".</summary>
        static string DrawnSizes(List<Bitmap> pages)
        {
            return string.Join(" ", pages.Select(p =>
            {
                int w = 0, h = 0;
                for (int x = 0; x < p.Width; x++)
                    for (int y = 0; y < p.Height; y++)
                        if (p.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) { w = Math.Max(w, x + 1); h = Math.Max(h, y + 1); }
                return w + "x" + h;
            }));
        }

        [Fact]
        public void GridPrintsOnePageForEachBlockCutAtAMarkedColumn()
        {
            using (Form form = new Form())
            {
                BrironexFlexGrid grid = ReportGrid(form, 3);
                grid.Cols["Qty"].UserData = "*";
                // Starring Qty splits the three columns into two blocks, and each block prints on
                // its own page.
                Assert.Equal(2, new PagePrinter(grid).PrintPages(new Rectangle(0, 0, 650, 900)).Count);
            }
        }

        [Theory]
        [InlineData(4, 0, 0, "200x100")]
        [InlineData(4, 1, 3, "50x80 50x40 150x80 150x40")]
        [InlineData(0, 0, 0, "")]
        public void PagesAreCutAfterTheStarredColumnsAndRows(int rows, int markedCol, int markedRow, string expected)
        {
            BrironexFlexGrid grid = SolidGrid(rows, 50, 50, 50, 50);
            if (markedCol > 0) grid.Cols[markedCol].UserData = "*";
            if (markedRow > 0) grid.Rows[markedRow].UserData = "*";
            // Unmarked, the grid fits one 300x200 page as 200x100, four 50-wide columns by five
            // 20-high rows. With column 1 and row 3 starred, both row blocks of the 50-wide column
            // block come before those of the 150-wide block. With no rows the first page cancels,
            // so no page is returned.
            Assert.Equal(expected, DrawnSizes(new PagePrinter(new[] { grid }).PrintPages(new Rectangle(0, 0, 300, 200))));
        }

        [Fact]
        public void EveryPageShrinksByTheZoomThatFitsTheLargestBlock()
        {
            BrironexFlexGrid grid = SolidGrid(4, 300, 100);
            grid.Cols[1].UserData = "*";
            // The blocks are 300 and 100 wide, and fitting 300 into 150 gives a zoom of 0.5 that
            // every page uses. The first block prints as 150x50 and the second as 50x50, with the
            // 100 pixels of rows halved to 50.
            Assert.Equal("150x50 50x50", DrawnSizes(new PagePrinter(grid).PrintPages(new Rectangle(0, 0, 150, 400))));
        }

        [Fact]
        public void ExportWritesTheGridsPagesAsAnImage()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            try
            {
                using (Form form = new Form())
                {
                    ReportGrid(form, 3).Export(file);
                }
                using (Bitmap image = new Bitmap(file))
                {
                    // The pixel at (12, 12) must be the system control colour, and the image must
                    // be taller than it is wide.
                    Assert.Equal(SystemColors.Control.ToArgb(), image.GetPixel(12, 12).ToArgb());
                    Assert.True(image.Height > image.Width);
                }
            }
            finally
            {
                // File.Delete does not throw when the file is absent.
                File.Delete(file);
            }
        }

        [Fact]
        public void APageHandlerThrowingPrintCancelStopsTheExportQuietly()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            List<int> drawn = new List<int>();
            using (Form form = new Form())
            {
                // Sixty rows give more than one page, so the handler receives a page 2 to cancel
                // on.
                BrironexFlexGrid grid = ReportGrid(form, 60);
                grid.BeforePrintPage += (s, e) => { if (e.OwnerDrawPrint.PageNumber == 2) throw new PrintCancelException(); };
                grid.AfterPrintPage += (s, e) => drawn.Add(e.OwnerDrawPrint.PageNumber);
                grid.Export(file);
            }
            Assert.Equal(new[] { 1 }, drawn);
            // Cancelling also leaves no export file behind.
            Assert.False(File.Exists(file));
        }
    }
}
