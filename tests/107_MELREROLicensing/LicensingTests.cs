/*
 * Checks licensing with no verified licence present. After Refresh the console must be
 * unregistered, with no deployment seats, application control off and the content subscription
 * expired. Trial activation against a local address must fail with a no-activations error, an
 * empty offline file must yield null, and a missing file must throw.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Common;
using Xunit;
using ProtectLicensing = MELRERO.Licensing.Protect.Licensing;

namespace Tests.Licensing {

    public class LicensingTests {

        [Fact]
        public void WithoutAVerifiedLicenceTheConsoleIsUnregisteredWithNoSeats() {
            // Refresh runs first so the static properties below reflect the current licence state.
            ProtectLicensing.Refresh();
            Assert.True(ProtectLicensing.IsUnregistered);
            Assert.Equal(0, ProtectLicensing.DeploymentMaximumSeats);
            Assert.False(ProtectLicensing.ApplicationControlEnabled);
            Assert.True(ProtectLicensing.IsContentSubscriptionExpired);
        }

        [Fact]
        public async Task TheActivationServiceRefusesKeysTrialsAndOfflineFiles() {
            var trial = await Assert.ThrowsAsync<LicensingException>(() => LicenseClient.ActivateTrialAsync(new Uri("http://127.0.0.1/activate"), null, CancellationToken.None));
            Assert.Equal(ErrorNumber.NoActivationsAvailable, trial.ErrorNumber);

            String file = Path.GetTempFileName();
            try {
                // GetTempFileName creates an empty file, so this checks the empty-content case.
                Assert.Null(LicenseClient.ActivateOffline(file));
            }
            finally {
                File.Delete(file);
            }
            // The file was deleted just above, so the same path now names a missing file.
            Assert.Throws<FileNotFoundException>(() => LicenseClient.ActivateOffline(file));
        }
    }
}
