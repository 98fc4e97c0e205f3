using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace MELRERO.Deployment.Distribution
{
    /// <summary>Why a distribution server could not be synchronized.</summary>
    public enum SyncError
    {
        None = 0,
        NoError = None,
        CannotConnectToRemoteMachine,
        CannotConnectToMachine = CannotConnectToRemoteMachine,
        InvalidPath,
        InvalidMachinePath,
        DirectoryNotFound,
        NetworkNameNotFound,
        PathTooLong,
        MachineNameIsUnreadable,
    }

    /// <summary>How a file on a distribution server compares with the console's copy.</summary>
    public enum DistributionFileStatus
    {
        UpToDate = 0,
        Identical = UpToDate,
        Missing,
        LengthDiffers,
        FileHashOrLengthDiffers,
        /// <summary>On the server but not among the console's files.</summary>
        Unreferenced,
    }

    /// <summary>A file to synchronize to a distribution server, with how the server's copy compares.</summary>
    public sealed class DistributionFileInfo
    {
        public DistributionFileInfo(string name, FileInfo sourceFile, DistributionFileStatus distributionFileStatus)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            SourceFile = sourceFile;
            DistributionFileStatus = distributionFileStatus;
        }

        public string Name { get; }

        /// <summary>The console's copy; null for files found only on the server.</summary>
        public FileInfo SourceFile { get; }

        /// <summary>The folder the console's copy is in.</summary>
        public string SourceDirectory => SourceFile?.DirectoryName;

        public DistributionFileStatus DistributionFileStatus { get; }
    }

    /// <summary>The files of one distribution server directory.</summary>
    public sealed class DistributionDirectoryContent
    {
        private readonly Dictionary<string, FileInfo> _files;
        private readonly bool _compareHashes;

        private DistributionDirectoryContent(string path, IEnumerable<FileInfo> files, bool compareHashes)
        {
            Path = path;
            _files = files.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);
            _compareHashes = compareHashes;
        }

        public string Path { get; }

        /// <summary>The directory's files by name.</summary>
        public IReadOnlyDictionary<string, FileInfo> FileInfo => _files;

        /// <summary>Lists the directory (top level only); a missing directory throws <see cref="DirectoryNotFoundException"/>.</summary>
        public static DistributionDirectoryContent CreateDistributionDirectoryContents(string path, string searchPattern, bool compareHashes)
        {
            var directory = new DirectoryInfo(path);
            if (!directory.Exists)
                throw new DirectoryNotFoundException(path);
            return new DistributionDirectoryContent(path, directory.EnumerateFiles(string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern), compareHashes);
        }

        /// <summary>How each source file compares with the copy in this directory.</summary>
        public IReadOnlyList<DistributionFileInfo> GetDistributionFileInfo(IEnumerable<FileInfo> sourceFiles)
        {
            if (sourceFiles == null)
                throw new ArgumentNullException(nameof(sourceFiles));
            return sourceFiles.Select(source => new DistributionFileInfo(source.Name, source, Compare(source))).ToArray();
        }

        private DistributionFileStatus Compare(FileInfo source)
        {
            if (!_files.TryGetValue(source.Name, out FileInfo target))
                return DistributionFileStatus.Missing;
            if (target.Length != source.Length)
                return DistributionFileStatus.LengthDiffers;
            if (_compareHashes && !HashOf(source).SequenceEqual(HashOf(target)))
                return DistributionFileStatus.FileHashOrLengthDiffers;
            return DistributionFileStatus.UpToDate;
        }

        private static byte[] HashOf(FileInfo file)
        {
            using (var sha = SHA256.Create())
            using (var stream = file.OpenRead())
                return sha.ComputeHash(stream);
        }
    }
}
