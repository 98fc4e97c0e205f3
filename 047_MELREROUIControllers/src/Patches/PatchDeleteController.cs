using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data.CatalogData;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Deletes Patches associated with a given Product
    /// </summary>
    public sealed class PatchDeleteController
    {
        private readonly IReadOnlyCollection<ContentCultureInfo> _cultures;
        private readonly IEnumerable<PatchDownloadInformation> _patchesToDelete;

        /// <summary>
        /// Creates an instance of the <see cref="PatchDeleteController"/>.
        /// </summary>
        /// <param name="patchesToDelete">The set of products selected to delete.</param>
        /// <param name="cultures">The set of cultured for a given product</param>
        public PatchDeleteController(IEnumerable<PatchDownloadInformation> patchesToDelete,
                                     IReadOnlyCollection<ContentCultureInfo> cultures)
        {
            _patchesToDelete = patchesToDelete;
            _cultures = cultures;
        }

        /// <summary>
        /// Deletes the patches associated with any selected products.
        /// </summary>
        /// <param name="folderPath">The path for patches</param>
        /// <returns>An awaitable task</returns>
        public Task ExecuteAsync(string folderPath)
        {
            // Runs on a background task with no cancellation; the returned task completes even if
            // some files could not be deleted.
            return ThreadingExtensions.Run(ExecuteInternal, folderPath, CancellationToken.None);
        }

        private void ExecuteInternal(string folderPath)
        {
            // Paths are compared ignoring case, as on Windows file systems, so a file shared by
            // several patches or cultures is deleted once only.
            HashSet<string> pathsToDeleteSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (PatchDownloadInformation info in _patchesToDelete)
            {
                // Every selected patch is paired with every culture; cultures with no downloadable
                // file give null and are skipped.
                foreach (DownloadablePatch fileNameInfo in _cultures.Select(culture => info.FindDownloadablePatch(culture))
                    .Where(fileNameInfo => fileNameInfo != null))
                {
                    pathsToDeleteSet.Add(Path.Combine(folderPath, fileNameInfo.LocalFileName));
                }
            }

            // Deletions run in parallel; the set is built first so no two threads target the same
            // file.
            Parallel.ForEach(pathsToDeleteSet, TryDelete);
        }

        /// <summary>
        /// Each failure is logged and swallowed so one bad path does not stop the other deletions;
        /// a file that does not exist is not an error for File.Delete.
        /// </summary>
        private static void TryDelete(string pathToDelete)
        {
            try
            {
                File.Delete(pathToDelete);
            }
            catch (ArgumentException ex)
            {
                Trace.Out()
                     .Error(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out()
                     .Error(ex);
            }
            catch (IOException ex)
            {
                Trace.Out()
                     .Error(ex);
            }
        }
    }
}
