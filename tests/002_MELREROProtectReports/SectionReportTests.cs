/*
 * Two xUnit tests build a DataSet in memory, run a section report on it and read back the text
 * printed on its pages. The first loads RptMachineOS by assembly and type name through
 * ReportRunner, binds it through DataSource and DataMember, runs it, checks the printed rows, and
 * then writes it as PDF and Excel into a temporary folder. The second creates
 * MachineNoncomplianceByIava directly and runs it through RunReport with options XML, checking how
 * a machine and its address are printed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Protect.Reports;
using MELRERO.ReportEngine;
using MELRERO.Protect.Reports.Iava;
using Xunit;

namespace Tests.ProtectReports {

    public class SectionReportTests {

        [Fact]
        public async Task AReportRunOnGivenDataPrintsItsRowsAndExportsToPdfAndExcel() {
            // The table's name must match the DataMember set on the report below, or the report is
            // bound to no rows.
            var table = new DataTable("RptMachineOS");
            foreach (var column in new[] { "smachName", "smachDomainName", "prodName", "productLevelName" })
                table.Columns.Add(column);
            table.Columns.Add("scanDate", typeof(DateTime));
            var scanned = new DateTime(2026, 1, 2, 3, 4, 0, DateTimeKind.Utc);
            table.Rows.Add("PC01", "CONTOSO", "Windows 11", "SP1", scanned);
            // The second row leaves productLevelName null and scanDate as DBNull, so the report is
            // also run on a machine with empty values.
            table.Rows.Add("PC02", "CONTOSO", "Windows 10", null, DBNull.Value);
            var data = new DataSet();
            data.Tables.Add(table);

            // Loaded as the scheduled reports name it: the report library's own assembly and namespace.
            using (var report = (RptMachineOS)ReportRunner.GetReportFromAssembly("ST.Protect.Reports", "ST.Protect.Reports.RptMachineOS")) {
                report.DataSource = data;
                report.DataMember = "RptMachineOS";
                report.Run();

                var texts = report.Document.Pages.SelectMany(page => page.Texts).Select(text => text.Text).ToList();
                Assert.NotEmpty(report.Document.Pages);
                Assert.Contains(@"CONTOSO\PC01", texts);
                Assert.Contains(@"CONTOSO\PC02", texts);
                Assert.Contains("Windows 11", texts);
                // The second machine has no scan date: the first one's is not printed again.
                Assert.Single(texts, text => text == scanned.ToLocalTime().ToString("g"));

                // A new GUID folder under the temp path keeps runs from sharing files, and the
                // finally block deletes it recursively even when an assertion fails.
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try {
                    string pdf = Path.Combine(folder, "os.pdf"), xls = Path.Combine(folder, "os.xls");
                    await new InMemoryReportResult(report, "Machine OS", new byte[0]).WritePdfToFileAsync(pdf);
                    ReportRunner.Export(report, xls);
                    // Every PDF file begins with the "%PDF" header; the Excel file is only checked
                    // for being non-empty.
                    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                    Assert.True(new FileInfo(xls).Length > 0);
                } finally {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void AnIavaNoncomplianceReportRunsOnGivenDataOnANewInstance() {
            var table = new DataTable("MachineNoncomplianceByIava");
            foreach (var column in new[] { "iavaId", "patchId", "patchBulletinID", "patchQNumbers", "smachName", "smachDomainName" })
                table.Columns.Add(column);
            table.Columns.Add("ipAddress", typeof(byte[]));
            table.Columns.Add("ScanDate", typeof(DateTime));
            table.Rows.Add("2026-A-0001", "7", "MS26-001", "Q123456", "PC01", "CONTOSO", new byte[] { 10, 0, 0, 1 }, new DateTime(2026, 1, 2, 3, 4, 0, DateTimeKind.Utc));
            var data = new DataSet();
            data.Tables.Add(table);

            using (var report = new MachineNoncomplianceByIava()) {
                report.RunReport(new ReportOptions("<ReportOptions><Title>IAVA</Title></ReportOptions>"), data);

                var texts = report.Document.Pages.SelectMany(page => page.Texts).Select(text => text.Text).ToList();
                Assert.Contains(@"CONTOSO\PC01 (10.0.0.1)", texts);
            }
        }
    }
}
