/*
 * Checks that DeployInitializationMonitorProxy.OnError raises ErrorOccurred for every subscribed
 * handler, passing each the message it was given.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using MELRERO.PSModule.Protect;
using Xunit;

namespace Tests.PSModuleProtect {

    public class DeployInitializationMonitorProxyTests {

        [Fact]
        public void AnErrorReachesEveryErrorOccurredHandler() {
            var proxy = new DeployInitializationMonitorProxy();
            var messages = new ConcurrentBag<String>();
            // Counts down from two, one signal per handler, so the wait succeeds only after both
            // have run, even if the event is raised on another thread.
            using (var received = new CountdownEvent(2)) {
                proxy.ErrorOccurred += (sender, e) => { messages.Add(e.Message); received.Signal(); };
                proxy.ErrorOccurred += (sender, e) => { messages.Add(e.Message); received.Signal(); };

                proxy.OnError("Download failed.");

                Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
                // Both entries hold the same text, so the unspecified order of
                // ConcurrentBag.ToArray does not matter.
                Assert.Equal(new[] { "Download failed.", "Download failed." }, messages.ToArray());
            }
        }
    }
}
