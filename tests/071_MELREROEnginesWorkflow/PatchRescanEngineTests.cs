/*
 * Runs PatchRescanEngine on a serialized rescan of one machine with one patch item, inside a fresh
 * temporary working folder. It checks that the engine writes one deployment status file into the
 * arrivals queue when the scanner cannot be created.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Serialization;
using MELRERO.Engines.Workflow.Patch;
using Xunit;

namespace Tests.EnginesWorkflow {

    public class PatchRescanEngineTests {

        [Fact]
        public async Task ARescanWhoseScannerCannotBeCreatedReportsItsMachineUnableToVerify() {
            var machine = MELRERO.Services.Interfaces.Engines.ResolvableEntity.ToSerializationEntity(
                new MELRERO.Engines.MachineResolver.ResolvableMachine("pc1", "corp", null, ConnectionMethod.Inherit));
            var command = new PatchRescanCommand(
                new[] { new RescanMachine(machine, new[] { new RescanItem("MS01-001", 1, null, null, "Windows", "KB1", "SP1") }, 7, 3, Guid.NewGuid(), false) },
                new PatchGeneralOptions(false, new string[0], false, 10, 10, "", 1, "WindowsPatchData.zip"), 1, TimeSpan.FromSeconds(1));
            // The current directory is switched to this folder so that the queue is looked for
            // under it. The previous directory is restored and the folder deleted in the finally
            // block.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), previous = Environment.CurrentDirectory;
            string queue = Path.Combine(folder, "Data", "Arrivals", "MachineDeploymentStatus", "Xml");
            Directory.CreateDirectory(queue);
            Environment.CurrentDirectory = folder;
            try {
                // The scan engine is not part of this build, so the scanner cannot be created.
                await PatchRescanEngine.RunAsync(CommandSerializer.Serialize(command, DataProtectionScope.CurrentUser), CancellationToken.None);

                // One file means one status record, for the single machine that could not be
                // verified.
                Assert.Single(Directory.GetFiles(queue));
            } finally {
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }
    }
}
