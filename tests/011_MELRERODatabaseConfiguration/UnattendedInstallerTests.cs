/*
 * Checks that a quiet UnattendedInstaller run returns DbInstallStatus.Error, and does not throw,
 * when the SQL Server cannot be reached.
 */
using MELRERO.DatabaseConfiguration;
using Xunit;

namespace Tests.DatabaseSetup {

    public class UnattendedInstallerTests {

        [Fact]
        public void AQuietInstallOnAServerThatCannotBeReachedEndsInError() {
            // "localhost,1" uses SQL Server's host,port form to aim at port 1.
            var options = new InstallerOptions { SqlServerName = "localhost,1", DatabaseName = "Tests", CreateNew = true, IsQuietInstall = true };

            Assert.Equal(DbInstallStatus.Error, new UnattendedInstaller(options).InstallAsync().Result);
        }
    }
}
