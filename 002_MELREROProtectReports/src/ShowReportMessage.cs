/*
 * Wraps an in-memory report result in a message for the messaging system; the constructor checks
 * the report with Argument.NotNull, and the report is fixed after construction.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    public sealed class ShowReportMessage : Message
    {
        readonly InMemoryReportResult _report;

        public ShowReportMessage(InMemoryReportResult report)
        {
            Argument.NotNull(report, "report");

            _report = report;
        }

        public InMemoryReportResult Report 
        {
            get
            {
                return _report;
            }
        }
    }

}
