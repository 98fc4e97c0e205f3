namespace MELRERO.Deployment
{
    /// <summary>A virtual machine target (reached through its host).</summary>
    public class VirtualMachineTarget : TargetMachine
    {
        public VirtualMachineTarget(string nodeName, string displayName, Core.Security.Credential credential)
            : base(nodeName, displayName, credential)
        {
        }
    }

    /// <summary>A virtual machine image on a hosting server (offline deployment).</summary>
    public sealed class VirtualHostedTarget : VirtualMachineTarget
    {
        public VirtualHostedTarget(string serverName, byte[] certificateThumbprint, int port, string path, System.Collections.Generic.IReadOnlyList<string> snapshots,
            Core.Security.Credential serverCredential)
            : base(serverName, path, serverCredential)
        {
            ServerName = serverName;
            CertificateThumbprint = certificateThumbprint;
            Port = port;
            Path = path;
            Snapshots = snapshots;
        }

        /// <summary>The hosting server.</summary>
        public string ServerName { get; }

        public byte[] CertificateThumbprint { get; }

        public int Port { get; }

        /// <summary>The machine's inventory path on the server.</summary>
        public string Path { get; }

        /// <summary>The snapshots taken before the deployment.</summary>
        public System.Collections.Generic.IReadOnlyList<string> Snapshots { get; }
    }

    /// <summary>A virtual machine of a workstation host, by its .vmx file.</summary>
    public sealed class VirtualWorkstationTarget : VirtualMachineTarget
    {
        public VirtualWorkstationTarget(string vmxPath, Core.Security.Credential credential)
            : base(vmxPath, System.IO.Path.GetFileNameWithoutExtension(vmxPath), credential)
        {
        }
    }
}
