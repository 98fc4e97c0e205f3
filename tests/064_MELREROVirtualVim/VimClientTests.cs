/*
 * Checks that VimClient reports a failed connection with its error code and server name, refuses
 * member access afterwards and rejects bad constructor arguments. ConnectAsync is awaited before
 * any member is read, so the NotConnected case follows the failed connect.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Security;
using MELRERO.Virtual.Vim;
using Xunit;

namespace Tests.VirtualVim {

    public class VimClientTests {

        private static Credential Administrator() {
            var password = new SecureString();
            password.AppendChar('x');
            return new Credential("root", password.ToSecureData());
        }

        [Fact]
        public async Task AServerThatCannotBeReachedFailsTheConnectionWithACommunicationError() {
            // Binding to port 0 lets the operating system pick a free port. Stopping the listener
            // at once leaves a port with nothing listening, so the connection attempt fails.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Int32 closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var client = new VimClient("127.0.0.1", closedPort, Administrator(), new Byte[20], TimeSpan.FromSeconds(5));
            var ex = await Assert.ThrowsAsync<VirtualServerConnectionException>(() => client.ConnectAsync(CancellationToken.None));
            Assert.Equal((VirtualServerErrorCode.HostCommunicationError, "127.0.0.1"), (ex.ErrorCode, ex.ServerName));

            // After the failed connect, reading Title throws with NotConnected instead of
            // returning a value.
            var notConnected = Assert.Throws<VirtualServerConnectionException>(() => client.Title);
            Assert.Equal(VirtualServerErrorCode.NotConnected, notConnected.ErrorCode);
            // Port 0 together with a null byte array fails during construction, before any connect
            // is tried.
            Assert.Throws<VirtualServerConnectionException>(() => new VimClient("127.0.0.1", 0, Administrator(), null, TimeSpan.FromSeconds(5)));
        }
    }
}
