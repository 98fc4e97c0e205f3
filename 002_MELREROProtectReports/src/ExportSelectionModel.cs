/*
 * Pairs an export format with its display name from the string resources; instances come only from
 * FromType, and ToString returns that name as the object's text.
 */
using System;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    internal sealed class ExportSelectionModel
    {
        private readonly string _name;
        private readonly ExportType _type;

        private ExportSelectionModel(string name, ExportType type)
        {
            _name = name;
            _type = type;
        }

        internal ExportType ExportType
        {
            get { return _type; }
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// The name is resolved once here; an unsupported type throws before any instance exists,
        /// so every model has a name.
        /// </summary>
        internal static ExportSelectionModel FromType(ExportType type)
        {
            return new ExportSelectionModel(ConvertTypeToName(type), type);
        }

        private static string ConvertTypeToName(ExportType type)
        {
            switch (type)
            {
                case ExportType.Pdf:
                    return Resources.PortableDocumentFormatPdf;
                case ExportType.Excel:
                    return Resources.MicrosoftExcelWorksheetXls;
                case ExportType.Tsv:
                    return Resources.TabSeparatedValuesTsv;
                case ExportType.Csv:
                    return Resources.CommaSeparatedValuesCsv;
                case ExportType.Xml:
                    return Resources.XmlXml;
                default:
                    // Reached for any ExportType value without a case above, including values cast
                    // from integers.
                    throw new ArgumentOutOfRangeException("type", type, Resources.InvalidExportType);
            }
        }
    }
}
