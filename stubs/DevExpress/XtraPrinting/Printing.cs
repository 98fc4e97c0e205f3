// Stand-in for the DevExpress library (DevExpress.XtraPrinting, DevExpress.XtraPrintingLinks): a printing
// system with page settings, and a link that prints a control with a page header and footer through
// System.Drawing.Printing (preview dialog or printer). Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { None, Near, Center, Far }
    public enum TextExportMode { Value, Text }

    public interface IPrintingSystem
    {
        XtraPageSettings PageSettings { get; }
    }

    public interface IPrintable
    {
    }

    public class XtraPageSettings
    {
        public bool Landscape { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
        public Margins Margins { get; set; } = new Margins(50, 50, 50, 50);
        public string PrinterName { get; set; }
    }

    /// <summary>The print engine: page settings shared by the links that print through it.</summary>
    public class PrintingSystemBase : Component, IPrintingSystem
    {
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();

        public bool ShowMarginsWarning { get; set; } = true;

        public bool ShowPrintStatusDialog { get; set; } = true;

        public string DocumentName { get; set; }
    }

    public class PrintingSystem : PrintingSystemBase
    {
        public PrintingSystem() { }

        public PrintingSystem(IContainer container) { container?.Add(this); }

        public List<DevExpress.XtraPrintingLinks.LinkBase> Links { get; } = new List<DevExpress.XtraPrintingLinks.LinkBase>();
    }

    /// <summary>Three text slots (left, centre, right) of a page header or footer and their vertical alignment.</summary>
    public class PageArea
    {
        public List<string> Content { get; } = new List<string>();

        public BrickAlignment LineAlignment { get; set; }

        public Font Font { get; set; }
    }

    public class PageHeaderArea : PageArea { }

    public class PageFooterArea : PageArea { }

    public class PageHeaderFooter
    {
        public PageHeaderFooter() { }

        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer)
        {
            Header = header ?? new PageHeaderArea();
            Footer = footer ?? new PageFooterArea();
        }

        public PageHeaderArea Header { get; } = new PageHeaderArea();

        public PageFooterArea Footer { get; } = new PageFooterArea();

        public bool IncreaseMarginsByContent { get; set; }
    }

    public class ExportOptionsBase
    {
    }

    /// <summary>Options for writing a view to comma separated values.</summary>
    public class CsvExportOptions : ExportOptionsBase
    {
        public CsvExportOptions() { }

        public CsvExportOptions(string separator, System.Text.Encoding encoding) { Separator = separator; Encoding = encoding; }

        public string Separator { get; set; } = ",";

        public System.Text.Encoding Encoding { get; set; } = System.Text.Encoding.UTF8;

        public TextExportMode TextExportMode { get; set; }

        public bool QuoteStringsWithSeparators { get; set; } = true;
    }

    public class CsvExportOptionsEx : CsvExportOptions
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    /// <summary>Something to print through a printing system.</summary>
    public abstract class LinkBase : Component
    {
        protected LinkBase() { }

        protected LinkBase(PrintingSystemBase printingSystem) { PrintingSystem = printingSystem; }

        public PrintingSystemBase PrintingSystem { get; set; }

        public object PageHeaderFooter { get; set; } = new PageHeaderFooter();

        public bool Landscape { get; set; }

        public PaperKind PaperKind { get; set; } = PaperKind.Letter;

        public Margins Margins { get; set; } = new Margins(50, 50, 50, 50);

        /// <summary>
        /// Empty body in this stub: the pages are made only when a print or preview runs. In
        /// DevExpress, CreateDocument builds the document's pages in the printing system.
        /// </summary>
        public void CreateDocument() { }

        public void CreateDocument(PrintingSystemBase printingSystem) { PrintingSystem = printingSystem; }

        /// <summary>Shows the pages in a print preview window.</summary>
        public void ShowPreviewDialog()
        {
            using (PrintDocument document = CreatePrintDocument())
            using (var preview = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
            {
                preview.ShowDialog();
            }
        }

        public void ShowPreview() => ShowPreviewDialog();

        public void Print() => Print(null);

        public void Print(string printerName)
        {
            using (PrintDocument document = CreatePrintDocument())
            {
                if (!string.IsNullOrEmpty(printerName))
                {
                    document.PrinterSettings.PrinterName = printerName;
                }

                document.Print();
            }
        }

        public void PrintDlg()
        {
            using (PrintDocument document = CreatePrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        /// <summary>The image of the content to print, or null.</summary>
        protected abstract Image RenderContent();

        private PrintDocument CreatePrintDocument()
        {
            var document = new PrintDocument { DocumentName = PrintingSystem?.DocumentName ?? "Document" };
            bool landscape = Landscape || (PrintingSystem?.PageSettings.Landscape ?? false);
            document.DefaultPageSettings.Landscape = landscape;
            // Only Landscape and Margins are applied to the page here. PaperKind and the page
            // settings' PrinterName are never passed on, unlike DevExpress, which uses them.
            // ShowMarginsWarning and ShowPrintStatusDialog are not read either.
            document.DefaultPageSettings.Margins = PrintingSystem?.PageSettings.Margins ?? Margins;
            Image content = null;
            int offset = 0;
            int pageNumber = 0;
            int pageCount = 0;
            document.BeginPrint += (s, e) =>
            {
                content?.Dispose();
                content = RenderContent();
                offset = 0;
                pageNumber = 0;
            };
            document.PrintPage += (s, e) =>
            {
                pageNumber++;
                Rectangle bounds = e.MarginBounds;
                var headerFooter = PageHeaderFooter as PageHeaderFooter;
                Font font = headerFooter?.Header.Font ?? SystemFonts.DefaultFont;
                int band = font.Height + 8;
                var body = Rectangle.FromLTRB(bounds.Left, bounds.Top + band, bounds.Right, bounds.Bottom - band);
                if (content != null && pageCount == 0)
                {
                    double scaleFactor = Math.Min(1.0, body.Width / (double)content.Width);
                    int pageHeight = (int)(body.Height / scaleFactor);
                    pageCount = Math.Max(1, (int)Math.Ceiling(content.Height / (double)pageHeight));
                }

                if (headerFooter != null)
                {
                    DrawArea(e.Graphics, headerFooter.Header, new Rectangle(bounds.Left, bounds.Top, bounds.Width, band), font, pageNumber, Math.Max(1, pageCount));
                    DrawArea(e.Graphics, headerFooter.Footer, new Rectangle(bounds.Left, bounds.Bottom - band, bounds.Width, band), headerFooter.Footer.Font ?? font, pageNumber, Math.Max(1, pageCount));
                }

                if (content == null)
                {
                    e.HasMorePages = false;
                    return;
                }

                double scale = Math.Min(1.0, body.Width / (double)content.Width);
                int sourceHeight = (int)(body.Height / scale);
                int height = Math.Min(sourceHeight, content.Height - offset);
                var source = new Rectangle(0, offset, content.Width, height);
                var target = new Rectangle(body.Left, body.Top, (int)(content.Width * scale), (int)(height * scale));
                e.Graphics.DrawImage(content, target, source, GraphicsUnit.Pixel);
                offset += height;
                e.HasMorePages = offset < content.Height;
            };
            document.EndPrint += (s, e) =>
            {
                content?.Dispose();
                content = null;
                pageCount = 0;
            };
            return document;
        }

        private static void DrawArea(Graphics g, PageArea area, Rectangle bounds, Font font, int page, int pages)
        {
            TextFormatFlags vertical = area.LineAlignment == BrickAlignment.Far ? TextFormatFlags.Bottom
                : area.LineAlignment == BrickAlignment.Center ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top;
            TextFormatFlags[] horizontal = { TextFormatFlags.Left, TextFormatFlags.HorizontalCenter, TextFormatFlags.Right };
            for (int i = 0; i < Math.Min(3, area.Content.Count); i++)
            {
                string text = (area.Content[i] ?? string.Empty)
                    .Replace("[Page # of Pages #]", string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} of {1}", page, pages))
                    .Replace("[Page #]", page.ToString(System.Globalization.CultureInfo.CurrentCulture))
                    .Replace("[Pages #]", pages.ToString(System.Globalization.CultureInfo.CurrentCulture))
                    .Replace("[Date Printed]", DateTime.Now.ToShortDateString())
                    .Replace("[Time Printed]", DateTime.Now.ToShortTimeString());
                TextRenderer.DrawText(g, text, font, bounds, Color.Black, horizontal[i] | vertical | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>Prints a component; a control is printed as it is drawn on screen, at its full size.</summary>
    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystemBase printingSystem) : base(printingSystem) { }

        public object Component { get; set; }

        /// <summary>
        /// In DevExpress the component must implement IPrintable and supplies its own printed
        /// content. Here any Control is captured with DrawToBitmap at its current size, and
        /// anything else gives no content, so only the header and footer print.
        /// </summary>
        protected override Image RenderContent()
        {
            var control = Component as Control;
            if (control == null || control.Width <= 0 || control.Height <= 0)
            {
                return null;
            }

            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }
    }
}
