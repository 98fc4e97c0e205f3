/*
 * Round-trips a configuration through its XML: a caption set on a fresh instance must still be
 * there when the manager builds a new instance from that XML.
 */
using AM;
using ValroTro.Aom.BranchManagement;
using Xunit;

namespace Tests.AMModel {

    public class ConfigurationManagerTests {

        [Fact]
        public void AConfigurationMadeFromXmlKeepsTheSettingsGivenInIt() {
            IBranchManager manager = new AM.ObjectModel.DataStructureManagers.ConfigurationManager();
            var given = (Configuration)manager.ManufactureInstance();
            given.MessageSettings.AccessRestrictedMessageCaption = "Ask the service desk";

            var made = (Configuration)manager.ManufactureInstance(given.Xml);

            Assert.Equal("Ask the service desk", made.MessageSettings.AccessRestrictedMessageCaption);
        }
    }
}
