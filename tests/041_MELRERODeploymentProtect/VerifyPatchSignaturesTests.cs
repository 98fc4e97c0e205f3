/*
 * Checks that VerifyPatchSignatures treats two entries whose file names differ only in case as one
 * file. Both entries go through VerifyAndRecordResultsAsync, and their shared result here leaves
 * none of them deployable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using Xunit;

namespace Tests.DeploymentProtect {

    public class VerifyPatchSignaturesTests {

        [Fact]
        public async Task EntriesNamingOneFileInDifferentCaseShareItsResult() {
            var entries = new[] { Entry("Patch.exe", 1), Entry("PATCH.EXE", 2) };

            var deployable = await new VerifyPatchSignatures(Guid.Empty, Path.GetTempPath()).VerifyAndRecordResultsAsync(entries, null, CancellationToken.None);

            Assert.Empty(deployable);
        }

        /// <summary>
        /// Builds an entry without a database. The Patch is allocated without running a constructor
        /// and given only its private base file name. The deployment row is bound with no
        /// credentials, and the entry's non-public constructor is invoked through reflection.
        /// </summary>
        private static PatchDeploymentEntry Entry(string fileName, int machineId) {
            var patch = (Patch)FormatterServices.GetUninitializedObject(typeof(Patch));
            typeof(Patch).GetField("_baseFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(patch, fileName);
            var row = new PatchDeploymentInformationAccessor();
            // Machine id, smach id and DsilID all take the given number, so the two entries stand
            // for two different machines.
            row._data.MachineId = row._data.SmachId = machineId;
            row._data.SmachMachineType = 0;
            row._data.DsilID = machineId;
            var information = PatchDeploymentInformation.Bind(new[] { row }, new Dictionary<int, EnvelopedCmsUserCredential>()).Single();
            return (PatchDeploymentEntry)Activator.CreateInstance(typeof(PatchDeploymentEntry), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { patch, information, new DownloadablePatch(fileName, ContentCultureInfo.AllLanguages, 0, null, null) }, null);
        }
    }
}
