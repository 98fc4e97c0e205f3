/*
 * Common base for report results: it requires a report instance and keeps it with a title that may
 * be null or empty. Derived results add a file path or the exported bytes.
 */
using MELRERO.Core;

namespace MELRERO.ReportEngine
{
    public abstract class ReportResult
    {
        private readonly IReport _report;
        private readonly string _reportTitle;

        protected ReportResult(IReport report, string reportTitle)
        {
            Argument.NotNull(report, "report");

            _report = report;
            _reportTitle = reportTitle;
        }

        public IReport Report
        {
            get { return _report; }
        }

        public string Title
        {
            get { return _reportTitle; }
        }
    }
}
