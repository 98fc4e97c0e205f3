/*
 * Reads CVE identifiers from a file, maps them to Windows and Linux patches, and saves them into
 * patch groups. An instance holds three lookup tasks given at construction; MapCvesToPatchesAsync
 * awaits all three, hands their results to the controller and keeps the returned batch, which
 * InvalidCves, LinuxResult and WindowsResult expose. Those properties stay null until a mapping
 * call completes. The static methods open the import dialog, read CVEs from a file, or save one
 * platform's patch group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	internal sealed class CveImportPresenter
	{
		/// <summary>
		/// Awaited on every mapping call; once a task has completed, later awaits return its stored
		/// result at once.
		/// </summary>
		private readonly Task<NixPatchCatalog> _findNixPatchCatalogAsync;
		private readonly Task<PatchViewState> _findPatchViewStateAsync;
		private readonly Task<WindowsPatchCatalog> _findWindowsPatchCatalogAsync;
		/// <summary>
		/// Last batch produced by MapCvesToPatchesAsync, replaced by each later call.
		/// </summary>
		private CveImportResultBatch _resultBatch;

		internal CveImportPresenter(Task<WindowsPatchCatalog> findWindowsPatchCatalogAsync, Task<NixPatchCatalog> findNixPatchCatalogAsync, Task<PatchViewState> findPatchViewStateAsync)
		{
			_findWindowsPatchCatalogAsync = findWindowsPatchCatalogAsync;
			_findNixPatchCatalogAsync = findNixPatchCatalogAsync;
			_findPatchViewStateAsync = findPatchViewStateAsync;
		}

		internal ISet<string> InvalidCves => _resultBatch?.InvalidCves;
		internal CveImportResult<PatchItem> LinuxResult => _resultBatch?.LinuxResult;
		internal CveImportResult<PatchComposite> WindowsResult => _resultBatch?.WindowsResult;

		internal static async Task<ISet<string>> FindCvesFromFileAsync(IWin32Window owner, string fileName)
		{
			// A null or empty name returns null without reading, the same result as a read
			// failure, so callers get null for both.
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}

			try
			{
				// ConfigureAwait(true) resumes on the calling context, so the message box in the
				// catch block is shown from there. Only IOException is caught; other exceptions
				// reach the caller.
				return await CveImportController.FindCvesInFileAsync(fileName).ConfigureAwait(true);
			}
			catch (IOException error)
			{
				Trace.Out().Error(error);
				STMessageBox.Show(owner, FormResources.ImportErrorReadingFile, FormResources.ImportErrorCaption);
			}
			return null;
		}

		internal static bool ImportCves(IWin32Window owner)
		{
			using(var form = new ImportCveForm())
			{
				form.ShowDialog(owner);
				return form.SavedAtLeastOneGroup;
			}
		}

		internal static bool ImportCves(IWin32Window owner, PatchGroupSummaryItem defaultGroupSelection)
		{
			using(var form = new ImportCveForm(defaultGroupSelection?.Text))
			{
				form.ShowDialog(owner);
				return form.SavedAtLeastOneGroup;
			}
		}

		internal async Task<CveImportResultBatch> MapCvesToPatchesAsync(IReadOnlyCollection<string> parsedCves)
		{
			var windowsCatalog = await _findWindowsPatchCatalogAsync.ConfigureAwait(false);
			var patchViewState = await _findPatchViewStateAsync.ConfigureAwait(false);
			var nixCatalog = await _findNixPatchCatalogAsync.ConfigureAwait(false);
			// The lookup lambda scans patchViewState.AllItems linearly for each patch id and
			// yields null when no item has that PatchUid.
			var resultBatch = await CveImportController.MapCvesToPatchesAsync(parsedCves, windowsCatalog, patchId => patchViewState.AllItems.FirstOrDefault(p => patchId == p.PatchUid), nixCatalog).ConfigureAwait(false);
			return _resultBatch = resultBatch;
		}

		internal static async Task<bool> SaveLinuxPatchGroupAsync(IWin32Window owner, string patchGroupName, IReadOnlyCollection<PatchItem> patches, CancellationToken cancellationToken)
		{
			var patchGroup = await CveImportController.AddOrUpdateNixPatchGroupAsync(patchGroupName, patches).ConfigureAwait(true);
			// An unchanged group returns true with no save, telemetry or refresh message.
			if(patchGroup.IsDirty)
			{
				var saved = await MultiUserPresenter.TrySaveAsync(owner, () => NixPatchGroupPresenter.SavePatchGroupAsync(owner, patchGroup, patchGroup.Name, patchGroup.Id, false, StateEventAggregator.Default, cancellationToken), FormResources.PatchGroups, patchGroup.Name).ConfigureAwait(true);
				// Telemetry and the refresh are published whether or not the save succeeded; the
				// save result is returned afterwards.
				StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UIActions, "nix.ImportCves"));
				StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixSummary));
				return saved;
			}
			return true;
		}

		internal static async Task<bool> SaveWindowsPatchGroupAsync(IWin32Window owner, string patchGroupName, IReadOnlyCollection<PatchComposite> patches, CancellationToken cancellationToken)
		{
			var patchGroup = await CveImportController.AddOrUpdateWindowsPatchGroupAsync(patchGroupName, patches, cancellationToken).ConfigureAwait(true);
			if(patchGroup.IsDirty)
			{
				var saved = await MultiUserPresenter.TrySaveAsync(owner, () => PatchGroupPresenter.SavePatchGroupAsync(owner, patchGroup, patchGroup.Name, patchGroup.Id, false, cancellationToken), FormResources.PatchGroups, patchGroup.Name).ConfigureAwait(true);
				StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UIActions, "win.ImportCves"));
				StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchGroups));

				return saved;
			}
			return true;
		}
	}
}
