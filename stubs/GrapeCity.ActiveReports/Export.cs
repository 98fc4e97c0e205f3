// Stand-in for GrapeCity.ActiveReports export filters (GrapeCity.ActiveReports.Export.Pdf.Section
// and .Export.Excel.Section), which no package registry serves. No renderer: the PDF holds each
// page's text and lines in a standard font; the Excel file is a SpreadsheetML workbook with one
// row per printed line of text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    /// <summary>
    /// Writes a section document to PDF, or to an Excel workbook, using only the texts and lines on
    /// its pages. The PDF is built as numbered objects followed by a cross-reference table of their
    /// byte offsets. The workbook is built as XML strings, either as one spreadsheet document or as
    /// zipped Open XML parts. Most option properties are only stored.
    /// </summary>
    public enum ImageQuality
    {
        Lowest,
        Medium,
        Highest
    }

    /// <summary>Stand-in: writes a section document as PDF.</summary>
    public class PdfExport : IDisposable
    {
        /// <summary>
        /// NeverEmbedFonts and ImageQuality are stored only: this stub embeds no fonts and draws no
        /// images, so they change nothing. In ActiveReports they control font embedding and image
        /// quality.
        /// </summary>
        public string NeverEmbedFonts { get; set; }

        public ImageQuality ImageQuality { get; set; }

        public void Export(SectionDocument document, string filePath)
        {
            using (var stream = File.Create(filePath))
            {
                Export(document, stream);
            }
        }

        public void Export(SectionDocument document, Stream stream)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            var pages = document.Pages.ToList();
            if (pages.Count == 0)
            {
                pages.Add(new Page(8.5f, 11f));
            }
            var objects = new List<string>();
            // 1: catalog, 2: pages, 3: font, then a page and its content per page.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = string.Join(" ", pages.Select((p, i) => (4 + 2 * i).ToString(CultureInfo.InvariantCulture) + " 0 R"));
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count.ToString(CultureInfo.InvariantCulture) + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (var i = 0; i < pages.Count; i++)
            {
                var page = pages[i];
                var content = PageContent(page);
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    Pt(page.Width), Pt(page.Height), 5 + 2 * i));
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content).ToString(CultureInfo.InvariantCulture) + " >>\nstream\n" + content + "\nendstream");
            }

            var encoding = Encoding.GetEncoding(1252);
            var output = new MemoryStream();
            var offsets = new List<long>();
            Write(output, encoding, "%PDF-1.4\n");
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Length);
                Write(output, encoding, (i + 1).ToString(CultureInfo.InvariantCulture) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            var xref = output.Length;
            var trailer = new StringBuilder();
            trailer.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                trailer.Append(offset.ToString("0000000000", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            trailer.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            Write(output, encoding, trailer.ToString());
            output.Position = 0;
            output.CopyTo(stream);
        }

        public void Dispose()
        {
        }

        private static string PageContent(Page page)
        {
            var sb = new StringBuilder();
            foreach (var line in page.Lines)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} w {1} {2} {3} RG {4} {5} m {6} {7} l S\n",
                    Math.Max(line.Weight, 0.5f), line.Color.R / 255f, line.Color.G / 255f, line.Color.B / 255f,
                    Pt(line.X1), Pt(page.Height - line.Y1), Pt(line.X2), Pt(page.Height - line.Y2));
            }
            foreach (var text in page.Texts)
            {
                var size = text.FontSize > 0 ? text.FontSize : 10f;
                var y = Pt(page.Height - text.Y) - size;
                foreach (var row in (text.Text ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} {2} Td ({3}) Tj ET\n", size, Pt(text.X), y, Escape(row));
                    y -= size * 1.2f;
                }
            }
            return sb.ToString();
        }

        private static float Pt(float inches)
        {
            return inches * 72f;
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            var bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Section
{
    public enum FileFormat
    {
        Xls97,
        Xls95,
        Xlsx
    }

    public enum OpenXmlStandard
    {
        Transitional,
        Strict
    }

    /// <summary>Stand-in: how the sheets print.</summary>
    public class ExcelPageSettings
    {
        /// <summary>
        /// Orientation and PaperSize are kept but never written into the workbook, so the exported
        /// sheets carry no print setup, unlike ActiveReports, which applies them.
        /// </summary>
        public PageOrientation Orientation { get; set; }

        public GrapeCity.SpreadBuilder.PaperSizes PaperSize { get; set; }
    }

    /// <summary>Stand-in: writes a section document as an Excel workbook, a row per printed text line, texts of one line in columns left to right.
    /// Xlsx is an Office Open XML package; the older formats are written as an XML spreadsheet.</summary>
    public class XlsExport : IDisposable
    {
        public XlsExport()
        {
            FileFormat = FileFormat.Xls97;
            PageSettings = new ExcelPageSettings();
            DisplayGridLines = true;
        }

        public FileFormat FileFormat { get; set; }

        /// <summary>
        /// Of the options from here down, Export reads only MultiSheet and FileFormat.
        /// OpenXmlStandard, row height, grid lines, minimum sizes, pagination, space removal, cell
        /// merging, compression and palette are stored only and do not affect the output, whereas
        /// ActiveReports uses them to shape the workbook.
        /// </summary>
        public OpenXmlStandard OpenXmlStandard { get; set; }

        public ExcelPageSettings PageSettings { get; private set; }

        public bool AutoRowHeight { get; set; }

        public bool DisplayGridLines { get; set; }

        public float MinColumnWidth { get; set; }

        public float MinRowHeight { get; set; }

        public bool MultiSheet { get; set; }

        public bool Pagination { get; set; }

        public bool RemoveVerticalSpace { get; set; }

        public bool UseCellMerging { get; set; }

        public bool UseCompression { get; set; }

        public bool UseDefaultPalette { get; set; }

        public void Export(SectionDocument document, string filePath)
        {
            using (var stream = File.Create(filePath))
            {
                Export(document, stream);
            }
        }

        public void Export(SectionDocument document, Stream stream)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            var sheets = new List<List<List<string>>>();
            var rows = new List<List<string>>();
            sheets.Add(rows);
            foreach (var page in document.Pages)
            {
                if (MultiSheet && rows.Count > 0)
                {
                    rows = new List<List<string>>();
                    sheets.Add(rows);
                }
                foreach (var line in page.Texts.GroupBy(t => Math.Round(t.Y, 2)).OrderBy(g => g.Key))
                {
                    rows.Add(line.OrderBy(t => t.X).Select(t => t.Text ?? string.Empty).ToList());
                }
            }
            var maximum = FileFormat == FileFormat.Xlsx ? 1048576 : FileFormat == FileFormat.Xls95 ? 16384 : 65536;
            foreach (var sheet in sheets)
            {
                if (sheet.Count > maximum)
                {
                    throw new GrapeCity.SpreadBuilder.RowCountOutOfRangeException(sheet.Count, maximum);
                }
            }
            if (FileFormat == FileFormat.Xlsx)
            {
                WriteXlsx(sheets, stream);
            }
            else
            {
                WriteXmlSpreadsheet(document.Name, sheets, stream);
            }
        }

        public void Dispose()
        {
        }

        private static string SheetName(int index)
        {
            return "Sheet" + (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static void WriteXmlSpreadsheet(string name, List<List<List<string>>> sheets, Stream stream)
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            for (var i = 0; i < sheets.Count; i++)
            {
                sb.Append("<Worksheet ss:Name=\"").Append(SheetName(i)).Append("\"><Table>\n");
                foreach (var row in sheets[i])
                {
                    sb.Append("<Row>");
                    foreach (var cell in row)
                    {
                        sb.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(cell)).Append("</Data></Cell>");
                    }
                    sb.Append("</Row>\n");
                }
                sb.Append("</Table></Worksheet>\n");
            }
            sb.Append("</Workbook>\n");
            var bytes = new UTF8Encoding(false).GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteXlsx(List<List<List<string>>> sheets, Stream stream)
        {
            const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var types = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>");
            var workbook = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"" + Main + "\" xmlns:r=\"" + Rel + "\"><sheets>");
            var workbookRels = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">");
            var parts = new List<KeyValuePair<string, string>>();
            for (var i = 0; i < sheets.Count; i++)
            {
                var number = (i + 1).ToString(CultureInfo.InvariantCulture);
                types.Append("<Override PartName=\"/xl/worksheets/sheet" + number + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>");
                workbook.Append("<sheet name=\"" + SheetName(i) + "\" sheetId=\"" + number + "\" r:id=\"rId" + number + "\"/>");
                workbookRels.Append("<Relationship Id=\"rId" + number + "\" Type=\"" + Rel + "/worksheet\" Target=\"worksheets/sheet" + number + ".xml\"/>");
                var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"" + Main + "\"><sheetData>");
                foreach (var row in sheets[i])
                {
                    sheet.Append("<row>");
                    foreach (var cell in row)
                    {
                        sheet.Append("<c t=\"inlineStr\"><is><t xml:space=\"preserve\">").Append(SecurityElement.Escape(cell)).Append("</t></is></c>");
                    }
                    sheet.Append("</row>");
                }
                sheet.Append("</sheetData></worksheet>");
                parts.Add(new KeyValuePair<string, string>("xl/worksheets/sheet" + number + ".xml", sheet.ToString()));
            }
            types.Append("</Types>");
            workbook.Append("</sheets></workbook>");
            workbookRels.Append("</Relationships>");
            parts.Add(new KeyValuePair<string, string>("[Content_Types].xml", types.ToString()));
            parts.Add(new KeyValuePair<string, string>("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + Rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"));
            parts.Add(new KeyValuePair<string, string>("xl/workbook.xml", workbook.ToString()));
            parts.Add(new KeyValuePair<string, string>("xl/_rels/workbook.xml.rels", workbookRels.ToString()));
            using (var zip = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                foreach (var part in parts)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write(part.Value);
                    }
                }
            }
        }
    }
}
