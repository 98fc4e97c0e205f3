/*
 * Writes a temporary agent manifest into the data files folder, reloads the catalog and checks
 * which Linux agent installer is picked for a platform. Afterwards it removes the manifest,
 * removes the folder too if the test made it, and reloads again.
 */
using System.IO;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Engines;
using Xunit;
using Platform = MELRERO.Data.Services.Machines.Platform;

namespace Tests.BusinessObjects {

    public class ProtectCatalogTests {

        /// <summary>A Linux machine of release 8.4 gets the one-time agent installer of major version 8 from the manifest.</summary>
        [Fact]
        public void ALinuxAgentInstallerIsPickedByThePlatformsMajorRelease() {
            // Remembered so that the finally block deletes the folder only when this test created
            // it.
            bool folderExisted = Directory.Exists(STEnvironment.DataFilesDirectory);
            Directory.CreateDirectory(STEnvironment.DataFilesDirectory);
            File.WriteAllText(ProtectCatalog.ManifestPath, string.Format(
                "<manifest><File key=\"AGENT-REDHAT-7-{0}\" name=\"agent-el7.bin\" /><File key=\"AGENT-REDHAT-8-{0}\" name=\"agent-el8.bin\" /></manifest>",
                Architecture.x64));
            ProtectCatalog.Refresh();
            try {
                var platform = new Platform(OSType.Linux, Architecture.x64, ProtectCatalog.RedhatDistributionName, "8.4");

                // Release 8.4 has major version 8, so the AGENT-REDHAT-8 key and agent-el8.bin are
                // expected rather than the el7 entry.
                Assert.Equal("agent-el8.bin", ProtectCatalog.GetPlatformAgentInstaller(platform).Name);
            } finally {
                File.Delete(ProtectCatalog.ManifestPath);
                if (!folderExisted)
                    Directory.Delete(STEnvironment.DataFilesDirectory);
                // Reloaded after the delete so that later tests do not see this manifest's
                // entries.
                ProtectCatalog.Refresh();
            }
        }
    }
}
