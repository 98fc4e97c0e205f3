// Stand-in for nsoftware.IPWorksSSH (a commercial SSH component library: remote execution and
// SCP), which no package registry serves. A plain stand-in: the components and events the callers
// use, with no SSH protocol behind them, so SSHLogon fails with the component's exception (code
// 301, as for a connection that cannot be made) and no command or copy is ever run.
using System;
using System.IO;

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

    /// <summary>Stand-in: the parts of an SSH session component both components share.</summary>
    public abstract class SshComponent : IDisposable
    {
        /// <summary>The code the component reports when it cannot connect.</summary>
        public const int CannotConnect = 301;

        protected SshComponent()
        {
            Timeout = 60;
        }

        public string RuntimeLicense { get; set; }

        public string SSHUser { get; set; }

        public string SSHPassword { get; set; }

        public int Timeout { get; set; }

        public bool Connected { get; private set; }

        /// <summary>Sets a "name=value" configuration setting; returns the setting text.</summary>
        public string Config(string configurationString)
        {
            return configurationString;
        }

        public void SSHLogoff()
        {
            Connected = false;
        }

        public void Interrupt()
        {
        }

        public void Dispose()
        {
            Connected = false;
        }

        protected string NoClientMessage(string host, int port)
        {
            return string.Format("Cannot open an SSH session to {0}:{1}: this build has no SSH client.", host, port);
        }
    }

    /// <summary>Stand-in: remote command execution over SSH.</summary>
    public class Sexec : SshComponent
    {
        public event EventHandler<SexecErrorEventArgs> OnError;

        public event EventHandler<SexecSSHServerAuthenticationEventArgs> OnSSHServerAuthentication;

        public event EventHandler<SexecStderrEventArgs> OnStderr;

        public event EventHandler<SexecStdoutEventArgs> OnStdout;

        public int ExitStatus { get; private set; }

        public void SSHLogon(string sshHost, int sshPort)
        {
            throw new IPWorksSSHSexecException(CannotConnect, NoClientMessage(sshHost, sshPort));
        }

        public void Execute(string command)
        {
            throw new IPWorksSSHSexecException(CannotConnect, "Not connected.");
        }
    }

    /// <summary>Stand-in: file copy over SSH.</summary>
    public class Scp : SshComponent
    {
        public event EventHandler<ScpErrorEventArgs> OnError;

        public event EventHandler<ScpSSHServerAuthenticationEventArgs> OnSSHServerAuthentication;

        public string RemoteFile { get; set; }

        public string LocalFile { get; set; }

        public bool Overwrite { get; set; }

        public void SetDownloadStream(Stream downloadStream)
        {
        }

        public void SSHLogon(string sshHost, int sshPort)
        {
            throw new IPWorksSSHScpException(CannotConnect, NoClientMessage(sshHost, sshPort));
        }

        public void Download()
        {
            throw new IPWorksSSHScpException(CannotConnect, "Not connected.");
        }

        public void Upload()
        {
            throw new IPWorksSSHScpException(CannotConnect, "Not connected.");
        }
    }
}
