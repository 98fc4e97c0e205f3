/*
 * Starts a download of the chosen patches. It asks the user to confirm, builds one download per
 * file, and publishes a message so the download manager runs them. A message box reports an empty
 * patch list, the case where no files need downloading, and an InvalidOperationException raised
 * while building the file downloads. Each await uses ConfigureAwait(true), so the code resumes on
 * the captured UI context and message boxes shown with owner open from that thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Engines.Catalog;
using MELRERO.Protect.Forms.OperationsMonitor;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using MELRERO.Data.CatalogData;

namespace MELRERO.Protect.Forms.Download
{
    internal static class AsyncDownloadPresenter
    {
        internal static async Task DownloadAsync(IWin32Window owner, IReadOnlyCollection<PatchDownloadInformation> patchesToDownload, string fileDownloadPath, IReadOnlyCollection<ContentCultureInfo> languagesToDownload)
        {
            if (patchesToDownload.IsEmpty())
            {
                STMessageBox.Show(owner, FormResources.NoPatchesAvailableForDownload, FormResources.DownloadSelectedFiles);
                return;
            }

            // Without a language list, the overload taking a boolean is used. Otherwise the
            // presenter is limited to the given languages.
            PatchDownloadPresenter presenter = languagesToDownload.IsEmpty()
                ? await PatchDownloadPresenter.CreateAsync(fileDownloadPath, patchesToDownload, true).ConfigureAwait(true)
                : await PatchDownloadPresenter.CreateAsync(fileDownloadPath, patchesToDownload, languagesToDownload).ConfigureAwait(true);

            // Declining the prompt ends the method silently, before any file download is built.
            if (!presenter.PromptToContinueDownload(owner))
            {
                return;
            }

            try
            {
                IReadOnlyList<SingleFileDownload> fileDownloads = await presenter.CreateFileDownloadsAsync().ConfigureAwait(true);
                if (fileDownloads.Count == 0)
                {
                    // No patches chosen for file download.
                    STMessageBox.Show(owner, presenter.SelectedPatchCount > 0 ? FormResources.AllFilesPreviouslyDownloaded : FormResources.NoPatchesAvailableForDownload, FormResources.DownloadSelectedFiles);
                    return;
                }
                StartManager(fileDownloads);
            }
            catch (InvalidOperationException ex)
            {
                // Only InvalidOperationException is logged and reported as "no patches from the
                // download source". Any other exception propagates to the caller.
                Trace.Out().Error(ex);
                STMessageBox.Show(owner, FormResources.NoPatchesAvailableFromDownloadSource, FormResources.DownloadSelectedFiles);
            }
        }

        internal static void StartManager(IReadOnlyList<SingleFileDownload> fileDownloads, Action downloadCompleteCallback = null)
        {
            // Nothing is downloaded here. The message carries the downloads to whoever subscribes,
            // and the constructor taking a callback is used only when one is supplied.
            StateEventAggregator.Publish<DownloadPatchesMessage>(downloadCompleteCallback == null ? new DownloadPatchesMessage(fileDownloads) : new DownloadPatchesMessage(fileDownloads, downloadCompleteCallback));
        }
    }
}
