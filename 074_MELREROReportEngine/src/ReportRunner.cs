/*
 * Loads report classes by assembly and class name, checks licensing, runs reports against the
 * configured database and writes the results to a file or to PDF bytes. RunReport and
 * GeneratePdfReportInMemory keep the same order: ValidateLicense, then LoadReport, then
 * IReport.RunReport with DatabaseConfiguration.ConnectionString, and only then an export. That
 * order matters because every exporter reads the ReportDocument or ReportDataSource that the run
 * fills. Export chooses a writer from the file extension. Run failures and file-access failures
 * during export are wrapped in ReportException.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Configuration;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Export.Excel.Section;
using GrapeCity.ActiveReports.Export.Pdf.Section;

using MELRERO.Licensing.Protect;


namespace MELRERO.ReportEngine
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Method for running/exporting reports.
    /// </summary>
    public static class ReportRunner
    {
        // The report definitions name the report library by its own assembly, "ST.Protect.Reports" or
        // "MELRERO.Protect.Reports", and its types under either namespace; the library is built into
        // this assembly, so those names resolve here.
        static ReportRunner()
        {
            // The name is compared ordinally and case-sensitively against the simple name. For
            // example, "MELRERO.Protect.Reports, Version=…" has the simple name
            // "MELRERO.Protect.Reports" and matches. Any other name returns null, which leaves
            // resolution to other handlers or to the normal load failure.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                new AssemblyName(args.Name).Name.EndsWith(".Protect.Reports", StringComparison.Ordinal) ? typeof(ReportRunner).Assembly : null;
        }

        /// <exception cref="T:ST.ReportEngine.ReportException"></exception>
        public static int Export(IReport report, string exportFileName)
        {
            // parameter checks
            report.NotNull("report");
            // The name is checked before any Path call uses it.
            exportFileName.NotNullOrEmpty("exportFileName");

            // The extension is upper-cased. For example, "out\list.csv" gives ".csv", which
            // becomes "CSV". A name with no extension gives an empty string and falls into the
            // default case.
            var fileType = (Path.GetExtension(exportFileName) ?? string.Empty).TrimStart('.').ToUpperInvariant();

            // Only IOException and UnauthorizedAccessException are turned into ReportException
            // here; ExportXls converts its own row-limit error, and other exceptions pass through
            // unchanged.
            try
            {
                // Creates any missing folders before an exporter opens the file; a bare file name
                // gives an empty directory path, so no folder is created for it.
                var exportDirectory = Path.GetDirectoryName(exportFileName);
                if (!string.IsNullOrEmpty(exportDirectory)) Directory.CreateDirectory(exportDirectory);

                switch (fileType)
                {
                    case "XML":
                        ExportXml(report, exportFileName);
                        break;
                    case "PDF":
                        ExportPdf(report, exportFileName);
                        break;
                    case "XLS":
                        ExportXls(report, exportFileName);
                        break;
                    case "CSV":
                        WriteDelimitedReportFormat(report, exportFileName, ",");
                        break;
                    case "TSV":
                        WriteDelimitedReportFormat(report, exportFileName, "\t");
                        break;
                    // An unknown type is logged and nothing is written; ExportError is returned,
                    // so RunReport throws it.
                    default:
                        Trace.Out().Warning("No report exported due to invalid export type: '{0}'", fileType);
                        return (int) ErrorCode.ExportError;
                }
            }
            catch (IOException ex)
            {
                throw new ReportException(Properties.Resources.ExportError, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new ReportException(Properties.Resources.ExportError, ex);
            }

            // 0 means a file was written; an unknown type returns ExportError above.
            return 0;
        }
        /// <summary>
        /// Writes straight to the named file through the shared helper, so it gets the same PDF
        /// settings as the in-memory overload.
        /// </summary>
        public static void ExportPdf(IReport report, string fileName)
        {
            // parameter checks
            report.NotNull("report");
            fileName.NotNullOrEmpty("fileName");

            ExportPdf(pdfExport =>
                      pdfExport.Export(report.ReportDocument, fileName));
        }

        public static byte[] ExportPdf(IReport report)
        {
            // parameter checks
            report.NotNull("report");

            // ToArray copies the buffered bytes out before the stream is disposed at the end of
            // the using block.
            using (var reportStream = new MemoryStream())
            {
                ExportPdf(pdfExport =>
                          pdfExport.Export(report.ReportDocument, reportStream));

                return reportStream.ToArray();
            }
        }

        /// <summary>
        /// Returns the run report as well as the bytes, so the caller can still reach the report's
        /// data after the export.
        /// </summary>
        public static (IReport report, byte[] pdfBytes) GeneratePdfReportInMemory(string assemblyName,
                                                                                  string className,
                                                                                  ReportOptions reportOptions,
                                                                                  object state,
                                                                                  CancellationToken cancellationToken)
        {
            // parameter checks
            reportOptions.NotNull("reportOptions");

            // validate licensing
            ValidateLicense(className, reportOptions);

            IReport report = LoadReport(assemblyName, className);

            try
            {
                // Any exception from the run, including cancellation, is wrapped with
                // RunReportError and an empty message; the original exception is kept as
                // InnerException.
                report.RunReport(reportOptions, DatabaseConfiguration.ConnectionString, state, cancellationToken);
            }
            catch (Exception ex)
            {
                throw new ReportException(ErrorCode.RunReportError, string.Empty, ex);
            }

            return (report, ExportPdf(report));
        }

        public static IReport GetReportFromAssembly(string assemblyName, string className)
        {
            Assembly assembly = Assembly.Load(assemblyName);
            return assembly != null ? GetReportFromAssembly(assembly, className) : null;
        }

        public static IReport GetReportFromAssembly(Assembly assembly, string className)
        {
            // The class name is tried as given first. If no type is found and the name starts with
            // "ST.", the lookup is repeated with that prefix replaced by "MELRERO.", so
            // "ST.Protect.Reports.X" becomes "MELRERO.Protect.Reports.X". The type needs a public
            // parameterless constructor, and the cast to IReport throws InvalidCastException if
            // the type does not implement it.
            return assembly == null ? null : (IReport) Activator.CreateInstance(assembly.GetType(className) ?? assembly.GetType(className.StartsWith("ST.", StringComparison.Ordinal) ? "MELRERO." + className.Substring(3) : className));
        }

        /// <exception cref="T:ST.ReportEngine.ReportException"></exception>
        public static IReport RunReport(string assemblyName,
                                        string className,
                                        ReportOptions reportOptions,
                                        string exportFileName,
                                        object state,
                                        CancellationToken cancellationToken)
        {
            // parameter checks
            reportOptions.NotNull("reportOptions");

            // validate licensing
            ValidateLicense(className, reportOptions);

            IReport report = LoadReport(assemblyName, className);

            try
            {
                report.RunReport(reportOptions, DatabaseConfiguration.ConnectionString, state, cancellationToken);
            }
            catch (Exception ex)
            {
                throw new ReportException(ErrorCode.RunReportError, string.Empty, ex);
            }

            // A null or empty export name means the report is only run and returned, and no file
            // is written.
            if (!string.IsNullOrEmpty(exportFileName))
            {
                int result = Export(report, exportFileName);

                // A nonzero result from Export is cast back to an ErrorCode. For example, an
                // unknown extension returns ErrorCode.ExportError, which is thrown here.
                if (result != 0)
                    throw new ReportException((ErrorCode) result, string.Empty);
            }

            return report;
        }

        /// <summary>
        /// Applies the font and image settings before the caller's action runs, and disposes the
        /// exporter once that action returns.
        /// </summary>
        private static void ExportPdf(Action<PdfExport> exportAction)
        {
            using (var pdfExport = new PdfExport())
            {
                pdfExport.NeverEmbedFonts = string.Empty;
                pdfExport.ImageQuality = ImageQuality.Highest;

                exportAction.Invoke(pdfExport);
            }
        }

        /// <summary>
        /// When the report has more rows than the XLS writer accepts, its
        /// RowCountOutOfRangeException becomes a ReportException with the export error message.
        /// </summary>
        private static void ExportXls(IReport report, string fileName)
        {
            try
            {
                using (var xlsExport = new XlsExport())
                {
                    xlsExport.Export(report.ReportDocument, fileName);
                }
            }
            catch (GrapeCity.SpreadBuilder.RowCountOutOfRangeException ex)
            {
                throw new ReportException(Properties.Resources.ExportError, ex);
            }
        }

        private static void ExportXml(IReport report, string fileName)
        {
            // Write out report as XML
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            // XmlWriter.Create makes the file before the data-source check, so a report with no
            // ReportDataSource still leaves a file behind, with no elements written to it.
            using (XmlWriter writer = XmlWriter.Create(fileName, xws))
            {
                // a null ReportDataSource happens with internal error, return
                if (report.ReportDataSource == null) return;

                // The output has one root element named after the DataSet, one element per row
                // named after its table, and one child element per column.
                writer.WriteStartElement(report.ReportDataSource.DataSetName);
                foreach (DataTable dt in report.ReportDataSource.Tables)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        writer.WriteStartElement(dt.TableName);
                        // note that only colunn names with space need to be replaced to pass XML schema validation: node name cannot have space
                        for (int i = 0; i < row.ItemArray.Length; i++)
                        {
                            WriteValue(writer, dt.Columns[i].ColumnName, row.ItemArray[i]);
                        }

                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }

        private static IReport LoadReport(string assemblyName, string className)
        {
            // Load the Report Definition assembly
            var assembly = Assembly.Load(assemblyName);
            if (assembly == null)
            {
                var msg = assemblyName + Properties.Resources.NotFound;
                throw new ReportException(ErrorCode.AssemblyNotFound, msg);
            }

            // Create the IReport object from the Report Definition assembly
            var report = GetReportFromAssembly(assembly, className);
            if (report == null)
            {
                var msg = Properties.Resources.ReportLoadFail + className;
                throw new ReportException(ErrorCode.ReportLoadError, msg);
            }
            return report;
        }

        private static void ValidateLicense(string className, ReportOptions reportOptions)
        {
            // With no report id the definition is found by class name; otherwise it is found by
            // id. Enumerable.First throws InvalidOperationException when nothing matches, so an
            // unlisted report cannot pass this check.
            var reportDefinition = 
                reportOptions.ReportId == ReportId.Undefined
                    ? ManualReportDefinitions.ReportDefinitions.First(definition => definition.ClassName == className)
                    : ManualReportDefinitions.ReportDefinitions.First(definition => definition.Id == reportOptions.ReportId);

            // A definition flagged IsIava is refused when Licensing.IsIavaEnabled is false. The
            // error message is the NotLicensed resource followed by the report title.
            if (!MELRERO.Licensing.Protect.Licensing.IsIavaEnabled && reportDefinition.IsIava)
            {
                var msg = Properties.Resources.NotLicensed + reportOptions.Title;
                throw new ReportException(ErrorCode.NotLicensedForReport, msg);
            }
        }

        /// <summary>
        /// Each table is written as its name on one line, then a header line of column names, then
        /// one line per row, then a blank line. For example, a table "T" with columns A and B and
        /// the row (1, DBNull) gives "T", "A,B", "1," and an empty line.
        /// </summary>
        private static void WriteDelimitedReportFormat(IReport report, string fileName, string delimiter)
        {
            void writeTable(TextWriter writer, DataTable table, string separator)
            {
                // Comparing the next index against the column count is what keeps a separator from
                // following the last column.
                bool shouldWrite(int currentColumnIndex) => currentColumnIndex < table.Columns.Count;

                writer.WriteLine(table.TableName);
                for (var i = 0; shouldWrite(i); i++)
                {
                    writer.Write(table.Columns[i].ColumnName);
                    if (shouldWrite(i + 1)) writer.Write(separator);
                }

                writer.Write(writer.NewLine);

                foreach (DataRow row in table.Rows)
                {
                    for (var i = 0; shouldWrite(i); i++)
                    {
                        // A DBNull cell writes nothing, which leaves an empty field between its
                        // separators.
                        if (!Convert.IsDBNull(row[i])) WriteValue(writer, delimiter, row[i]);
                        if (shouldWrite(i + 1)) writer.Write(separator);
                    }

                    writer.Write(writer.NewLine);
                }

                writer.WriteLine();
            }

            // The false argument overwrites any existing file, and Encoding.UTF8 writes a
            // byte-order mark at the start.
            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                foreach (DataTable table in report.ReportDataSource.Tables)
                {
                    writeTable(writer, table, delimiter);
                }
            }
        }

        private static void WriteValue(TextWriter writer, string delimiter, object value)
        {
            // The delimiter and every line break are replaced with a space so a value cannot split
            // a cell or a row. For example, "a,b" in a CSV file becomes "a b".
            string naiveSanitize(string cellValue) => cellValue.Replace(delimiter, " ")
                                                               .Replace("\r\n", " ")
                                                               .Replace('\n', ' ')
                                                               .Replace('\r', ' ');

            if (value is byte[] bytes && (bytes.Length == 4 || bytes.Length == 16))
            {
                writer.Write(new IPAddress(bytes).ToString());
                return;
            }

            if (value is DateTime time)
            {
                // The round-trip "o" format with the invariant culture gives the same ISO 8601
                // text on every machine, whatever the local culture.
                writer.Write(time.ToString("o", CultureInfo.InvariantCulture));
                return;
            }

            writer.Write(naiveSanitize(value.ToString()));
        }

        private static void WriteValue(XmlWriter writer, string rawName, object value)
        {
            // Spaces in column names become underscores because XML element names cannot contain
            // spaces. For example, "Machine Name" becomes "Machine_Name".
            var name = rawName.Replace(' ', '_');
            if (value is byte[] bytes && (bytes.Length == 4 || bytes.Length == 16))
            {
                writer.WriteElementString(name, new IPAddress(bytes).ToString());
                return;
            }

            if (value is DateTime time)
            {
                writer.WriteElementString(name, time.ToString("o", CultureInfo.InvariantCulture));
                return;
            }

            // No sanitizing is done here because WriteElementString escapes the text itself.
            writer.WriteElementString(name, value.ToString());
        }
    }
}
