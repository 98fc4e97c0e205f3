/*
 * Checks that exporting a machine OS report to a file ending in .xlsx returns the ExportError code
 * and leaves no file at that path.
 */
using System;
using System.IO;
using MELRERO.Protect.Reports;
using MELRERO.ReportEngine;
using Xunit;

namespace Tests.ReportEngine {

    public class ReportRunnerTests {

        [Fact]
        public void AnExportToAnXlsxNameReportsAnExportErrorAndWritesNoFile() {
            // A GUID name means no earlier file sits at this path.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");

            using (var report = new RptMachineOS()) {
                Assert.Equal((int)ErrorCode.ExportError, ReportRunner.Export(report, file));
            }
            Assert.False(File.Exists(file));
        }
    }
}
