/*
 * Loads the protect engine orchestrator component from Parts.dll into a fresh host. It checks that
 * starting the component registers an orchestrator service the host can return.
 */
using System;
using System.Threading;
using MELRERO.Console.Client.Engines;
using MELRERO.Host;
using Xunit;

namespace Tests.Engines {

    public class EngineOrchestratorTests {

        [Fact]
        public void StartedComponentHandsItsOrchestratorToTheHost() {
            // The working directory is moved to the test binaries' folder, so the relative name
            // "Parts.dll" is looked up there.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var host = new HostRuntime();
            using (IHostedComponent component = ComponentManager.LoadComponentAndStartAsync("Parts.dll", "MELRERO.Services.Engines.Protect.EngineOrchestratorComponent", host, CancellationToken.None).Result) {
                Assert.NotNull(component);
                // The API queues and cancels engine commands through the orchestrator it finds in the host.
                Assert.NotNull(host.GetService<IOrchestrator>());
            }
        }
    }
}
