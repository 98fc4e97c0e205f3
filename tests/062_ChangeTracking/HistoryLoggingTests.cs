/*
 * Checks two change-tracking behaviours. The first is the log statement manager filling a template
 * from a statements file on disk. The second is the change-set helper comparing old and new
 * property maps. InitResourceManager must be called with the folder before GetStatement, because
 * the statement text comes only from the file written there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChangeTracking.HistoryLogging;
using Xunit;

namespace Tests.ChangeTracking {

    public class HistoryLoggingTests {

        [Fact]
        public void ATemplateThatNamesATokenTwiceGetsTheValueInBothPlaces() {
            // The log statements file as InitLogStatementManager reads it, here from a temporary folder.
            string folder = Path.Combine(Path.GetTempPath(), "LogResources-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The file name joins the base name later passed to InitResourceManager with a culture
            // and .xml. The Category id and Statement name are the keys GetStatement looks up.
            File.WriteAllText(Path.Combine(folder, "LogStatements.en-US.xml"),
                "<LogStatements><CommonPropertiesMap/><Category id='Tests.Printer'>" +
                "<Statement name='Add' value='$(Name) was added and $(Name) is shared' /></Category></LogStatements>");
            CachedLogResourceManager.InitResourceManager(folder, "LogStatements");

            // The category and HistoryStatement.Add select the Statement element. Both $(Name)
            // tokens are replaced by the change set's NewValue, so the text reads "Printer 2"
            // twice.
            string statement = LogStatementManager.GetStatement("Tests.Printer", HistoryStatement.Add,
                new ChangeSet { Name = "Name", NewValue = "Printer 2", Operation = Operation.ValueAdded });

            Assert.Equal("Printer 2 was added and Printer 2 is shared", statement);
        }

        [Fact]
        public void NotesEmptiedToNullAreLoggedAsModified() {
            // The same key goes from a text to null, and this gives exactly one change set. Its
            // operation must be ValueModified, so a null new value is treated as a changed value
            // and not as a removal.
            var changes = ChangeSetHelper.GetChangeSetMap(
                new Dictionary<string, string> { { "Notes", "Check the share first" } },
                new Dictionary<string, string> { { "Notes", null } }).ToList();

            var notes = Assert.Single(changes);
            Assert.Equal(Operation.ValueModified, notes.Operation);
        }
    }
}
