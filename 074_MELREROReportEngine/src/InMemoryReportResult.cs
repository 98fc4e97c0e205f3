/*
 * Keeps a report's exported output in memory. GetFileContents returns the same array passed to the
 * constructor, so changes made by either side are visible to the other.
 */
using MELRERO.Core;

namespace MELRERO.ReportEngine
{
    public sealed class InMemoryReportResult : ReportResult
    {
        private readonly byte[] _fileContents;

        public InMemoryReportResult(IReport report, string reportTitle, byte[] fileContents)
            : base(report, reportTitle)
        {
            Argument.NotNull(fileContents, "fileContents");

            _fileContents = fileContents;
        }

        public byte[] GetFileContents()
        {
            return _fileContents;
        }
    }
}
