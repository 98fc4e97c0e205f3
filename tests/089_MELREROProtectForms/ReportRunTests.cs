using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Protect.Forms.Reports;
using MELRERO.ReportEngine;
using Xunit;

namespace Tests.ProtectForms {

    public class ReportRunTests {

        /// <summary>Reports > Generate: a report that fails to run reaches the gallery's callback with its error code, which clears its pending state.</summary>
        [Fact]
        public async Task AReportThatFailsToRunReportsItsErrorToTheCallback() {
            var definition = ManualReportDefinitions.ReportDefinitions.First(d => d.Id == ReportId.CondensedPatchListing);
            var options = new ReportOptions($"<ReportOptions><ReportID>{(int)definition.Id}</ReportID></ReportOptions>");
            ErrorCode? reported = null;
            var workItem = new WorkItemRunReport(definition.DisplayName, (code, message) => reported = code, definition, options, null);

            try { await workItem.RunAsync(new PropertyBag(), CancellationToken.None); } catch (ReportException) { }

            Assert.Equal(ErrorCode.RunReportError, reported);
        }
    }
}
