/*
 * Prepares and checks a patch download for the forms layer. Static factories filter or
 * de-duplicate patch inputs, build a PatchFileSet for the download folder, and pair it with the
 * number of selected patches. The instance decides whether the user must be prompted, composes the
 * size and free-space message, and turns the set into SingleFileDownload objects using the
 * configured download locations. Free space is read for the parent of the download folder path,
 * and 0 stands for unknown. Static helpers cover deleting a file after confirmation, culture
 * display names and the by-language download dialog.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using System.Linq;

using MELRERO.Engines.Catalog;

namespace MELRERO.Protect.Forms.Download
{
	internal sealed class PatchDownloadPresenter
	{
		/// <summary>
		/// Files that still need downloading; its totals drive every size check.
		/// </summary>
		private readonly PatchFileSet _downloadableSet;
		private readonly string _downloadFolderPath;
		/// <summary>
		/// Number of patches kept after filtering, compared with the set's file count to build the
		/// notices.
		/// </summary>
		private readonly int _selectedPatchCount;

		private PatchDownloadPresenter(string downloadFolderPath, int selectedPatchCount, PatchFileSet downloadableSet)
		{
			Argument.NotNull(downloadableSet, "downloadableSet");
			_downloadFolderPath = downloadFolderPath;
			_selectedPatchCount = selectedPatchCount;
			_downloadableSet = downloadableSet;
		}

		internal int SelectedPatchCount
		{
			get { return _selectedPatchCount; }
		}
		internal long TotalFileSizes
		{
			get { return _downloadableSet.TotalBytes; }
		}

		internal Tuple<bool, string> BuildDiskSpaceIssueMessage(IWin32Window owner, bool addContinueQuestion)
		{
			var multicultureNotice = string.Empty;
			// Example: 3 selected patches that yield 5 files give the two-number culture notice
			// with 3 and 5; one selected patch uses the one-number variant with 5.
			if (_downloadableSet.TotalFiles != _selectedPatchCount)
			{
				multicultureNotice = _selectedPatchCount == 1
										? string.Format(CultureInfo.CurrentCulture, FormResources.DownloadCultureOnePatchNotice_1, _downloadableSet.TotalFiles)
										: string.Format(CultureInfo.CurrentCulture, FormResources.DownloadCultureNotice_2, _selectedPatchCount, _downloadableSet.TotalFiles);
			}

			var notice = string.Empty;
			// Fewer files than selected patches produce the previously-downloaded notice with the
			// difference, e.g. 4 selected and 1 file gives 3.
			if (_downloadableSet.TotalFiles < _selectedPatchCount)
			{
				notice = string.Format(CultureInfo.CurrentCulture, FormResources.PatchesHaveBeenPreviouslyDownloaded_1, _selectedPatchCount - _downloadableSet.TotalFiles);
			}

			string message;
			var exceedsLimit = false;
			if (TotalFileSizes == 0)
			{
				message = FormResources.NoDownloadsRequired;
			}
			else
			{
				var totalSize = BytesToUnitSymbol.FormatBytes(TotalFileSizes);
				var freeSpace = GetFreeSpaceInBytesAndWarnUserIfProblem(owner, _downloadFolderPath);
				// A free space of 0 means the folder is missing or could not be read, so the
				// prompt without a free-space figure is used.
				var freeSpaceText = freeSpace == 0 ? string.Empty : BytesToUnitSymbol.FormatBytes(freeSpace);

				// With unknown free space (0), any non-zero total counts as exceeding the limit.
				exceedsLimit = TotalFileSizes >= freeSpace;
				message = string.IsNullOrEmpty(freeSpaceText)
						? string.Format(CultureInfo.CurrentCulture, FormResources.DownloadSelectedFilesPromptUnknownSpace_1, totalSize)
						: string.Format(CultureInfo.CurrentCulture, FormResources.DownloadSelectedFilesPrompt_2, totalSize, freeSpaceText);
			}

			// Notices are prepended after the main message is built. The result reads culture
			// notice, previously-downloaded notice, main message, then the optional continue
			// question, each separated by a blank line.
			if (!string.IsNullOrEmpty(notice))
			{
				message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", notice, Environment.NewLine, message);
			}

			if (!string.IsNullOrEmpty(multicultureNotice))
			{
				message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", multicultureNotice, Environment.NewLine, message);
			}

			if (addContinueQuestion)
			{
				message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", message, Environment.NewLine, FormResources.ContinueQuestion);
			}

			return Tuple.Create(exceedsLimit, message);
		}

		internal static System.Collections.Generic.IReadOnlyCollection<DownloadableFile> BuildDownloadableFiles(System.Collections.Generic.IEnumerable<PatchDownloadInformation> downloadInformations, System.Collections.Generic.IReadOnlyCollection<ContentCultureInfo> cultures)
		{
			// Keyed by local file name ignoring case, so a file reached from several patches or
			// cultures appears once; the last entry written for a name wins.
			var calvavexFileNames = new System.Collections.Generic.Dictionary<string, DownloadableFile>(StringComparer.OrdinalIgnoreCase);
			foreach (var downloadable in downloadInformations)
			{
				AccumulateFileInformation(calvavexFileNames, cultures, downloadable);
			}

			return calvavexFileNames.Values;
		}

		internal static PatchDownloadPresenter Create(string downloadFolderPath, System.Collections.Generic.IEnumerable<DownloadablePatch> patchDetails)
		{
			var downloadablePatches = new System.Collections.Generic.List<DownloadablePatch>();
			foreach (var patch in patchDetails)
			{
				// Patches without a vendor URI are left out of both the set and the selected
				// count.
				if (patch.VendorUri == null)
				{
					Trace.Out().Warning("No URI for patch '(baseFileName+lang='{0}')'", patch.LocalFileName);
					continue;
				}
				downloadablePatches.Add(patch);
			}

			var downloadableSet = new PatchFileSet(downloadFolderPath);
			downloadableSet.Build(downloadablePatches.Select(fi => fi.DownloadableFile));

			return new PatchDownloadPresenter(downloadFolderPath, downloadablePatches.Count, downloadableSet);
		}

		internal static async Task<PatchDownloadPresenter> CreateAsync(string downloadFolderPath, System.Collections.Generic.IReadOnlyCollection<PatchDownloadInformation> patches, bool checkIntegrity)
		{
			using (TelemetryTracker.StartOperation(string.Format(CultureInfo.InvariantCulture, "create.patchDownloadPresenter.{0}_files.{1}", patches.Count, checkIntegrity ? "integrityCheckDone" : "integrityCheckSkipped")))
			{
				// DeDupe runs through ThreadingExtensions.Run. Because of ConfigureAwait(false),
				// the rest of the method is not bound to the caller's synchronization context.
				var downloadablePatches = await ThreadingExtensions.Run<System.Collections.Generic.IReadOnlyCollection<PatchDownloadInformation>, System.Collections.Generic.List<DownloadablePatch>>(DeDupe, patches).ConfigureAwait(false);

				var downloadableSet = new PatchFileSet(downloadFolderPath);
				foreach (var patch in downloadablePatches)
				{
					// Each file is added with the caller's integrity flag; the estimate path
					// passes false.
					downloadableSet.Add(patch.DownloadableFile, checkIntegrity);
				}

				return new PatchDownloadPresenter(downloadFolderPath, downloadablePatches.Count, downloadableSet);
			}
		}

		internal static async Task<PatchDownloadPresenter> CreateAsync(string downloadFolderPath, System.Collections.Generic.IReadOnlyCollection<PatchDownloadInformation> patches, System.Collections.Generic.IReadOnlyCollection<ContentCultureInfo> cultures)
		{
			using (TelemetryTracker.StartOperation(string.Format("create.patchDownloadPresenter.{0}", patches.Count)))
			{
				var fileInformations = BuildDownloadableFiles(patches, cultures);
				// ConfigureAwait(true) resumes on the caller's context. The selected count below
				// is the number of distinct file names, not the number of patch entries.
				var downloadablePatches = await PatchFileSet.BuildAsync(downloadFolderPath, fileInformations, CancellationToken.None).ConfigureAwait(true);

				return new PatchDownloadPresenter(downloadFolderPath, fileInformations.Count, downloadablePatches);
			}
		}

		internal static Task<PatchDownloadPresenter> CreateDownloadEstimateAsync(string downloadFolderPath, System.Collections.Generic.IReadOnlyCollection<PatchDownloadInformation> patches)
		{
			// An estimate is the de-duplicating factory with the integrity check turned off.
			return CreateAsync(downloadFolderPath, patches, false);
		}

		internal async Task<System.Collections.Generic.IReadOnlyList<SingleFileDownload>> CreateFileDownloadsAsync()
		{
			// Download locations are loaded from the console settings on each call. The download
			// source builder receives a null identity and no cancellation.
			var locations = await ConsoleOptionsController.LoadDownloadLocationsAsync(CancellationToken.None).ConfigureAwait(false);
			var locationBuilder = new DownloadSourceBuilder(locations);
			return await locationBuilder.CreatePatchDownloadsAsync((WindowsIdentity)null, _downloadFolderPath, _downloadableSet, CancellationToken.None).ConfigureAwait(false);
		}
		internal static System.Collections.Generic.List<DownloadablePatch> DeDupe(System.Collections.Generic.IReadOnlyCollection<PatchDownloadInformation> patches)
		{
			Argument.NotNull(patches, "patches");

			// Only select patches that are available for public download.
			var patchesToDownload = new System.Collections.Generic.List<DownloadablePatch>();
			var seenUriAndName = new System.Collections.Generic.HashSet<Tuple<string, Uri>>();
			// Only patches available for public download are considered, and each is resolved to
			// the URI for its own language.
			foreach (var patch in patches.Where(p => p.IsAvailableForPublicDownload))
			{
				var uri = patch.FindUri(patch.Language);
				if (uri == null || patch.CatalogPatch == null)
				{
					Trace.Out().Warning("No URI for patch '{0}', '{1}'", patch.DownloadFileName, patch.Language);
					continue;
				}
				// HashSet.Add returns false for a repeat, so only the first patch for each file
				// name and URI pair is kept, in input order. Tuple equality compares the name with
				// ordinal, case-sensitive string equality.
				if (seenUriAndName.Add(Tuple.Create(patch.DownloadFileName, uri)))
				{
					patchesToDownload.Add(patch.CatalogPatch);
				}
			}

			return patchesToDownload;
		}

		internal static void DeleteFileAfterPrompt(IWin32Window owner, string path)
		{
			if (!File.Exists(path))
			{
				return;
			}
			// Nothing is deleted unless the file exists and the user confirms; the prompt shows
			// only the file name.
			if (UserPrompt.DeleteFile(owner, Path.GetFileName(path)))
			{
				File.Delete(path);
			}
		}

		internal static string FindCultureDisplayName(System.Collections.Generic.IEnumerable<MELRERO.Data.CatalogData.PatchPackaging.ContentLanguage> supportedLanguages, DownloadablePatch fileInformation)
		{
			// Returns the name of the first supported language whose regions include the patch
			// culture, or null when none does.
			return supportedLanguages.FirstOrDefault(sl => sl.Regions.Any(culture => fileInformation.Culture.Equals(culture)))?.Name;
		}

		internal bool PromptToContinueDownload(IWin32Window owner)
		{
			// When no prompt is required, the download proceeds without a dialog.
			if (!RequiresPrompt())
			{
				return true;
			}

			var results = BuildDiskSpaceIssueMessage(owner, addContinueQuestion: true);
			// Only the message text is used here, and the exceeds-limit flag is not read. Only a
			// Yes result continues.
			var result = STMessageBox.ShowActionCancelQuestion(owner, results.Item2, FormResources.DownloadSelectedFiles, TaskDialogButtons.Download);

			return result == DialogResult.Yes;
		}

		internal static async Task ShowDownloadPatchesByLanguageModalAsync(IWin32Window owner, PatchComposite patchComposite, string downloadPath)
		{
			// ConfigureAwait(true) returns to the caller's context, so the form is created and
			// shown there.
			var supportedLanguages = await CatalogDataController.SelectSupportedPatchLanguagesAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);

			using (var form = DownloadPatchesByLanguage.Create(patchComposite, downloadPath, supportedLanguages))
			{
				form.StartPosition = FormStartPosition.CenterParent;
				form.ShowDialog(owner);
			}
		}

		private static void AccumulateFileInformation(System.Collections.Generic.IDictionary<string, DownloadableFile> calvavexFileNames, System.Collections.Generic.IEnumerable<ContentCultureInfo> defaultUserCultures, PatchDownloadInformation patch)
		{
			// A patch with a single downloadable file uses its catalog patch directly and ignores
			// the requested cultures.
			if (patch.DownloadablePatchCount == 1)
			{
				// It is a special/custom patch and we must use the exact file name.
				var fileInfo = patch.CatalogPatch;
				if (fileInfo.VendorUri != null)
				{
					calvavexFileNames[fileInfo.LocalFileName] = fileInfo.DownloadableFile;
				}
				else
				{
					Trace.Out().Warning("No URI for patch '{0}', '{1}'", fileInfo.LocalFileName, fileInfo.Culture);
				}
				return;
			}

			// Otherwise each requested culture is tried in turn. Cultures the patch lacks are
			// skipped, and a culture whose file has no URI is logged and left out.
			foreach (var culture in defaultUserCultures)
			{
				var patchToDownload = patch.FindDownloadablePatch(culture);

				// Not all patches support the user culture, but we want to see results if we can.
				if (patchToDownload == null)
				{
					continue;
				}

				if (patch.FindUri(culture) != null)
				{
					calvavexFileNames[patchToDownload.LocalFileName] = patchToDownload.DownloadableFile;
				}
				else
				{
					Trace.Out().Warning("No URI for patch '{0}', '{1}'", patchToDownload.LocalFileName, culture);
				}
			}
		}

		private static long GetFreeSpaceInBytesAndWarnUserIfProblem(IWin32Window owner, string path)
		{
			// GetDirectoryName gives the parent of the given path. For C:\Downloads\Patches it
			// checks C:\Downloads, and a trailing separator, as in C:\Downloads\, also yields
			// C:\Downloads.
			var folder = Path.GetDirectoryName(path);
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return 0;
			}

			try
			{
				return FileUtilities.GetAvailableDiskSpace(folder);
			}
			catch (Win32Exception ex)
			{
				// Without an owner window the failure is only traced; with one, the user is told
				// the path is invalid. Either way 0 is returned.
				if (owner == null)
				{
					Trace.Out().Error(ex);
				}
				else
				{
					var message = string.Format(CultureInfo.CurrentCulture, FormResources.DownloadPathIsNotValid_1, folder);
					STMessageBox.Show(owner, message, string.Empty);
				}
			}

			return 0;
		}

		private static long GetFreeSpaceInBytesIgnoreDirectoryProblems(string path)
		{
			// Same lookup as above but never shows UI, so the prompt decision can run without a
			// dialog.
			var folder = Path.GetDirectoryName(path);
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return 0;
			}

			try
			{
				return FileUtilities.GetAvailableDiskSpace(folder);
			}
			catch (Win32Exception ex)
			{
				Trace.Out().Error(ex);
			}

			return 0;
		}

		private bool RequiresPrompt()
		{
			// Checks run in order: nothing to download, prompt turned off by the user setting,
			// selection at or above the fixed limit, then free space.
			if (TotalFileSizes == 0)
			{
				Trace.Out().Warning("TotalFileSizes is 0");
				return false;
			}

			if (!PropertiesController.DisplayFileSizePrompt)
			{
				Trace.Out().Verbose("TotalFileSize is {0} and prompt has been suppressed by user setting", BytesToUnitSymbol.FormatBytes(TotalFileSizes));
				return false;
			}

			// Selections at or above this byte count always prompt, without reading free space.
			const long SelectionLimit = 1073741824L;
			if (TotalFileSizes >= SelectionLimit)
			{
				Trace.Out().Verbose("TotalFileSize is {0} and prompt value must be >= {1}", BytesToUnitSymbol.FormatBytes(TotalFileSizes), BytesToUnitSymbol.FormatBytes(SelectionLimit));
				return true;
			}

			var freeSpace = GetFreeSpaceInBytesIgnoreDirectoryProblems(_downloadFolderPath);
			Trace.Out().Verbose("TotalFileSize is {0} and disk free space on '{1}' is {2}", BytesToUnitSymbol.FormatBytes(TotalFileSizes), _downloadFolderPath, BytesToUnitSymbol.FormatBytes(freeSpace));

			// Unknown free space (0) makes any non-zero total prompt.
			return TotalFileSizes >= freeSpace;
		}
	}
}
