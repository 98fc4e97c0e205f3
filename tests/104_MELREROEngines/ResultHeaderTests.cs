/*
 * Round-trips a tagged binary header through a stream and checks typed reads, missing-tag
 * behaviour and the error on truncated input. A second test builds a site from another site's URI
 * and reads its parts back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MELRERO.Engines;
using Xunit;

namespace Tests.Engines {

    public class ResultHeaderTests {

        [Fact]
        public void AHeaderReadsBackAndLeavesTheStreamAtThePayload() {
            var agent = Guid.NewGuid();
            var header = new BinaryHeader();
            header.Add(BinaryHeaderTag.AgentId, new BinaryHeaderValue(agent));
            header.Add(BinaryHeaderTag.AgentMachineName, new BinaryHeaderValue("node1"));

            var stream = new MemoryStream();
            BinaryHeader.Write(header, stream);
            // A payload byte written after the header; reading 42 back afterwards shows that Read
            // consumed exactly the header.
            stream.WriteByte(42);
            stream.Position = 0;

            var read = BinaryHeader.Read(stream);
            Assert.Equal(agent, read.Get(BinaryHeaderTag.AgentId).AsGuid());
            Assert.Equal("node1", read.Get(BinaryHeaderTag.AgentMachineName).AsString());
            // For an absent tag, TryGet returns null while Get throws KeyNotFoundException.
            Assert.Null(read.TryGet(BinaryHeaderTag.ScanId));
            Assert.Throws<KeyNotFoundException>(() => read.Get(BinaryHeaderTag.ScanId));
            Assert.Equal(42, stream.ReadByte());

            // Keeps only the first 5 written bytes. Read must raise FormatException for this
            // cut-off header rather than return partial data.
            Assert.Throws<FormatException>(() => BinaryHeader.Read(new MemoryStream(stream.ToArray(), 0, 5)));
        }

        [Fact]
        public void ASiteUriNamesItsTypeIdentifierAndParameters() {
            // The inner site is used only for its Uri. Parsing that Uri must recover the name,
            // identifier and port parameter, and the 'console' type makes IsConsole true.
            var site = new Site(new Site("Console 1", "console", "abc", new Dictionary<string, string> { ["port"] = "4155" }).Uri);
            Assert.Equal(("Console 1", "abc", "4155"), (site.Name, site.Identifier, site.FindParameter("port")));
            Assert.True(site.IsConsole());
            Assert.False(site.IsAgent());
        }
    }
}
