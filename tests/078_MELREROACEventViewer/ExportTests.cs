/*
 * Checks that exporting the events grid writes a header line and one line for each bound event.
 * The view is given the column set for denied executables and one event is bound. Reflection then
 * reaches the private grid field and the dialog's private DoExport, and the file written is read
 * back.
 */
using System;
using System.IO;
using System.Reflection;
using MELRERO.AC.EventViewer;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.EventViewer {

    public class ExportTests {

        [Fact]
        public void ExportWritesTheShownRowsOfTheVisibleColumnsAsCsv() {
            var view = new EventsGridView();
            view.ConfigureColumns(EventGridColumnsByCategory.GetColumnDefinitionSet(EventCategoryType.DeniedExecutables, false));
            view.BindData(new[] {
                new ACEvent(new DateTime(2026, 12, 14, 9, 0, 0), "alice", 9000, "PC1", 42, "calc.exe", "%WINDIR%", @"C:\Windows", null, 10, "1.0",
                    "1.0", "Calculator", "Maker", "Maker", "Calculator", "explorer.exe", null, null, null, 1, "Deny", false, "owner", "Denied", null, null, null, null, null, null, 0, 0, 0)
            }.ToACEventViewModel());

            // gdEvents and DoExport are private, so they are reached by reflection. Renaming
            // either one breaks this test at run time, not at compile time.
            var grid = (STGrid)typeof(EventsGridView).GetField("gdEvents", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            string file = Path.GetTempFileName();
            try {
                typeof(ExportDataDialog).GetMethod("DoExport", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new ExportDataDialog(grid, (STGridView)grid.MainView), new object[] { file });

                var lines = File.ReadAllLines(file);
                // Two lines in all: the header with column captions such as Machine Name, then the
                // single event row with its machine and user.
                Assert.Equal(2, lines.Length);
                Assert.Contains("Machine Name", lines[0]);
                Assert.Contains("PC1", lines[1]);
                Assert.Contains("alice", lines[1]);
            }
            finally {
                File.Delete(file);
            }
        }
    }
}
