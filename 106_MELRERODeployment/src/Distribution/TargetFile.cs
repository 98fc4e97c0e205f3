using System;
using System.Globalization;
using System.IO;
using System.Net;

using MELRERO.Core.Security;

namespace MELRERO.Deployment.Distribution
{
    /// <summary>A path on a target, relative to a root, with the patch it belongs to when it is a patch file.</summary>
    public sealed class TargetFile
    {
        public TargetFile(string pathFromRoot)
            : this(pathFromRoot, DirectoryRoot.Disk, null)
        {
        }

        public TargetFile(string pathFromRoot, DirectoryRoot root)
            : this(pathFromRoot, root, null)
        {
        }

        public TargetFile(string pathFromRoot, DirectoryRoot root, long? trackingId)
        {
            PathFromRoot = pathFromRoot ?? throw new ArgumentNullException(nameof(pathFromRoot));
            Root = root;
            TrackingId = trackingId;
        }

        public string PathFromRoot { get; }

        public DirectoryRoot Root { get; }

        /// <summary>The status id of the patch this file is, if any.</summary>
        public long? TrackingId { get; }

        public override string ToString() => PathFromRoot;
    }

    /// <summary>A local file and where it goes on the target.</summary>
    public sealed class FileToCopy
    {
        public FileToCopy(string source, TargetFile destination)
            : this(source, destination, true, true)
        {
        }

        public FileToCopy(string source, TargetFile destination, bool overwrite, bool required)
        {
            Source = source ?? throw new ArgumentNullException(nameof(source));
            Destination = destination ?? throw new ArgumentNullException(nameof(destination));
            Overwrite = overwrite;
            Required = required;
        }

        public string Source { get; }

        public TargetFile Destination { get; }

        /// <summary>Replace a file already there (otherwise an existing file is kept).</summary>
        public bool Overwrite { get; }

        /// <summary>A missing source fails the copy (otherwise it is skipped).</summary>
        public bool Required { get; }
    }
}
