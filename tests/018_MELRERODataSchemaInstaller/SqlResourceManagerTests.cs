/*
 * Checks that SqlResourceManager.ReadNextBatch splits a script on GO lines. It must skip the
 * leading comment-only batch and the empty batch between two GO lines, and return an empty string
 * at the end.
 */
using System.IO;
using MELRERO.Data.SchemaInstaller;
using Xunit;

namespace Tests.SchemaInstaller {

    public class SqlResourceManagerTests {

        [Fact]
        public void TwoGoLinesInARowDoNotGiveAnEmptyBatchMidScript() {
            var reader = new StringReader("-- header\r\nGO\r\nSELECT 1\r\nGO\r\nGO\r\nSELECT 2\r\nGO\r\n");

            Assert.Equal("SELECT 1", SqlResourceManager.ReadNextBatch(reader));
            Assert.Equal("SELECT 2", SqlResourceManager.ReadNextBatch(reader));
            // An empty string, not null, marks that no batch remains.
            Assert.Equal(string.Empty, SqlResourceManager.ReadNextBatch(reader));
        }
    }
}
