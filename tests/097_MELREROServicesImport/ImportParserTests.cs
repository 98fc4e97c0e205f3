/*
 * Calls two non-public static import routines by reflection through the assembly that holds
 * ACEventDto. The software inventory parser must still read a product that follows an empty
 * location element. The application control adapter must carry the machine name over to the
 * ACEvent it builds.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.Engines.ResultEntities.Asset;
using MELRERO.Services.Import.ApplicationControl;
using Xunit;

namespace Tests.ServicesImport {

    public class ImportParserTests {

        /// <summary>
        /// Resolves the type by full name in ACEventDto's assembly. A wrong type or method name
        /// gives null and makes the call throw.
        /// </summary>
        static object Call(string type, string method, params object[] args) =>
            typeof(ACEventDto).Assembly.GetType(type).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void SoftwareAfterALocationWithoutProductsIsStillRead() {
            // The first location is empty and self-closing; the product inside the second location
            // is the one that must still be read.
            const string xml = "<Object><location/><location><product name='{1}'>" +
                "<data id='DisplayName' val='Editor'/><data id='DisplayVersion' val='2.1'/></product></location></Object>";
            using (var reader = XmlReader.Create(new StringReader(xml))) {
                var software = (List<SoftwareDto>)Call("MELRERO.Services.Import.Serializers.SoftwareInventoryParser", "Parse", reader);

                Assert.Equal("Editor", Assert.Single(software).Name);
            }
        }

        [Fact]
        public void AnApplicationControlEventKeepsItsMachineName() {
            var dto = new ACEventDto { MachineName = "PC1", UserName = "alice", EventId = 9000 };

            var acEvent = (ACEvent)Call("MELRERO.Services.Import.ApplicationControl.ACResultAdapter", "ToACEvent", dto);

            Assert.Equal("PC1", acEvent.MachineName);
        }
    }
}
