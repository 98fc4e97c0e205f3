using System;
using System.Globalization;
using System.IO;
using System.Net;

using MELRERO.Core.Security;
using MELRERO.Deployment.Distribution;

namespace MELRERO.Deployment
{
    /// <summary>A machine files are deployed to.</summary>
    public abstract class TargetMachine
    {
        protected TargetMachine(string nodeName, string displayName, Credential credential)
        {
            if (string.IsNullOrWhiteSpace(nodeName))
                throw new ArgumentNullException(nameof(nodeName));
            NodeName = nodeName;
            DisplayName = string.IsNullOrWhiteSpace(displayName) ? nodeName : displayName;
            Credential = credential;
        }

        /// <summary>The name or address the machine is reached by.</summary>
        public string NodeName { get; }

        public string DisplayName { get; }

        public Credential Credential { get; }

        public bool HasCredential => Credential != null;

        /// <summary>True when the target is this machine.</summary>
        public virtual bool IsLocal =>
            string.Equals(NodeName, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
            || string.Equals(NodeName, "localhost", StringComparison.OrdinalIgnoreCase)
            || (IPAddress.TryParse(NodeName, out IPAddress address) && IPAddress.IsLoopback(address));

        /// <summary>Whether the target runs a 64-bit Windows; known once a connection was opened.</summary>
        public bool Is64Bit { get; protected internal set; }

        /// <summary>The target's system drive root, as the target sees it or through its administrative share.</summary>
        public virtual string GetSystemPath(PathAccessType accessType)
        {
            string systemDrive = IsLocal ? Path.GetPathRoot(Environment.SystemDirectory) ?? @"C:\" : @"C:\";
            if (accessType == PathAccessType.Normal || IsLocal)
                return systemDrive;
            return string.Format(CultureInfo.InvariantCulture, @"\\{0}\{1}$\", NodeName, systemDrive.Substring(0, 1));
        }

        /// <summary>The path of a local-form target path (C:\x) through the administrative share.</summary>
        public virtual string GetRemotePath(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            if (IsLocal || path.StartsWith(@"\\", StringComparison.Ordinal) || path.Length < 2 || path[1] != ':')
                return path;
            return string.Format(CultureInfo.InvariantCulture, @"\\{0}\{1}${2}", NodeName, path.Substring(0, 1), path.Substring(2));
        }

        /// <summary>Opens a connection to the target; throws <see cref="TargetMachineException"/> when it cannot be reached.</summary>
        public virtual TargetMachineConnection Open()
        {
            var connection = new TargetMachineConnection(this);
            connection.Open();
            return connection;
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>A physical (or otherwise directly reachable) machine.</summary>
    public class PhysicalTarget : TargetMachine
    {
        public PhysicalTarget(string nodeName, Credential credential)
            : base(nodeName, nodeName, credential)
        {
        }

        public PhysicalTarget(string nodeName, string machineName, Credential credential)
            : base(nodeName, machineName, credential)
        {
        }
    }

    /// <summary>
    /// An open connection to a target. Files are reached through the target's administrative
    /// share; the connection checks that share when opened.
    /// </summary>
    public class TargetMachineConnection : IDisposable
    {
        private bool _open;

        public TargetMachineConnection(TargetMachine targetMachine)
        {
            TargetMachine = targetMachine ?? throw new ArgumentNullException(nameof(targetMachine));
        }

        public TargetMachine TargetMachine { get; }

        public bool IsOpen => _open;

        public void Open()
        {
            if (_open)
                return;
            string root = TargetMachine.GetSystemPath(PathAccessType.Administrative);
            try
            {
                if (!Directory.Exists(root))
                    throw new TargetMachineException(string.Format(CultureInfo.CurrentCulture, "The system drive of '{0}' cannot be reached at '{1}'.", TargetMachine.DisplayName, root));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                throw new TargetMachineException(string.Format(CultureInfo.CurrentCulture, "'{0}' cannot be reached: {1}", TargetMachine.DisplayName, ex.Message), ex);
            }
            TargetMachine.Is64Bit = Directory.Exists(Path.Combine(root, "Program Files (x86)"));
            _open = true;
        }

        public void Dispose()
        {
            _open = false;
            GC.SuppressFinalize(this);
        }
    }
}
