/*
 * Round-trips configurations through XML. Each test sets values on a new instance, passes its Xml
 * to a branch manager's ManufactureInstance and checks that the made instance carries the same
 * values.
 */
using ValroTro.Aom.BranchManagement;
using Xunit;

namespace Tests.UEMConfiguration {

    public class ConfigurationManagerTests {

        [Fact]
        public void AnAuditingConfigurationMadeFromXmlKeepsTheLogFileGivenInIt() {
            var given = Common.Auditing.Configuration.ManufactureInstance();
            given.SendToFileLog = true;
            given.LocalFileLogName = "C:\\Logs\\Events.csv";

            IBranchManager manager = new UEM.DataStructureManagers.AuditingConfigurationManager();
            // ManufactureInstance is reached through IBranchManager, so its result is cast back to
            // the auditing type.
            var made = (Common.Auditing.Configuration)manager.ManufactureInstance(given.Xml);

            Assert.True(made.SendToFileLog);
            Assert.Equal("C:\\Logs\\Events.csv", made.LocalFileLogName);
        }

        [Fact]
        public void AConfigurationMadeFromXmlKeepsTheSettingsGivenInIt() {
            var given = UEM.Configuration.ManufactureInstance();
            given.FriendlyName = "Sales desktops";
            given.TrackingEnabled = true;

            IBranchManager manager = new UEM.DataStructureManagers.ConfigurationManager();
            var made = (UEM.Configuration)manager.ManufactureInstance(given.Xml);

            Assert.Equal("Sales desktops", made.FriendlyName);
            // The test never sets ConfigurationID, so this equality shows that the generated id
            // also survives the trip.
            Assert.Equal(given.ConfigurationID, made.ConfigurationID);
            Assert.True(made.TrackingEnabled);
        }
    }
}
