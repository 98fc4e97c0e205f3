// Stand-in for nsoftware.IPWorksSSH (a commercial SSH component library: remote execution and
// SCP), which no package registry serves. The components, members and events the callers use,
// handed on to the served SSH.NET package: SSHLogon opens an SSH session with the user and
// password set, Sexec runs a command (output through OnStdout/OnStderr, ExitStatus), Scp copies a
// file up or down. A failure raises the component's exception: code 1033 (Sexec) or 301 (Scp) when
// Interrupt stopped the operation (the command is cancelled, a copy stops at its next block), else
// SshError with SSH.NET's message.
using System;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace nsoftware.IPWorksSSH
{
    public class IPWorksSSHException : Exception
    {
        public IPWorksSSHException(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    public class IPWorksSSHSexecException : IPWorksSSHException
    {
        public IPWorksSSHSexecException(int code, string message) : base(code, message)
        {
        }
    }

    public class IPWorksSSHScpException : IPWorksSSHException
    {
        public IPWorksSSHScpException(int code, string message) : base(code, message)
        {
        }
    }

    public class ErrorEventArgsBase : EventArgs
    {
        public int ErrorCode { get; set; }

        public string Description { get; set; }
    }

    public class SSHServerAuthenticationEventArgsBase : EventArgs
    {
        public byte[] HostKey { get; set; }

        public string Fingerprint { get; set; }

        public string KeyAlgorithm { get; set; }

        public bool Accept { get; set; }
    }

    public class SexecErrorEventArgs : ErrorEventArgsBase
    {
    }

    public class ScpErrorEventArgs : ErrorEventArgsBase
    {
    }

    public class SexecSSHServerAuthenticationEventArgs : SSHServerAuthenticationEventArgsBase
    {
    }

    public class ScpSSHServerAuthenticationEventArgs : SSHServerAuthenticationEventArgsBase
    {
    }

    public class SexecStdoutEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    public class SexecStderrEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    /// <summary>Stand-in: the SSH session both components share, over an SSH.NET client.</summary>
    public abstract class SshComponent : IDisposable
    {
        /// <summary>The code of a failed connection, logon or transfer.</summary>
        public const int SshError = 1000;

        private volatile bool _interrupted;

        protected SshComponent()
        {
            Timeout = 60;
        }

        public string RuntimeLicense { get; set; }

        public string SSHUser { get; set; }

        public string SSHPassword { get; set; }

        /// <summary>Seconds an operation may take; 0 waits without limit.</summary>
        public int Timeout { get; set; }

        public bool Connected
        {
            get { return Client != null && Client.IsConnected; }
        }

        protected BaseClient Client { get; private set; }

        protected bool Interrupted
        {
            get { return _interrupted; }
        }

        protected TimeSpan TimeoutSpan
        {
            get { return Timeout > 0 ? TimeSpan.FromSeconds(Timeout) : System.Threading.Timeout.InfiniteTimeSpan; }
        }

        /// <summary>Sets a "name=value" configuration setting; returns the setting text.</summary>
        public string Config(string configurationString)
        {
            return configurationString;
        }

        public void SSHLogon(string sshHost, int sshPort)
        {
            SSHLogoff();
            var connection = new ConnectionInfo(sshHost, sshPort, SSHUser, new PasswordAuthenticationMethod(SSHUser, SSHPassword ?? string.Empty));
            if (Timeout > 0)
                connection.Timeout = TimeoutSpan;
            Client = CreateClient(connection);
            Client.HostKeyReceived += (sender, e) => e.CanTrust = AcceptHostKey(e.HostKey, e.FingerPrintSHA256, e.HostKeyName);
            Run(Client.Connect);
        }

        public void SSHLogoff()
        {
            if (Client != null)
            {
                Client.Dispose();
                Client = null;
            }
        }

        /// <summary>Stops the operation that runs: it ends with the component's interrupted code.</summary>
        public void Interrupt()
        {
            _interrupted = true;
            Stop();
        }

        public void Dispose()
        {
            SSHLogoff();
        }

        /// <summary>Stops the operation that runs: the session is closed.</summary>
        protected virtual void Stop()
        {
            if (Client != null && Client.IsConnected)
                Client.Disconnect();
        }

        protected abstract BaseClient CreateClient(ConnectionInfo connection);

        protected abstract bool AcceptHostKey(byte[] hostKey, string fingerprint, string keyAlgorithm);

        protected abstract Exception Error(int code, string message, bool interrupted);

        /// <summary>Runs an SSH.NET call; its failure is raised as the component's exception.</summary>
        protected void Run(System.Action operation)
        {
            _interrupted = false;
            if (Client == null)
                throw Error(SshError, "Not connected.", false);
            try
            {
                operation();
            }
            catch (Exception x) when (x is SshException || x is OperationCanceledException || x is SocketException || x is IOException || x is ObjectDisposedException || x is InvalidOperationException)
            {
                throw Error(SshError, x.Message, Interrupted);
            }
        }
    }

    /// <summary>Stand-in: remote command execution over SSH.</summary>
    public class Sexec : SshComponent
    {
        private volatile SshCommand _command;

        public event EventHandler<SexecErrorEventArgs> OnError;

        public event EventHandler<SexecSSHServerAuthenticationEventArgs> OnSSHServerAuthentication;

        public event EventHandler<SexecStderrEventArgs> OnStderr;

        public event EventHandler<SexecStdoutEventArgs> OnStdout;

        public int ExitStatus { get; private set; }

        public void Execute(string command)
        {
            Run(() =>
            {
                using (SshCommand sshCommand = _command = ((SshClient)Client).CreateCommand(command))
                {
                    sshCommand.CommandTimeout = TimeoutSpan;
                    try
                    {
                        sshCommand.Execute();
                    }
                    finally
                    {
                        _command = null;
                    }
                    ExitStatus = sshCommand.ExitStatus ?? -1;
                    if (sshCommand.Result.Length > 0)
                        OnStdout?.Invoke(this, new SexecStdoutEventArgs { Text = sshCommand.Result });
                    if (sshCommand.Error.Length > 0)
                        OnStderr?.Invoke(this, new SexecStderrEventArgs { Text = sshCommand.Error });
                }
            });
        }

        /// <summary>Stops the command that runs; the session stays open.</summary>
        protected override void Stop()
        {
            SshCommand command = _command;
            if (command != null)
                command.CancelAsync();
            else
                base.Stop();
        }

        protected override BaseClient CreateClient(ConnectionInfo connection)
        {
            return new SshClient(connection);
        }

        protected override bool AcceptHostKey(byte[] hostKey, string fingerprint, string keyAlgorithm)
        {
            var e = new SexecSSHServerAuthenticationEventArgs { HostKey = hostKey, Fingerprint = fingerprint, KeyAlgorithm = keyAlgorithm };
            OnSSHServerAuthentication?.Invoke(this, e);
            return e.Accept;
        }

        protected override Exception Error(int code, string message, bool interrupted)
        {
            return new IPWorksSSHSexecException(interrupted ? 1033 : code, message);
        }
    }

    /// <summary>Stand-in: file copy over SSH.</summary>
    public class Scp : SshComponent
    {
        private Stream _downloadStream;

        public event EventHandler<ScpErrorEventArgs> OnError;

        public event EventHandler<ScpSSHServerAuthenticationEventArgs> OnSSHServerAuthentication;

        public string RemoteFile { get; set; }

        public string LocalFile { get; set; }

        public bool Overwrite { get; set; }

        public void SetDownloadStream(Stream downloadStream)
        {
            _downloadStream = downloadStream;
        }

        public void Download()
        {
            Run(() =>
            {
                ((ScpClient)Client).OperationTimeout = TimeoutSpan;
                ((ScpClient)Client).Download(RemoteFile, _downloadStream);
            });
        }

        public void Upload()
        {
            Run(() =>
            {
                ((ScpClient)Client).OperationTimeout = TimeoutSpan;
                ((ScpClient)Client).Upload(new FileInfo(LocalFile), RemoteFile);
            });
        }

        /// <summary>The copy stops at its next block (closing the session here would block).</summary>
        protected override void Stop()
        {
        }

        protected override BaseClient CreateClient(ConnectionInfo connection)
        {
            var client = new ScpClient(connection);
            client.Downloading += (sender, e) => StopIfInterrupted();
            client.Uploading += (sender, e) => StopIfInterrupted();
            return client;
        }

        private void StopIfInterrupted()
        {
            if (Interrupted)
                throw new OperationCanceledException();
        }

        protected override bool AcceptHostKey(byte[] hostKey, string fingerprint, string keyAlgorithm)
        {
            var e = new ScpSSHServerAuthenticationEventArgs { HostKey = hostKey, Fingerprint = fingerprint, KeyAlgorithm = keyAlgorithm };
            OnSSHServerAuthentication?.Invoke(this, e);
            return e.Accept;
        }

        protected override Exception Error(int code, string message, bool interrupted)
        {
            return new IPWorksSSHScpException(interrupted ? 301 : code, message);
        }
    }
}
