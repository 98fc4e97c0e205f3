using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Engines.Crypto;

namespace MELRERO.Engines.Catalog
{
    /// <summary>Where one file download stands.</summary>
    public enum SingleDownloadStatus
    {
        NotStarted = 0,
        Downloading,
        VerifyHash,
        Downloaded,
        Complete = Downloaded,
        Canceling,
        Cancelled,
        Error,
        HttpError,
    }

    /// <summary>A file that can be downloaded: its name, size, source and how it is checked.</summary>
    public class DownloadableFile
    {
        private readonly Func<string, bool> _validator;

        public DownloadableFile(FileSet owner, string fileName, long? fileSize, Uri downloadUri, FileIntegrityCheck integrityCheck, FileType fileType = FileType.Unknown)
            : this(owner, fileName, fileSize ?? 0, downloadUri, ToValidator(integrityCheck), fileType, (string)null)
        {
            IntegrityCheck = integrityCheck;
        }

        public DownloadableFile(FileSet owner, string fileName, long fileSize, Uri downloadUri, Func<string, bool> validator, FileType fileType, Version version)
            : this(owner, fileName, fileSize, downloadUri, validator, fileType, version?.ToString())
        {
        }

        public DownloadableFile(FileSet owner, string fileName, long fileSize, Uri downloadUri, Func<string, bool> validator, FileType fileType, string version = null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullException(nameof(fileName));
            Owner = owner;
            CalvavexFileName = fileName;
            FileSize = fileSize;
            DownloadUri = downloadUri;
            _validator = validator ?? (_ => true);
            FileType = fileType;
            Version = version;
        }

        public DownloadableFile(FileSet owner, CoreFile coreFile, Uri downloadUri, FileIntegrityCheck integrityCheck)
            : this(owner, (coreFile ?? throw new ArgumentNullException(nameof(coreFile))).Name, coreFile.Size, downloadUri ?? coreFile.Uri, integrityCheck, FileType.Data)
        {
            Version = coreFile.Version?.ToString();
        }

        public FileSet Owner { get; }

        /// <summary>The file name the file is stored under.</summary>
        public string CalvavexFileName { get; }

        public long FileSize { get; }

        public Uri DownloadUri { get; }

        /// <summary>The vendor's address of the file: the download URI.</summary>
        public Uri VendorUri => DownloadUri;

        public FileType FileType { get; }

        public string Version { get; private set; }

        public FileIntegrityCheck IntegrityCheck { get; }

        /// <summary>Where the file is stored when its set has a destination; otherwise the bare name.</summary>
        public string DestinationPath => Owner == null ? CalvavexFileName : Path.Combine(Owner.DestinationDirectory, CalvavexFileName);

        /// <summary>True when the downloaded file passes this file's check.</summary>
        public bool CheckIntegrity(string path) => path != null && File.Exists(path) && _validator(path);

        /// <summary>Whether the file has to be downloaded under the overwrite rule.</summary>
        public bool ShouldDownload(FileOverwriteBehavior behavior)
        {
            string path = DestinationPath;
            if (!File.Exists(path))
                return true;
            switch (behavior)
            {
                case FileOverwriteBehavior.AlwaysOverwrite:
                    return true;
                case FileOverwriteBehavior.OverwriteIfNewer:
                    return FileSize > 0 && new FileInfo(path).Length != FileSize || !CheckIntegrity(path);
                default:
                    return false;
            }
        }

        public override string ToString() => CalvavexFileName;

        private static Func<string, bool> ToValidator(FileIntegrityCheck check)
        {
            switch (check)
            {
                case FileIntegrityCheck.AuthenticodeSignature:
                    return SignatureVerifier.IsSigned;
                case FileIntegrityCheck.VersionedContainerSignatureByST:
                    return path => SignatureVerifier.IsSigned(path);
                default:
                    return _ => true;
            }
        }
    }

    /// <summary>A set of files downloaded into one folder. A named set is guarded by a machine-wide mutex while it downloads.</summary>
    public abstract class FileSet
    {
        protected FileSet(string destinationDirectory, string mutexId)
        {
            DestinationDirectory = destinationDirectory ?? throw new ArgumentNullException(nameof(destinationDirectory));
            MutexId = mutexId;
        }

        /// <summary>A set whose files are found in <paramref name="sourceSubdirectory"/> of a download source.</summary>
        protected FileSet(string destinationDirectory, string sourceSubdirectory, string mutexId)
            : this(destinationDirectory, mutexId)
        {
            _sourceSubdirectory = sourceSubdirectory;
        }

        private readonly string _sourceSubdirectory;

        public string DestinationDirectory { get; }

        public string MutexId { get; }

        /// <summary>The folder under a download source (custom folder or distribution server) the files are found in.</summary>
        public virtual string SourceSubdirectory => _sourceSubdirectory ?? string.Empty;

        public IList<DownloadableFile> Files { get; } = new List<DownloadableFile>();

        public int TotalFiles => Files.Count;

        public IList<DownloadableFile> FilesInSet => Files;

