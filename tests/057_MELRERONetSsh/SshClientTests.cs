/*
 * Checks that Sexec.ExecuteCommand and Scp.Download both throw SshLogOnException when nothing
 * listens on the target port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using MELRERO.Core.Security;
using MELRERO.Net.Ssh;
using Xunit;

namespace Tests.NetSsh {

    public class SshClientTests {

        [Fact]
        public void AHostThatCannotBeReachedFailsTheLogOn() {
            // Port 0 gets a free port from the system; stopping the probe leaves that port with no
            // listener, so the connection is refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Int32 closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var password = new SecureString();
            password.AppendChar('x');
            // The password is built as a SecureString and converted with ToSecureData, the form
            // Credential takes.
            var configuration = new ConnectionConfiguration("127.0.0.1", closedPort, new Credential("root", password.ToSecureData()));

            using (var sexec = new Sexec(configuration))
                Assert.Throws<SshLogOnException>(() => sexec.ExecuteCommand("uname", TimeSpan.FromSeconds(5), CancellationToken.None, null));
            using (var scp = new Scp(configuration))
                Assert.Throws<SshLogOnException>(() => scp.Download("/etc/hostname", new MemoryStream(), TimeSpan.FromSeconds(5), CancellationToken.None));
        }
    }
}
