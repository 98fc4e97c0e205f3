/*
 * Checks two console monitor proxies. An error passed to DeployInitializationMonitorProxy.OnError
 * must reach each subscribed ErrorOccurred handler. An info progress message given to
 * PowerStateDeployMonitorProxy must be kept for GetProgressMessages while its active, completed
 * and failed counts stay zero.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using MELRERO.PSModule.Protect;
using MELRERO.PSModule.Protect.Power;
using MELRERO.Services.Interfaces.Console.Power;
using Xunit;

namespace Tests.PSModuleProtect {

    public class DeployInitializationMonitorProxyTests {

        [Fact]
        public void AnErrorReachesEveryErrorOccurredHandler() {
            var proxy = new DeployInitializationMonitorProxy();
            var messages = new ConcurrentBag<String>();
            // A countdown of two, one per handler, together with a thread-safe bag lets the test
            // wait up to 10 seconds for handlers that may not run on the calling thread.
            using (var received = new CountdownEvent(2)) {
                proxy.ErrorOccurred += (sender, e) => { messages.Add(e.Message); received.Signal(); };
                proxy.ErrorOccurred += (sender, e) => { messages.Add(e.Message); received.Signal(); };

                proxy.OnError("Download failed.");

                Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(new[] { "Download failed.", "Download failed." }, messages.ToArray());
            }
        }
    }

    public class PowerStateDeployMonitorProxyTests {

        [Fact]
        public void AnInfoMessageReachesTheCallerWithoutChangingTheCounts() {
            var proxy = new PowerStateDeployMonitorProxy();
            var message = new PowerStateDeployMessage(PowerStateDeployStatusType.Info, Guid.NewGuid(), Guid.NewGuid(), "lab", "host1", null, "Waiting for the agent.");

            proxy.OnProgress(new PowerStateDeployEventArgs(message));

            Assert.Equal("Waiting for the agent.", Assert.Single(proxy.GetProgressMessages()).Message);
            Assert.Equal(0, proxy.Active + proxy.Completed + proxy.Failed);
        }
    }
}