        public long TotalBytes => Files.Sum(f => f.FileSize);

        /// <summary>
        /// Adds the file unless one of that name is in the set already, or is already downloaded into
        /// the destination (and, with <paramref name="checkIntegrity"/>, passes its integrity check).
        /// </summary>
        public bool Add(DownloadableFile file, bool checkIntegrity)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));
            if (Files.Any(f => string.Equals(f.CalvavexFileName, file.CalvavexFileName, StringComparison.OrdinalIgnoreCase)))
                return false;
            string localPath = Path.Combine(DestinationDirectory, file.CalvavexFileName);
            if (File.Exists(localPath) && (!checkIntegrity || file.CheckIntegrity(localPath)))
                return false;
            Files.Add(file);
            return true;
        }
    }

    /// <summary>Patch files, downloaded into the patch folder.</summary>
    public sealed class PatchFileSet : FileSet
    {
        public PatchFileSet(string destinationDirectory) : base(destinationDirectory, null) { }

        public override string SourceSubdirectory => "Patches";

        /// <summary>Ensures the folder exists; the set is then ready to be filled.</summary>
        public Task<PatchFileSet> BuildAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Directory.CreateDirectory(DestinationDirectory);
            return Task.FromResult(this);
        }

        /// <summary>Fills the set with the files not yet downloaded intact into its folder.</summary>
        public void Build(IEnumerable<DownloadableFile> files)
        {
            foreach (var file in files)
                Add(file, true);
        }

        /// <summary>A set for the folder, filled off the caller's thread (the integrity checks read the files).</summary>
        public static Task<PatchFileSet> BuildAsync(string destinationDirectory, IEnumerable<DownloadableFile> files, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                var set = new PatchFileSet(destinationDirectory);
                set.Build(files);
                return set;
            }, cancellationToken);
        }
    }

    /// <summary>The catalog's core files that need downloading under the overwrite rule.</summary>
    public sealed class StandardFileSet : FileSet
    {
        public StandardFileSet(string destinationDirectory, FileOverwriteBehavior overwriteBehavior, CoreFilesModel coreFiles)
            : base(destinationDirectory, @"Global\StandardFileSet{6B0D6C38-51C4-4C43-9C47-5B8A2B8B2F11}")
        {
            if (coreFiles == null)
                throw new ArgumentNullException(nameof(coreFiles));
            foreach (var file in coreFiles.CoreFiles.Where(f => f.Uri != null).Select(f => new DownloadableFile(this, f, null, FileIntegrityCheck.None)))
            {
                if (file.ShouldDownload(overwriteBehavior))
                    Files.Add(file);
            }
        }
    }

    /// <summary>The catalog manifest itself.</summary>
    public sealed class VersionsFileSet : FileSet
    {
        public VersionsFileSet(Uri manifestUri, string destinationDirectory)
            : base(destinationDirectory, @"Global\VersionsFileSet{0E4AE5C8-3A7F-4F09-A1F8-30D54D4A9E3C}")
        {
            if (manifestUri == null)
                throw new ArgumentNullException(nameof(manifestUri));
            string name = Path.GetFileName(manifestUri.IsAbsoluteUri ? manifestUri.LocalPath : manifestUri.OriginalString);
            Files.Add(new DownloadableFile(this, string.IsNullOrEmpty(name) ? "versions.xml" : name, null, manifestUri, FileIntegrityCheck.None, FileType.Catalog));
        }
    }

    /// <summary>Progress of one file of a set.</summary>
    public sealed class FileProgressEventArgs : EventArgs
    {
        public FileProgressEventArgs(DownloadableFile subject, FileDownloadStatusType status, long bytesReceived, long totalBytesToReceive, Exception error, string remotePath)
        {
            Subject = subject ?? throw new ArgumentNullException(nameof(subject));
            Status = status;
            BytesReceived = bytesReceived;
            TotalBytesToReceive = totalBytesToReceive;
            Error = error;
            RemotePath = remotePath;
        }

        public DownloadableFile Subject { get; }

        public FileDownloadStatusType Status { get; }

        public long BytesReceived { get; }

        public long TotalBytesToReceive { get; }

        public Exception Error { get; }

        public bool Cancelled => Status == FileDownloadStatusType.Canceled;

        public string RemotePath { get; }
    }

    /// <summary>The outcome of a whole set.</summary>
    public sealed class FileSetProgressEventArgs : EventArgs
    {
        public FileSetProgressEventArgs(FileSet fileSet, FileDownloadStatusType status, int affectedFiles, string subject, Exception error)
        {
            FileSet = fileSet;
            Status = status;
            AffectedFiles = affectedFiles;
            Subject = subject;
            Error = error;
        }

        public FileSet FileSet { get; }

        public FileDownloadStatusType Status { get; }

        /// <summary>How many files failed (for errors).</summary>
        public int AffectedFiles { get; }

        public string Subject { get; }

        public Exception Error { get; }

        public bool Cancelled => Status == FileDownloadStatusType.Canceled;
    }
}
