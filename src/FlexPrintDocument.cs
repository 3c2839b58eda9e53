/*
 * Prints C1FlexGrid grids by cutting each into blocks and printing one block image per page. The
 * constructors render every block with CreateImage up front and keep the images in _images.
 * OnBeginPrint resets the page counter, OnPrintPage draws the next image at the top left of the
 * margins, scaled by one zoom worked out on the first page, and Dispose releases the images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using C1.Win.C1FlexGrid;
using System.Collections;
using System.Windows.Forms;

namespace ZenroLor
{
    public class FlexPrintDocument: PrintDocument
    {
        /// <summary>
        /// Page images in print order: for each grid, each column block in turn, and within it each
        /// row band from top to bottom.
        /// </summary>
        ArrayList _images;
        int _currentPage;
        float _zoom;
        public FlexPrintDocument(String documentName, ICollection flexCollection)
            : base()
        {
            this._zoom = 1;
            this._images = new System.Collections.ArrayList();
            DocumentName = documentName;

            foreach (C1.Win.C1FlexGrid.C1FlexGrid flex in flexCollection)
            {
                // ci1 and ci2 mark the first column and row of the block being built. A block ends
                // at a column or row whose UserData is "*", or at the last one. With Cols.Fixed 1,
                // Cols.Count 6, column 3 marked and four rows with Rows.Fixed 1 and none marked,
                // the images are rows 1 to 3 by columns 1 to 3, then rows 1 to 3 by columns 4 to
                // 5.
                int ci1 = flex.Cols.Fixed;
                int ld1 = ci1;

                for (int i1 = flex.Cols.Fixed; i1 < flex.Cols.Count; i1++)
                {
                    if (i1 == flex.Cols.Count - 1 || (flex.Cols[i1].UserData != null && flex.Cols[i1].UserData.ToString() == "*"))
                    {
                        ld1 = i1;
                        int ci2 = flex.Rows.Fixed;
                        int ld2 = ci2;

                        for (int i2 = flex.Rows.Fixed; i2 < flex.Rows.Count; i2++)
                        {
                            if (i2 == flex.Rows.Count - 1 || (flex.Rows[i2].UserData != null && flex.Rows[i2].UserData.ToString() == "*"))
                            {
                                ld2 = i2;
                                // The arguments are the row range ci2 to ld2 and the column range
                                // ci1 to ld1 of the block.
                                this._images.Add(flex.CreateImage(ci2, ci1, ld2, ld1));
                                ci2 = i2 + 1;
                            }
                        }

                        ci1 = i1 + 1;
                    }
                }
            }
        }
        public FlexPrintDocument(C1.Win.C1FlexGrid.C1FlexGrid flex)
            : this(flex.Name, new C1.Win.C1FlexGrid.C1FlexGrid[] { flex })
        { }

        /// <summary>
        /// Applies the same block splitting to a single BrironexFlexGrid.
        /// </summary>
        public FlexPrintDocument(String documentName, BrironexFlexGrid flex)
            : base()
        {
            this._zoom = 1;
            this._images = new System.Collections.ArrayList();
            DocumentName = documentName;

            {
                int ci1 = flex.Cols.Fixed;
                int ld1 = ci1;

                for (int i1 = flex.Cols.Fixed; i1 < flex.Cols.Count; i1++)
                {
                    if (i1 == flex.Cols.Count - 1 || (flex.Cols[i1].UserData != null && flex.Cols[i1].UserData.ToString() == "*"))
                    {
                        ld1 = i1;
                        int ci2 = flex.Rows.Fixed;
                        int ld2 = ci2;

                        for (int i2 = flex.Rows.Fixed; i2 < flex.Rows.Count; i2++)
                        {
                            if (i2 == flex.Rows.Count - 1 || (flex.Rows[i2].UserData != null && flex.Rows[i2].UserData.ToString() == "*"))
                            {
                                ld2 = i2;
                                this._images.Add(flex.CreateImage(ci2, ci1, ld2, ld1));
                                ci2 = i2 + 1;
                            }
                        }

                        ci1 = i1 + 1;
                    }
                }
            }
        }
        public FlexPrintDocument(BrironexFlexGrid flex)
            : this(flex.Name, flex)
        { }
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Starting at zero each time lets the same document be printed again with the images
            // kept from construction.
            this._currentPage = 0;
            base.OnBeginPrint(e);
        }
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Reached when there are no images at all, and the print job is then cancelled.
            if (this._currentPage >= this._images.Count)
            {
                e.HasMorePages = false;
                e.Cancel = true;
                return;
            }

            // The zoom comes from the largest width and largest height across all images, so every
            // page uses the same scale.
            if (this._currentPage == 0)
            {
                SizeF maxSize = Size.Empty;
                foreach (Image img in this._images)
                {
                    maxSize.Height = Math.Max(maxSize.Height, img.Height);
                    maxSize.Width = Math.Max(maxSize.Width, img.Width);
                }
                SizeF docSize = e.MarginBounds.Size;
                _zoom = 1;

                // For example, margins of 650x900 and a largest image of 1300x600 give zoomW 0.5
                // and zoomH 1.5, so _zoom is 0.5. Images are only ever shrunk, never enlarged.
                float zoomW = docSize.Width / maxSize.Width;
                float zoomH = docSize.Height / maxSize.Height;
                if (zoomW < 1 || zoomH < 1)
                    _zoom = Math.Min(zoomW, zoomH);
            }

            Graphics g = e.Graphics;
            Rectangle rc = e.MarginBounds;
            Image img2 = this._images[this._currentPage] as Image;
            // The rectangle keeps the top left corner of the margins and takes the image's size
            // times the zoom.
            rc.Width = (int)(img2.Width * this._zoom);
            rc.Height = (int)(img2.Height * this._zoom);
            g.DrawImage(img2, rc);
            this._currentPage++;
            // Asks for another page while images remain.
            e.HasMorePages = this._currentPage < this._images.Count;

            base.OnPrintPage(e);
        }

        /// <summary>
        /// The page images are kept for printing again and released with the document.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The images are released only when disposing is true.
            if (disposing)
            {
                foreach (Image img in this._images)
                    img.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
