using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Threading;
using nsoftware.IPWorksSSH;
using MELRERO.Core;
using MELRERO.Core.Security;
using Properties = MELRERO.Net.Ssh.Properties;

namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// Provides a variety of facility to log on to the Linux computer with known user name and password and run Linux command, some examples of commands:
    /// ls -l, cp filename filename2 etc.
    /// </summary>
    public sealed class Sexec : IDisposable
    {
        private const int InterruptedErrorCode = 1033;
        private readonly ConnectionConfiguration _connectionConfiguration;
        private readonly List<ErrorInformation> _errorInformationCollection;
        private readonly nsoftware.IPWorksSSH.Sexec _sexec;
        private IProgress<SexecProgressMessage> _progress;

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.Sexec"/> class with connection configuratio.
        /// </summary>
        /// <param name="connectionConfiguration">The configuration that is used to connect to remote SSH Server.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="connectionConfiguration"/> parameter is null.
        /// </exception>
        public Sexec(ConnectionConfiguration connectionConfiguration)
        {
            Argument.NotNull(connectionConfiguration, nameof(connectionConfiguration));

            _connectionConfiguration = connectionConfiguration;
            _errorInformationCollection = new List<ErrorInformation>();
            _sexec = new nsoftware.IPWorksSSH.Sexec
            {
                RuntimeLicense = IPWorksLicense.Value
            };
            _sexec.Config("AbsoluteTimeout=true");

            _sexec.OnError += SexecOnError;
            _sexec.OnSSHServerAuthentication += SexecOnErrorOnSshServerAuthentication;
            _sexec.OnStderr += SexecOnStderr;
            _sexec.OnStdout += SexecOnStdout;
        }

        /// <summary>
        /// Gets the hostname or address.
        /// </summary>
        /// <value>The hostname or address.</value>
        public string HostnameOrAddress
        {
            get { return _connectionConfiguration.HostNameOrAddress; }
        }

        /// <summary>
        /// Connects to the service.
        /// </summary>
        /// <exception cref="MELRERO.Net.Ssh.SshLogOnException">An error occurs when connecting to remote SSH server.</exception>
        public void Connect()
        {
            if (!_sexec.Connected)
            {
                try
                {
                    Trace.Out().Verbose(
                        "Sexec: Connecting to {0}",
                        _connectionConfiguration.HostNameOrAddress);
                    _sexec.SSHUser = _connectionConfiguration.Credential.UserName;
                    using (SecureString password = _connectionConfiguration.Credential.Password.FromSecureData())
                    {
                        _sexec.SSHPassword = new string(password.ToClearTextCharArray());
                    }
                    _sexec.SSHLogon(_connectionConfiguration.HostNameOrAddress, _connectionConfiguration.Port);
                }
                catch (IPWorksSSHSexecException exception)
                {
                    throw new SshLogOnException(Properties.Resources.SshConnectionError, exception);
                }
            }
        }

        /// <summary>
        /// Disconnects from SSH Server.
        /// </summary>
        public void Disconnect()
        {
            if (_sexec.Connected)
            {
                Trace.Out().Verbose(
                    "Sexec: Disconnecting from {0}",
                    _connectionConfiguration.HostNameOrAddress);
                _sexec.SSHLogoff();
            }
        }

        /// <summary>
        /// Exec the command on the remote SSH server.
        /// </summary>
        /// <param name="command">The Linux command.</param>
        /// <param name="timeout">
        /// A value that specifies the amount of time after which the operation will time out.
        /// Specifies <see cref="System.Threading.Timeout.InfiniteTimeSpan"/> to wait indefinitely.
        /// </param>
        /// <param name="cancellationToken">The signal to request the cancellation.</param>
        /// <param name="progress">The progress task.</param>
        /// <returns>Returns the exit status of the Linux command.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="command"/> parameter is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="command"/> parameter is an empty string ("").
        /// </exception>
        /// <exception cref="System.OperationCanceledException">
        /// User cancel the operation through the cancellation token.
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshException">
        /// One of the following conditions was encountered:
        /// <list type="bullet">
        /// <item>An error occurs when executing command on the remote SSH server.</item>
        /// <item>The operation has timed out.</item>
        /// </list>
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshLogOnException">
        /// An error occurs when connecting to the remote ssh server.
        /// </exception>
        public int ExecuteCommand(string command, TimeSpan timeout, CancellationToken cancellationToken, IProgress<SexecProgressMessage> progress)
        {
            Argument.NotNullOrEmpty(command, nameof(command));

            _progress = progress;
            _sexec.Timeout = (int)Math.Ceiling(timeout.TotalSeconds);
            _errorInformationCollection.Clear();
            using (cancellationToken.Register(() =>
            {
                _sexec.Interrupt();
                Trace.Out().Verbose(
                    "Sexec: User requested cancel upload to {0}",
                    _connectionConfiguration.HostNameOrAddress);
            }))
            {
                cancellationToken.ThrowIfCancellationRequested();
                Connect();
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    Trace.Out().Verbose(
                        "Sexec: Executing remote command on {0}",
                        _connectionConfiguration.HostNameOrAddress);
                    _sexec.Execute(command);
                }
                catch (IPWorksSSHSexecException exception)
                {
                    if (exception.Code == InterruptedErrorCode && cancellationToken.IsCancellationRequested)
                    {
                        throw new OperationCanceledException(Properties.Resources.SexecOperatorCanceled, exception);
                    }
                    throw new SshException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.SexecCommandError_2, exception.Code, exception.Message), exception);
                }

                if (_errorInformationCollection.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (ErrorInformation errorInfo in _errorInformationCollection)
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(", ");
                        }
                        builder.AppendFormat(CultureInfo.CurrentCulture, Properties.Resources.SexecCommandError_2, errorInfo.Code, errorInfo.Description);
                    }
                    throw new SshException(builder.ToString());
                }
            }

            return _sexec.ExitStatus;
        }

        /// <summary>
        /// Releases all of the resources used by this <see cref="MELRERO.Net.Ssh.Sexec"/>.
        /// </summary>
        public void Dispose()
        {
            if (_sexec != null)
            {
                Disconnect();

                _sexec.OnError -= SexecOnError;
                _sexec.OnSSHServerAuthentication -= SexecOnErrorOnSshServerAuthentication;
                _sexec.OnStderr -= SexecOnStderr;
                _sexec.OnStdout -= SexecOnStdout;
                _sexec.Dispose();
            }
        }

        // Event handler: OnError
        private void SexecOnError(object sender, SexecErrorEventArgs e)
        {
            _errorInformationCollection.Add(new ErrorInformation(e.ErrorCode, e.Description));
        }

        // Event handler: OnSSHServerAuthentication
        // The host's first key is recorded and a changed one refused, which fails the log on
        private void SexecOnErrorOnSshServerAuthentication(object sender, SexecSSHServerAuthenticationEventArgs e)
        {
            e.Accept = KnownHosts.Accept(_connectionConfiguration.HostNameOrAddress, _connectionConfiguration.Port, e.KeyAlgorithm, e.Fingerprint);
        }

        // Event handler: OnStderr
        private void SexecOnStderr(object sender, SexecStderrEventArgs e)
        {
            _progress?.Report(new SexecProgressMessage(SexecProgressType.StandardError, e.Text));
        }

        // Event handler: OnStdout
        private void SexecOnStdout(object sender, SexecStdoutEventArgs e)
        {
            _progress?.Report(new SexecProgressMessage(SexecProgressType.StandardOut, e.Text));
        }
    }
}
