using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Deployment.Packaging
{
    /// <summary>One file of a machine's deployment: its kind, where it comes from and where it goes.</summary>
    public sealed class FileManifest
    {
        public FileManifest(FileType fileType, object source, string destination)
            : this(fileType, null, source, destination)
        {
        }

        public FileManifest(FileType fileType, long? trackingId, object source, string destination)
        {
            FileType = fileType;
            TrackingId = trackingId;
            Source = source ?? throw new ArgumentNullException(nameof(source));
            Destination = destination ?? throw new ArgumentNullException(nameof(destination));
        }

        public FileType FileType { get; }

        public long? TrackingId { get; }

        public object Source { get; }

        public string Destination { get; }
    }

    /// <summary>The files one machine gets.</summary>
    public sealed class MachineManifest
    {
        private readonly List<FileManifest> _files = new List<FileManifest>();

        public MachineManifest(string machineName, int machineId)
        {
            MachineName = machineName;
            MachineId = machineId;
        }

        public string MachineName { get; }

        public int MachineId { get; }

        public IReadOnlyList<FileManifest> DeploymentFiles => _files;

        public void AddFile(FileManifest file) => _files.Add(file ?? throw new ArgumentNullException(nameof(file)));

        public void AddUserFile(string path) => AddFile(new FileManifest(FileType.UserFile, path, System.IO.Path.Combine(@".\", System.IO.Path.GetFileName(path))));
    }

    /// <summary>The patches a machine's package holds.</summary>
    public sealed class PackageManifest
    {
        public PackageManifest(string machineName, int machineId, IEnumerable<PackagerPatch> patches)
        {
            MachineName = machineName;
            MachineId = machineId;
            Patches = patches?.ToArray() ?? Array.Empty<PackagerPatch>();
        }

        public string MachineName { get; }

        public int MachineId { get; }

        public IReadOnlyList<PackagerPatch> Patches { get; }
    }

    /// <summary>What the packager needs: the deployment, the patch catalog and the patches.</summary>
    public sealed class DeploymentPackagerInitParameters
    {
        public DeploymentPackagerInitParameters(Guid deploymentId, string windowsPatchCatalogPath, IEnumerable<PatchSpecifier> patches)
        {
            DeploymentId = deploymentId;
            WindowsPatchCatalogPath = windowsPatchCatalogPath;
            Patches = patches?.ToArray() ?? Array.Empty<PatchSpecifier>();
        }

        public Guid DeploymentId { get; }

        public string WindowsPatchCatalogPath { get; }

        public IReadOnlyList<PatchSpecifier> Patches { get; }

        public IEnumerable<string> CustomPatchFiles { get; set; }

        public bool VerifyListOfSupportFiles { get; set; }

        public SourceLevels TraceLevel { get; set; }
    }

    /// <summary>
    /// Stand-in for the native deployment packager (it builds the install package a target runs
    /// from the patch catalog), which is not part of this build. It resolves no patch, and
    /// building a package fails with a <see cref="Win32Exception"/> (not supported).
    /// </summary>
    public sealed class DeploymentPackager : IDisposable
    {
        private const int ErrorNotSupported = 50;

        /// <summary>Opens the patch catalog; a catalog that is not there throws <see cref="PackagerException"/>.</summary>
        public DeploymentPackager(DeploymentPackagerInitParameters initParameters)
        {
            InitParameters = initParameters ?? throw new ArgumentNullException(nameof(initParameters));
            if (!System.IO.File.Exists(initParameters.WindowsPatchCatalogPath))
                throw new PackagerException("The patch catalog '" + initParameters.WindowsPatchCatalogPath + "' could not be opened.");
        }

        public DeploymentPackagerInitParameters InitParameters { get; }

        /// <summary>The patches the packager could not find in the catalog: all of them here.</summary>
        public IReadOnlyList<PatchSpecifier> RetrieveUnresolvedPatches() => InitParameters.Patches;

        public string RetrievePatchFileName(PatchSpecifier patch) =>
            throw new Win32Exception(ErrorNotSupported, "The deployment packager is not part of this build; patch file names cannot be resolved.");

        public void Build(PackageManifest manifest, InstallationParameters installationParameters, X509Certificate2 schedulerCertificate,
            string outputDirectory, string packageFileName) =>
            throw new Win32Exception(ErrorNotSupported, "The deployment packager is not part of this build; no package can be built.");

        public void Dispose()
        {
        }
    }

    /// <summary>The packager could not be set up (e.g. its patch catalog could not be opened).</summary>
    [Serializable]
    public sealed class PackagerException : Exception
    {
        public PackagerException() { }

        public PackagerException(string message) : base(message) { }

        public PackagerException(string message, Exception innerException) : base(message, innerException) { }

        private PackagerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
