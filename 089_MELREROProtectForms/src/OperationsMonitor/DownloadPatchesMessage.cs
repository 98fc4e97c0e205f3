/*
 * A message asking for a download, either as a list of files with an optional completion callback
 * or as a list of patches. Each constructor rejects null through Argument.NotNull and leaves the
 * other list null, which AsyncDownloadManager uses to choose its path.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Client;
using System;
using System.Collections.Generic;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class DownloadPatchesMessage : Message
    {
        private readonly Action _downloadCompleteCallback;
        private readonly IReadOnlyList<SingleFileDownload> _files;
        private readonly IReadOnlyList<PatchComposite> _patches;

        public DownloadPatchesMessage(IReadOnlyList<SingleFileDownload> files)
        {
            Argument.NotNull(files, nameof(files));
            _files = files;
        }

        /// <summary>
        /// Chains to the files constructor, so both the files and the callback are checked for
        /// null.
        /// </summary>
        public DownloadPatchesMessage(IReadOnlyList<SingleFileDownload> files, Action downloadCompleteCallback)
            : this(files)
        {
            Argument.NotNull(downloadCompleteCallback, nameof(downloadCompleteCallback));
            _downloadCompleteCallback = downloadCompleteCallback;
        }

        public DownloadPatchesMessage(IReadOnlyList<PatchComposite> patches)
        {
            Argument.NotNull(patches, nameof(patches));
            _patches = patches;
        }

        /// <summary>
        /// Null unless the two-argument constructor was used.
        /// </summary>
        public Action DownloadCompleteCallback => _downloadCompleteCallback;

        public IReadOnlyList<SingleFileDownload> Files => _files;

        public IReadOnlyList<PatchComposite> Patches => _patches;
    }
}
