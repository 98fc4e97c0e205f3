using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.Results.DbAccess;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class PatchTrace : IEquatable<PatchTrace>
    {
        private static readonly HashSet<char> _invalidPathChars = Path.GetInvalidPathChars().ToHashSet();

        private readonly PatchTraceAccessor _accessor;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="path">The path to the patch we were successfully tracing. This is either a full file name, or else a file name without a path.</param>
        /// <param name="isFile">true if this is patch's .msi, .ssp or .msp; otherwise, false.</param>
        public PatchTrace(string path, bool isFile)
        {
            Argument.NotNullOrEmpty(path, nameof(path));

            // An Id of -1 marks a trace not yet merged to the database; BulkMergeAsync writes the
            // real id.
            _accessor = new PatchTraceAccessor
            {
                Id = -1,
                IsFile = isFile
            };

            // Non-file traces keep the whole text as the path and leave Name null, which FullPath
            // and the hash both rely on.
            if (isFile == false)
            {
                _accessor.Path = path.Chop(PatchTraceAccessor.PathLength);
            }
            else if (Uri.TryCreate(path, UriKind.Absolute, out Uri? uri) && uri.IsFile)
            {
                string localPath = uri.LocalPath;
                _accessor.Name = Path.GetFileName(localPath).Chop(PatchTraceAccessor.NameLength);

                if (uri.IsUnc)
                {
                    // For a UNC path such as \\host\share\dir\file.msp, the part between the host
                    // and the file name is kept, giving share\dir without leading or trailing
                    // separators.
                    int nameIndex = localPath.IndexOf(_accessor.Name, 0, StringComparison.Ordinal);
                    // Skips past the host and the separator after it.
                    int hostIndex = localPath.IndexOf(uri.Host, 0, StringComparison.Ordinal) + uri.Host.Length + 1;
                    string pathOnShare = localPath.Substring(hostIndex, nameIndex - (hostIndex + 1));
                    _accessor.Path = pathOnShare.Chop(PatchTraceAccessor.PathLength);
                }
                else
                {
                    _accessor.Path = SafeGetDirectoryPath(localPath);
                }
            }
            else
            {
                // Strips characters that Path rejects, so GetFileName and GetDirectoryName do not
                // throw on the text.
                path = new string(FilterPath(path));
                _accessor.Name = Path.GetFileName(path).Chop(PatchTraceAccessor.NameLength);
                _accessor.Path = SafeGetDirectoryPath(path);
            }
        }

        private PatchTrace(PatchTraceAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets the name of the file that is being traced or <see langword="null"/> if <see cref="TracePath"/> is just a <see cref="Uri"/>.
        /// </summary>
        public string? FileName => _accessor.Name;

        /// <summary>
        /// Gets the full <see cref="Uri"/> of the file that is being traced.
        /// </summary>
        public string? FullPath
        {
            get
            {
                // With no name, the stored path is the whole value.
                if (_accessor.Name is null)
                    return _accessor.Path;

                if (Path.IsPathRooted(_accessor.Path))
                    return Path.Combine(_accessor.Path, _accessor.Name);

                // Share-relative paths are not rooted, so they are joined with a backslash by hand
                // rather than with Path.Combine.
                return string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", _accessor.Path, _accessor.Name);
            }
        }

        /// <summary>
        /// Gets the unique identifier of the <see cref="PatchTrace"/> entry.
        /// </summary>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets whether this is patch's .msi, .ssp or .msp.
        /// </summary>
        public bool IsFile => _accessor.IsFile;

        /// <summary>
        /// The path/name of the file that contains the trace.
        /// </summary>
        public string TracePath => _accessor.Path;

        /// <inheritdoc/>
        public override bool Equals(object? obj) => Equals(obj as PatchTrace);

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Case-insensitive, matching Equals; Name joins the hash only when present, so a null
            // name and a missing name hash alike.
            var hash = StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Path) ^ _accessor.IsFile.GetHashCode();
            if (_accessor.Name != null)
                hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name);

            return hash;
        }

        /// <inheritdoc/>
        public bool Equals(PatchTrace? other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (other is null)
                return false;

            return _accessor.IsFile == other._accessor.IsFile
                && string.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(_accessor.Path, other._accessor.Path, StringComparison.OrdinalIgnoreCase);
        }

        internal static PatchTrace? Bind(PatchTraceAccessor accessor)
        {
            if (accessor is null)
                return null;

            return new PatchTrace(accessor);
        }

        internal static IList<PatchTrace> Bind(IList<PatchTraceAccessor> patchTraceAccessors)
        {
            // An empty input returns a shared empty array, not a new list.
            if (patchTraceAccessors.Count == 0)
                return Array.Empty<PatchTrace>();

            var patchTraces = new List<PatchTrace>(patchTraceAccessors.Count);

            foreach (var accessor in patchTraceAccessors)
                patchTraces.Add(new PatchTrace(accessor));

            return patchTraces;
        }

        internal static async Task BulkMergeAsync(Connection connection, ICollection<PatchTrace> traces, CancellationToken cancellationToken)
        {
            if (traces.Count == 0)
                return;

            // Keyed by trace value, so equal traces in the input must not repeat or ToDictionary
            // throws.
            var accessorMap = traces.ToDictionary(trace => trace, trace => trace._accessor);
            var persistManager = new PatchTracePersistManager(connection);

            IList<PatchTraceAccessor> accessors = await persistManager.BulkMergeAndSelectAsync(accessorMap.Values, cancellationToken)
                                                                      .ConfigureAwait(false);
            foreach (var accessor in accessors)
                accessorMap[Bind(accessor)]._data.Id = accessor.Id;
        }


        private static char[] FilterPath(string path)
        {
            var filtered = new List<char>(path.Length);
            foreach (var character in path)
            {
                if (_invalidPathChars.Contains(character) == false)
                    filtered.Add(character);
            }

            return filtered.ToArray();
        }

        private static string SafeGetDirectoryPath(string fullPath)
        {
            // GetDirectoryName returns null for a root and empty for a bare file name; in those
            // cases the input itself is kept, cut to the column length.
            string? directoryPath = Path.GetDirectoryName(fullPath);
            if (string.IsNullOrEmpty(directoryPath) == false)
                return directoryPath.Chop(PatchTraceAccessor.PathLength);

            // if it is null or empty, then it is just a path
            return fullPath.Chop(PatchTraceAccessor.PathLength);
        }
    } // end of class PatchTrace
}
