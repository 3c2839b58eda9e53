// Stand-in for ComponentOne C1Preview (C1.C1Preview, C1.C1Preview.Export, C1.Win.C1Preview),
// which is not available here. It holds only the members this project calls: a document made of
// page images, a preview control that shows them, a print manager and image exporters.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.C1Preview
{
    /// <summary>A document whose pages are images; Generate lays them out one below another.</summary>
    public class C1PrintDocument
    {
        const int Gap = 10;
        readonly List<Image> generated = new List<Image>();
        readonly List<Rectangle> layout = new List<Rectangle>();

        /// <summary>The page images, in order, as the document's maker added them.</summary>
        public List<Image> Pages { get; } = new List<Image>();

        /// <summary>Places every page in pixels, stacked with a gap around each.</summary>
        public void Generate()
        {
            generated.Clear();
            generated.AddRange(Pages);
            layout.Clear();
            int y = Gap;
            foreach (Image page in generated)
            {
                layout.Add(new Rectangle(Gap, y, page.Width, page.Height));
                y += page.Height + Gap;
            }
        }

        /// <summary>The pages as the last Generate found them.</summary>
        internal IList<Image> Generated
        {
            get { return generated; }
        }

        /// <summary>The size of all laid-out pages with their gaps.</summary>
        internal Size Extent
        {
            get
            {
                int w = 0, h = 0;
                foreach (Rectangle r in layout)
                {
                    w = Math.Max(w, r.Right + Gap);
                    h = r.Bottom + Gap;
                }
                return new Size(w, h);
            }
        }

        /// <summary>Draws each laid-out page on white paper at its place.</summary>
        internal void DrawPages(Graphics g)
        {
            for (int i = 0; i < layout.Count; i++)
            {
                g.FillRectangle(Brushes.White, layout[i]);
                g.DrawImage(generated[i], layout[i]);
                g.DrawRectangle(Pens.Black, layout[i]);
            }
        }
    }

    /// <summary>Prints a document's laid-out pages, one a sheet, through System.Drawing.Printing.</summary>
    public class C1PrintManager
    {
        public C1PrintDocument Document { get; set; }

        /// <summary>Prints on the given printer, or on the default one when settings is null.</summary>
        public void Print(PrinterSettings settings)
        {
            int count = Document.Generated.Count;
            if (count == 0)
            {
                return;
            }
            int page = 0;
            using (PrintDocument pd = new PrintDocument())
            {
                if (settings != null)
                {
                    pd.PrinterSettings = settings;
                }
                pd.PrintPage += (s, e) =>
                {
                    Image img = Document.Generated[page];
                    Rectangle m = e.MarginBounds;
                    float scale = Math.Min(1f, Math.Min((float)m.Width / img.Width, (float)m.Height / img.Height));
                    e.Graphics.DrawImage(img, m.X, m.Y, img.Width * scale, img.Height * scale);
                    page++;
                    e.HasMorePages = page < count;
                };
                pd.Print();
            }
        }
    }
}

namespace C1.C1Preview.Export
{
    /// <summary>Writes a document's laid-out pages into one image file of its format.</summary>
    public class Exporter
    {
        readonly ImageFormat format;

        internal Exporter(ImageFormat format)
        {
            this.format = format;
        }

        public C1.C1Preview.C1PrintDocument Document { get; set; }

        public bool ShowOptions { get; set; }

        public void Export(string fileName)
        {
            Size size = Document.Extent;
            if (size.IsEmpty)
            {
                throw new InvalidOperationException("The document has no generated pages.");
            }
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Gray);
                    Document.DrawPages(g);
                }
                bmp.Save(fileName, format);
            }
        }
    }

    /// <summary>One export format the stand-in can write.</summary>
    public class ExportProvider
    {
        readonly ImageFormat format;

        internal ExportProvider(string formatName, string defaultExtension, ImageFormat format, int ordinal)
        {
            FormatName = formatName;
            DefaultExtension = defaultExtension;
            PreferredOrdinal = ordinal;
            this.format = format;
        }

        public string FormatName { get; }

        public string DefaultExtension { get; }

        public int PreferredOrdinal { get; }

        public Exporter NewExporter()
        {
            return new Exporter(format);
        }
    }

    /// <summary>The formats written through System.Drawing.</summary>
    public class ExportProviders : ReadOnlyCollection<ExportProvider>
    {
        ExportProviders(IList<ExportProvider> list)
            : base(list)
        {
        }

        public static ExportProviders RegisteredProviders { get; } = new ExportProviders(new[]
        {
            new ExportProvider("PNG Image", "png", ImageFormat.Png, 0),
            new ExportProvider("JPEG Image", "jpg", ImageFormat.Jpeg, 1),
            new ExportProvider("BMP Image", "bmp", ImageFormat.Bmp, 2)
        });
    }
}

namespace C1.Win.C1Preview
{
    /// <summary>Shows a document's laid-out pages at full size, scrolling when they do not fit.</summary>
    public class C1PrintPreviewControl : Panel
    {
        C1.C1Preview.C1PrintDocument document;

        public C1PrintPreviewControl()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
            DoubleBuffered = true;
        }

        public C1.C1Preview.C1PrintDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                AutoScrollMinSize = value == null ? Size.Empty : value.Extent;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document != null)
            {
                e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
                document.DrawPages(e.Graphics);
            }
        }
    }
}
