/*
 * Builds a dialog that lists one downloadable patch file per language and lets the user download
 * or delete the selected files. Create turns a patch composite into DownloadablePatchItem rows,
 * and the constructor wraps them in a concurrent binding list that OnLoad binds to the grid.
 * Selection changes and right-clicks recompute which menu items are enabled. Downloads run through
 * PatchDownloadPresenter, and the download manager calls back into UpdateInterface so the grid and
 * buttons reflect files as they arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Download {
  public sealed partial class DownloadPatchesByLanguage : STForm {
    private readonly ConcurrentFastBindingList<string, DownloadablePatchItem> _items;

    private DownloadPatchesByLanguage(IReadOnlyList<DownloadablePatchItem> items) {
      InitializeComponent();

      _items = ConcurrentFastBindingListExtensions.ToBindingList<string, DownloadablePatchItem>(items);
    }

    protected override void OnLoad(EventArgs e) {
      // Binding is skipped in the designer, where the grid would otherwise be filled with live
      // data.
      if (!this.IsActuallyDesignMode()) {
        gdPatches.SetDefaultAppearance();
        gdPatches.SetDefaultColumnValues();

        gdPatches.Bind(_items, this);
      }

      base.OnLoad(e);
    }

    protected override void SetResources() {
      miDownload.SetImage(SvgImages.DownloadGreen);

      // Field names are set here from the item's property names, so renaming a property on
      // DownloadablePatchItem keeps the columns in step.
      colCulture.FieldName = nameof(DownloadablePatchItem.DisplayName);
      colFileName.FieldName = nameof(DownloadablePatchItem.FileName);
      colStatus.FieldName = nameof(DownloadablePatchItem.Status);
    }

    internal static DownloadPatchesByLanguage Create(
        PatchComposite patchComposite, string fileDownloadPath, IReadOnlyList<ContentLanguage> supportedLanguages) {
      // The wait cursor stays up while the patch information is mapped and every culture display
      // name is looked up, and it is reset once the form is constructed.
      using (new WaitCursor()) {
        var availablePatches = PatchMapper
            .CreateDownloadInformation(patchComposite)
            .SelectPatchDownloadLanguages()
            .Select(fileInformation => new DownloadablePatchItem(
                PatchDownloadPresenter.FindCultureDisplayName(supportedLanguages, fileInformation),
                fileInformation,
                fileDownloadPath))
            .ToArray();

        return new DownloadPatchesByLanguage(availablePatches);
      }
    }

    private void GdPatchesMouseUp(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Right) {
        SetMenuStateAndShow();
      }
    }

    private void GvPatchesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e) => gdPatches.CustomDrawCell(e);

    private void GvPatchesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) => gdPatches.CustomDrawGroupRow(e);

    private void GvPatchesSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) => UpdateButtonStates();

    private void MiDeleteItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // Each selected file gets its own prompt; the grid is refreshed once at the end so the
      // status column shows what was removed.
      var patches = gdPatches.GetSelectedEntities();

      if (patches.Count == 0) {
        return;
      }

      foreach (var deleteablePatch in patches) {
        PatchDownloadPresenter.DeleteFileAfterPrompt(this, deleteablePatch.LocalFullPath);
      }

      gdPatches.RefreshDataSource();
    }

    private async void MiDownloadItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      var patches = gdPatches.GetSelectedEntities();

      if (patches.Count == 0) {
        return;
      }

      // The target folder comes from the first selected item's local path, so every selected patch
      // downloads into that one folder.
      var presenter = PatchDownloadPresenter.Create(
          System.IO.Path.GetDirectoryName(patches.First().LocalFullPath),
          patches.Select(s => s.Patch));

      if (presenter.PromptToContinueDownload(this)) {
        // ConfigureAwait(true) resumes on the captured context, so StartManager is called from the
        // same context as the click handler.
        AsyncDownloadPresenter.StartManager(await presenter.CreateFileDownloadsAsync().ConfigureAwait(true), UpdateInterface);
      }
    }

    private void SetMenuStateAndShow() {
      if (UpdateButtonStates()) {
        cmPatches.ShowPopup(Control.MousePosition);
      }
    }

    /// <summary>
    /// Returns true when any row is selected. Download is enabled whenever at least one row is
    /// selected. Delete is enabled if any selected file is on disk: with two rows selected and one
    /// file on disk, both are enabled.
    /// </summary>
    private bool UpdateButtonStates() {
      var patches = gdPatches.GetSelectedEntities();

      miDownload.Enabled = (patches.Count > 0);

      if (patches.Count == 0) {
        return false;
      }

      miDelete.Enabled = patches.Any(s => s.IsFileOnDisk);
      return true;
    }

    /// <summary>
    /// The download manager invokes this callback, and the refresh is passed to Send instead of
    /// touching the grid directly.
    /// </summary>
    private void UpdateInterface() => Send(UpdateInterfaceInternal);

    private void UpdateInterfaceInternal() {
      gdPatches.RefreshDataSource();
      UpdateButtonStates();
    }
  }
}
