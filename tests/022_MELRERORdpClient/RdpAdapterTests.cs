/*
 * Checks that RdpAdapter.ProcessCommands refuses an unrecognised command with
 * InvalidOperationException whose message quotes that command.
 */
using System;
using MELRERO.RdpClient;
using Xunit;

namespace Tests.RdpClient {

    public class RdpAdapterTests {

        [Fact]
        public void AnUnknownCommandIsRefused() {
            var error = Assert.Throws<InvalidOperationException>(() => RdpAdapter.ProcessCommands(new[] { "-connect", "host" }));
            Assert.Equal("Unknown command '-connect'", error.Message);
        }
    }
}
