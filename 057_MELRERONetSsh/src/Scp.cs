using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
    /// Provides a variety of facility to carry our SSH_FXP_* operation with SCP
    /// </summary>
    public sealed class Scp : IDisposable
    {
        private const int InterruptedErrorCode = 301;
        private readonly ConnectionConfiguration _connectionConfiguration;
        private readonly List<ErrorInformation> _errorInformationCollection;
        private readonly nsoftware.IPWorksSSH.Scp _scp;

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.Scp"/> class.
        /// </summary>
        /// <param name="connectionConfiguration">The connection configuration.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="connectionConfiguration"/> parameter is null.
        /// </exception>
        public Scp(ConnectionConfiguration connectionConfiguration)
        {
            Argument.NotNull(connectionConfiguration, nameof(connectionConfiguration));

            _connectionConfiguration = connectionConfiguration;
            _errorInformationCollection = new List<ErrorInformation>();
            _scp = new nsoftware.IPWorksSSH.Scp
            {
                RuntimeLicense = IPWorksLicense.Value, 
                Overwrite = true
            };
            _scp.Config("AbsoluteTimeout=true");

            _scp.OnError += ScpOnError;
            _scp.OnSSHServerAuthentication += ScpOnErrorOnSshServerAuthentication;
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
            if (!_scp.Connected)
            {
                try
                {
                    Trace.Out().Verbose(
                        "Scp: Connecting to {0}",
                        _connectionConfiguration.HostNameOrAddress);
                    _scp.SSHUser = _connectionConfiguration.Credential.UserName;
                    using (SecureString password = _connectionConfiguration.Credential.Password.FromSecureData())
                    {
                        _scp.SSHPassword = new string(password.ToClearTextCharArray());
                    }
                    _scp.SSHLogon(_connectionConfiguration.HostNameOrAddress, _connectionConfiguration.Port);
                }
                catch (IPWorksSSHScpException exception)
                {
                    throw new SshLogOnException(Properties.Resources.SshConnectionError, exception);
                }
            }
        }

        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        public void Disconnect()
        {
            if (_scp.Connected)
            {
                Trace.Out().Verbose(
                    "Scp: Disconnecting from {0}",
                    _connectionConfiguration.HostNameOrAddress);
                _scp.SSHLogoff();
            }
        }

        /// <summary>
        /// Downloads a file from remote SSH server to given stream.
        /// </summary>
        /// <param name="remoteFilePath">The full path of file on remote SSH server.</param>
        /// <param name="destination">The stream to save downloaded files.</param>
        /// <param name="timeout">
        /// A value that specifies the amount of time after which the operation will time out.
        /// Specifies <see cref="System.Threading.Timeout.InfiniteTimeSpan"/> to wait indefinitely.
        /// </param>
        /// <param name="cancellationToken">The signal to request the cancellation</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="remoteFilePath"/> parameter is null.
        /// -or-
        /// The <paramref name="destination"/> parameter is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="remoteFilePath"/> parameter is an empty string ("").
        /// </exception>
        /// <exception cref="System.OperationCanceledException">
        /// User cancel the operation through the cancellation token.
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshException">
        /// One of the following conditions was encountered:
        /// <list type="bullet">
        /// <item>An error occurs due to transferring file on the remote SSH server.</item>
        /// <item>The operation has timed out.</item>
        /// </list>
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshLogOnException">
        /// An error occurs due to logging to the remote ssh server.
        /// </exception>
        public void Download(
            string remoteFilePath,
            Stream destination,
            TimeSpan timeout,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(remoteFilePath, nameof(remoteFilePath));
            Argument.NotNull(destination, nameof(destination));

            _scp.Timeout = (int) Math.Ceiling(timeout.TotalSeconds);
            _errorInformationCollection.Clear();
            using (cancellationToken.Register(
                () =>
                {
                    Trace.Out().Verbose(
                        "Scp: User requested cancel upload to {0}",
                        _connectionConfiguration.HostNameOrAddress);
                    _scp.Interrupt();
                }))
            {
                cancellationToken.ThrowIfCancellationRequested();
                Connect();
                _scp.RemoteFile = remoteFilePath;
                _scp.SetDownloadStream(destination);
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    Trace.Out().Verbose(
                        "Scp: Downloading '{0}' to stream on {1}",
                        _scp.RemoteFile,
                        _connectionConfiguration.HostNameOrAddress);
                    _scp.Download();
                }
                catch (IPWorksSSHScpException exception)
                {
                    if (exception.Code == InterruptedErrorCode && cancellationToken.IsCancellationRequested)
                    {
                        throw new OperationCanceledException(Properties.Resources.ScpOperatorCanceled, exception);
                    }
                    throw new SshException(string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.ScpDownloadError_3,
                        exception.Code,
                        exception.Message,
                        _scp.RemoteFile), exception);
                }

                ValidateErrorInformation(
                    (sb, errorInfo) => 
                        sb.AppendFormat(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.ScpDownloadError_3,
                            errorInfo.Code,
                            errorInfo.Description,
                            _scp.RemoteFile));
            }
        }

        /// <summary>
        /// Uploads a file to remote SSH server.
        /// </summary>
        /// <param name="localPath">The full path of local file which needs to be uploaded.</param>
        /// <param name="remoteFolder">The full path of counterpart remote folder or UNC path.</param>
        /// <param name="timeout">
        /// A value that specifies the amount of time after which the operation will time out.
        /// Specifies <see cref="System.Threading.Timeout.InfiniteTimeSpan"/> to wait indefinitely.
        /// </param>
        /// <param name="cancellationToken">The signal to request the cancellation</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="localPath"/> parameter is null.
        /// -or-
        /// The <paramref name="remoteFolder"/> parameter is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="localPath"/> parameter is an empty string ("").
        /// -or-
        /// The <paramref name="remoteFolder"/> parameter is an empty string ("").
        /// </exception>
        /// <exception cref="System.OperationCanceledException">
        /// User cancel the operation through the cancellation token.
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshException">
        /// One of the following conditions was encountered:
        /// <list type="bullet">
        /// <item>An error occurs due to copy from existing file to remote file.</item>
        /// <item>The operation has timed out.</item>
        /// </list>
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshLogOnException">
        /// An error occurs due to logging to the remote ssh server.
        /// </exception>
        public void UploadFile(
            string localPath,
            string remoteFolder,
            TimeSpan timeout,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(localPath, nameof(localPath));
            Argument.NotNullOrEmpty(remoteFolder, nameof(remoteFolder));

            UploadFiles(new[] {localPath}, remoteFolder, timeout, cancellationToken);
        }

        /// <summary>
        /// Uploads files on the remote SSH server.
        /// </summary>
        /// <param name="localPaths">The full path of local files which needs to be uploaded.</param>
        /// <param name="remoteFolder">The full path of counterpart remote folder or UNC path</param>
        /// <param name="timeout">
        /// A value that specifies the amount of time after which the operation will time out.
        /// Specifies <see cref="System.Threading.Timeout.InfiniteTimeSpan"/> to wait indefinitely.
        /// </param>
        /// <param name="cancellationToken">The signal to request the cancellation</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="localPaths"/> list is null.
        /// -or-
        /// The <paramref name="remoteFolder"/> parameter is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="localPaths"/> list is empty.
        /// -or-
        /// The <paramref name="remoteFolder"/> parameter is an empty string ("").
        /// </exception>
        /// <exception cref="System.OperationCanceledException">
        /// The operation has been canceled by the user. 
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshException">
        /// One of the following conditions was encountered:
        /// <list type="bullet">
        /// <item>An error occurs due to copy from existing file to remote file.</item>
        /// <item>The operation has timed out. </item>
        /// </list>
        /// </exception>
        /// <exception cref="MELRERO.Net.Ssh.SshLogOnException">
        /// An error occurs due to logging to the remote ssh server.
        /// </exception>
        public void UploadFiles(
            IReadOnlyList<string> localPaths,
            string remoteFolder,
            TimeSpan timeout,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(localPaths, nameof(localPaths));
            Argument.NotNullOrEmpty(remoteFolder, nameof(remoteFolder));

            _scp.Timeout = (int)Math.Ceiling(timeout.TotalSeconds);
            _errorInformationCollection.Clear();
            using (cancellationToken.Register(
                () =>
                {
                    Trace.Out().Verbose(
                        "Scp: User requested cancel upload to {0}",
                        _connectionConfiguration.HostNameOrAddress);
                    _scp.Interrupt();
                }))
            {
                cancellationToken.ThrowIfCancellationRequested();
                Connect();
                string remotePath = remoteFolder;
                if (remoteFolder.Substring(remoteFolder.Length - 1, 1) != "/")
                {
                    remotePath += "/";
                }

                foreach (string localPath in localPaths)
                {
                    _scp.LocalFile = localPath;
                    _scp.RemoteFile = remotePath + Path.GetFileName(localPath);
                    try
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        Trace.Out().Verbose(
                            "Scp: Uploading '{0}' to '{1}' on {2}",
                            _scp.LocalFile,
                            _scp.RemoteFile,
                            _connectionConfiguration.HostNameOrAddress);
                        _scp.Upload();
                    }
                    catch (IPWorksSSHScpException exception)
                    {
                        if (exception.Code == InterruptedErrorCode && cancellationToken.IsCancellationRequested)
                        {
                            throw new OperationCanceledException(Properties.Resources.ScpOperatorCanceled, exception);
                        }
                        throw new SshException(string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.ScpCopyError_4,
                            exception.Code,
                            exception.Message,
                            _scp.LocalFile, 
                            _scp.RemoteFile), exception);
                    }

                    ValidateErrorInformation(
                        (sb, errorInfo) =>
                        sb.AppendFormat(CultureInfo.CurrentCulture, Properties.Resources.ScpCopyError_4, errorInfo.Code, errorInfo.Description, _scp.LocalFile, _scp.RemoteFile));
                }
            }
        }

        /// <summary>
        /// Releases all of the resources used by this <see cref="MELRERO.Net.Ssh.Scp"/>.
        /// </summary>
        public void Dispose()
        {
            if (_scp != null)
            {
                Disconnect();

                _scp.OnError -= ScpOnError;
                _scp.OnSSHServerAuthentication -= ScpOnErrorOnSshServerAuthentication;
                _scp.Dispose();
            }
        }

        // Event handler: OnError
        private void ScpOnError(object sender, ScpErrorEventArgs e)
        {
            _errorInformationCollection.Add(new ErrorInformation(e.ErrorCode, e.Description));
        }

        // Event handler: OnSSHServerAuthentication
        // The host's first key is recorded and a changed one refused, which fails the log on
        private void ScpOnErrorOnSshServerAuthentication(object sender, ScpSSHServerAuthenticationEventArgs e)
        {
            e.Accept = KnownHosts.Accept(_connectionConfiguration.HostNameOrAddress, _connectionConfiguration.Port, e.KeyAlgorithm, e.Fingerprint);
        }

        // If any error was reported during the operation, raise SshException describing all of them in one string
        private void ValidateErrorInformation(Action<StringBuilder, ErrorInformation> formatError)
        {
            if (_errorInformationCollection.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (ErrorInformation errorInfo in _errorInformationCollection)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(", ");
                    }
                    formatError(builder, errorInfo);
                }
                throw new SshException(builder.ToString());
            }
        }
    }
}
