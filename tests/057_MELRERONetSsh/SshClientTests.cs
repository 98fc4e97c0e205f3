/*
 * Tests the SSH command and copy clients, Sexec and Scp. Both must raise SshLogOnException when
 * the port refuses connections. Their private server-authentication handlers, called through
 * reflection, must accept the first key a host presents and refuse a different key later. The
 * second test saves the known-hosts file and afterwards restores it, or deletes it if it did not
 * exist, so that recorded keys do not carry into other runs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Threading;
using MELRERO.Core.Security;
using MELRERO.Net.Ssh;
using Xunit;

namespace Tests.NetSsh {

    public class SshClientTests {

        [Fact]
        public void AHostThatCannotBeReachedFailsTheLogOn() {
            // Binding to port 0 makes the system pick a free loopback port. Stopping the listener
            // then leaves that port closed, so connections to it are refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Int32 closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var password = new SecureString();
            password.AppendChar('x');
            var configuration = new ConnectionConfiguration("127.0.0.1", closedPort, new Credential("root", password.ToSecureData()));

            using (var sexec = new Sexec(configuration))
                Assert.Throws<SshLogOnException>(() => sexec.ExecuteCommand("uname", TimeSpan.FromSeconds(5), CancellationToken.None, null));
            using (var scp = new Scp(configuration))
                Assert.Throws<SshLogOnException>(() => scp.Download("/etc/hostname", new MemoryStream(), TimeSpan.FromSeconds(5), CancellationToken.None));
        }

        [Fact]
        public void AHostKeyOtherThanTheFirstOneMetIsRefused() {
            var password = new SecureString();
            password.AppendChar('x');
            // A random host name means no key is already recorded for it, so the first key met is
            // new.
            var configuration = new ConnectionConfiguration("host-" + Guid.NewGuid().ToString("N"), new Credential("root", password.ToSecureData()));
            MethodInfo sexecCheck = typeof(Sexec).GetMethod("SexecOnErrorOnSshServerAuthentication", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo scpCheck = typeof(Scp).GetMethod("ScpOnErrorOnSshServerAuthentication", BindingFlags.Instance | BindingFlags.NonPublic);
            String knownHosts = File.Exists(KnownHosts.FilePath) ? File.ReadAllText(KnownHosts.FilePath) : null;
            try {
                using (var sexec = new Sexec(configuration))
                using (var scp = new Scp(configuration)) {
                    var first = new nsoftware.IPWorksSSH.SexecSSHServerAuthenticationEventArgs { KeyAlgorithm = "ssh-ed25519", Fingerprint = "first" };
                    var again = new nsoftware.IPWorksSSH.ScpSSHServerAuthenticationEventArgs { KeyAlgorithm = "ssh-ed25519", Fingerprint = "first" };
                    var changed = new nsoftware.IPWorksSSH.ScpSSHServerAuthenticationEventArgs { KeyAlgorithm = "ssh-ed25519", Fingerprint = "changed" };
                    // The key first met through Sexec is recorded, and Scp then checks against
                    // that record. This shows the two clients share the known-hosts record.
                    sexecCheck.Invoke(sexec, new Object[] { null, first });
                    scpCheck.Invoke(scp, new Object[] { null, again });
                    // Same algorithm with a different fingerprint, so this key must be refused.
                    scpCheck.Invoke(scp, new Object[] { null, changed });
                    Assert.True(first.Accept);
                    Assert.True(again.Accept);
                    Assert.False(changed.Accept);
                }
            }
            finally {
                if (knownHosts == null)
                    File.Delete(KnownHosts.FilePath);
                else
                    File.WriteAllText(KnownHosts.FilePath, knownHosts);
            }
        }
    }
}
