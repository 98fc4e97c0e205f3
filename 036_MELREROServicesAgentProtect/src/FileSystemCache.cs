/*
 * Stores byte-array entries as files under a root directory, grouped into subdirectories named
 * after the leading characters of a key. GetOrAdd and GetOrAddAsync look entries up through
 * FindCacheEntry and, on a miss, call the factory and write its result. Subclasses decide
 * staleness through HasEntryExpired. Write and delete failures are traced as warnings and
 * swallowed, so a computed value is still returned when it cannot be stored.
 */
using MELRERO.Core;
using MELRERO.Core.IO;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Agent.Protect
{
    internal abstract class FileSystemCache
    {
        /// <summary>
        /// Number of leading key characters used as the subdirectory name; with 0, Substring yields
        /// an empty name and every entry lives in the root.
        /// </summary>
        private readonly int _partitionKeyLength;
        private readonly string _rootDirectory;

        internal FileSystemCache(string rootDirectory, int partitionKeyLength)
        {
            Argument.NotNullOrEmpty(rootDirectory, nameof(rootDirectory));
            Argument.Nonnegative(partitionKeyLength, nameof(partitionKeyLength));

            // Creates the root up front; CreateDirectory does nothing when it already exists.
            Directory.CreateDirectory(rootDirectory);
            _rootDirectory = rootDirectory;
            _partitionKeyLength = partitionKeyLength;
        }

        /// <summary>
        /// Consulted for each file whose name matches during lookup; true makes the lookup a miss
        /// and deletes the file.
        /// </summary>
        protected abstract bool HasEntryExpired(FileInfo entry);

        /// <summary>
        /// The cached stream is disposed before the factory runs, so no file is held open across
        /// it. The lookup uses baseKey's partition, while the write uses key's, so key must begin
        /// with baseKey for a later lookup to find it.
        /// </summary>
        protected byte[] GetOrAdd(string baseKey, string key, Func<byte[]> factory)
        {
            using (var cacheStream = FindCacheEntry(baseKey, key))
            {
                if (cacheStream != null)
                {
                    return cacheStream.ToArray();
                }
            }

            // Factory exceptions propagate, and nothing is written.
            var entry = factory();
            WriteEntry(key, entry);
            return entry;
        }

        /// <summary>
        /// Same flow as GetOrAdd, with the factory awaited and given the cancellation token.
        /// </summary>
        protected async Task<byte[]> GetOrAddAsync(string baseKey, string key, Func<CancellationToken, Task<byte[]>> factory, CancellationToken cancellationToken)
        {
            using (var cacheStream = FindCacheEntry(baseKey, key))
            {
                if (cacheStream != null)
                {
                    return cacheStream.ToArray();
                }
            }

            var entry = await factory(cancellationToken).ConfigureAwait(false);
            WriteEntry(key, entry);
            return entry;
        }

        /// <summary>
        /// Deletes every file at any depth under the root last written before the cutoff instant.
        /// For example, a cutoff of now minus 15 days removes anything older than 15 days, and each
        /// emptied partition directory goes too.
        /// </summary>
        protected void RemoveEntriesByAge(DateTime oldestAllowedWriteTime)
        {
            var rootDirectory = new DirectoryInfo(_rootDirectory);
            // Compares write times against a cutoff instant, not a duration.
            var entriesTooOld = rootDirectory.EnumerateFiles("*", SearchOption.AllDirectories)
                                             .Where(info => info.LastWriteTimeUtc < oldestAllowedWriteTime);
            foreach (var entry in entriesTooOld)
            {
                Remove(entry);
            }
        }

        private static void SafeDelete(FileInfo entry)
        {
            try
            {
                entry.Delete();
            }
            catch (IOException ex)
            {
                Trace.Out().Warning("Failed to delete '{0}': {1}", entry.FullName, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out().Warning("Failed to delete '{0}': {1}", entry.FullName, ex.Message);
            }
        }

        /// <summary>
        /// Creates the partition directory if needed, then writes the file, replacing any existing
        /// one.
        /// </summary>
        private static void SafeWrite(string path, string fileName, byte[] content)
        {
            string filePath = Path.Combine(path, fileName);
            try
            {
                Directory.CreateDirectory(path);
                File.WriteAllBytes(filePath, content);
            }
            catch (IOException ex)
            {
                Trace.Out().Warning("Failed to write '{0}': {1}", filePath, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out().Warning("Failed to write '{0}': {1}", filePath, ex.Message);
            }
        }

        private void Remove(FileInfo entry)
        {
            SafeDelete(entry);
            var partitionDir = entry.Directory;
            // The root itself is never removed; only partition subdirectories are, once they hold
            // no files.
            if (partitionDir == null || string.Equals(partitionDir.FullName, _rootDirectory, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            try
            {
                if (!partitionDir.EnumerateFiles().Any())
                {
                    partitionDir.Delete();
                }
            }
            catch (IOException ex)
            {
                Trace.Out().Warning("Failed to clean-up partition directory '{0}': {1}", partitionDir.FullName, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out().Warning("Failed to clean-up partition directory '{0}': {1}", partitionDir, ex.Message);
            }
        }

        /// <summary>
        /// Scans files named baseKey followed by anything in baseKey's partition. It returns a read
        /// stream for the first file whose name equals key, ignoring case, and has not expired.
        /// Every file visited before that one is deleted, whether it has another key under the same
        /// base or is the expired entry. The result is null when the partition is missing, nothing
        /// matches or opening fails.
        /// </summary>
        private FileStream FindCacheEntry(string baseKey, string key)
        {
            var rootDirectory = new DirectoryInfo(GetPartitionDir(baseKey));
            if (!rootDirectory.Exists)
            {
                return null;
            }

            var pattern = baseKey + "*";
            foreach (var entry in rootDirectory.EnumerateFiles(pattern))
            {
                if (string.Equals(entry.Name, key, StringComparison.OrdinalIgnoreCase) && !HasEntryExpired(entry))
                {
                    try
                    {
                        // Sharing Read and Delete lets other readers open the file and lets
                        // deletions proceed while this stream is open.
                        return entry.Open(FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
                    }
                    catch (IOException ex)
                    {
                        Trace.Out().Warning("Failed to open '{0}': {1}", entry, ex.Message);
                        return null;
                    }
                }

                SafeDelete(entry);
            }

            return null;
        }

        /// <summary>
        /// With a partition length of 2, key "ab-x" maps to root/ab, while a one-character key "a"
        /// stays in the root.
        /// </summary>
        private string GetPartitionDir(string key)
        {
            if (key.Length < _partitionKeyLength)
            {
                return _rootDirectory;
            }

            var parentFolderName = key.Substring(0, _partitionKeyLength);
            return Path.Combine(_rootDirectory, parentFolderName);
        }

        private void WriteEntry(string key, byte[] entry)
        {
            var path = GetPartitionDir(key);
            SafeWrite(path, key, entry);
        }
    }
}
