/*
 * Holds the result of a scheduled run that was exported to disk, pairing the report and title with
 * the path written and the scheduled definition that was run.
 */
using System;
using MELRERO.Core;
using MELRERO.BusinessObjects;

namespace MELRERO.ReportEngine
{
    public sealed class FileReportResult : ReportResult
    {
        private readonly string _exportedFileLocation;
        private readonly ScheduledReportDefinition _reportDefinition;

        /// <summary>
        /// The base constructor runs first, so a null report fails there before these checks. Null
        /// options give an empty title; the definition must be non-null and the location non-empty.
        /// </summary>
        internal FileReportResult(IReport report, ReportOptions options, string exportedFileLocation, ScheduledReportDefinition reportDefinition)
            : base(report, options != null ? options.Title : String.Empty)
        {
            Argument.NotNull(reportDefinition, "reportDefinition");
            Argument.NotNullOrEmpty(exportedFileLocation, "exportedFileLocation");

            _exportedFileLocation = exportedFileLocation;
            _reportDefinition = reportDefinition;
        }

        public string ExportedFileLocation
        {
            get { return _exportedFileLocation; }
        }

        public ScheduledReportDefinition ReportDefinition
        {
            get { return _reportDefinition; }
        }
    }
}
