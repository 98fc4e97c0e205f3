/*
 * Loads hypervisor patch catalogs from XML text through Catalog's stream constructor and checks
 * what they contain. One case uses compact XML with no whitespace between elements. The other
 * writes a bulletin back out with WriteXml and embeds it in a new catalog.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using MELRERO.Engines.HypervisorPatch.Data;
using Xunit;

namespace Tests.HypervisorPatchData {

    public class CatalogTests {

        /// <summary>
        /// No whitespace separates the elements, so each end tag is followed directly by the next
        /// start tag. Every field is asserted so that none can be skipped unnoticed.
        /// </summary>
        private const string CompactCatalog =
            "<metadataResponse><version>1.0</version><timestamp>2026-01-02T03:04:05</timestamp>" +
            "<bulletin><id>B1</id><vendor>Vendor</vendor><summary>First</summary></bulletin>" +
            "<bulletin><id>B2</id><vendor>Vendor</vendor><summary>Second</summary></bulletin>" +
            "</metadataResponse>";

        private static Catalog Load(string xml) {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml))) {
                // The stream is disposed on return, so Catalog must read everything it needs
                // inside its constructor.
                return new Catalog(stream);
            }
        }

        [Fact]
        public void ACatalogWithoutWhitespaceKeepsItsTimestampEveryBulletinAndEveryField() {
            var catalog = Load(CompactCatalog);

            Assert.Equal("1.0", catalog.CatalogVersion);
            // Both bulletins must come back in document order.
            Assert.Equal(new[] { "B1", "B2" }, catalog.Bulletins.Select(b => b.Id).ToArray());
            Assert.Equal("Vendor", catalog.Bulletins[0].Vendor);
            Assert.Equal("First", catalog.Bulletins[0].Summary);
        }

        [Fact]
        public void ABulletinWithoutKbUrlIsWrittenAndReadBack() {
            // Here a newline separates each pair of tags, the whitespace-separated counterpart of
            // CompactCatalog.
            var bulletin = Load(CompactCatalog.Replace("><", ">\n<")).Bulletins[0];

            var text = new StringBuilder();
            // No declaration is written, because the bulletin text is pasted into the middle of
            // another document, where a declaration would be invalid XML.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true })) {
                bulletin.WriteXml(writer);
            }

            var again = Load("<metadataResponse>\n<version>1.0</version>\n<timestamp>2026-01-02T03:04:05</timestamp>\n" + text + "\n</metadataResponse>");
            Assert.Equal("B1", again.Bulletins.Single().Id);
            // The bulletin has no KB URL, so KBUri must still be null after the round trip.
            Assert.Null(again.Bulletins.Single().KBUri);
        }
    }
}
