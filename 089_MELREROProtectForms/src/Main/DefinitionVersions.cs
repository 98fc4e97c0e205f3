#region

using System;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraLayout;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.CatalogData;
using MELRERO.BusinessObjects.AutoUpdate;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System.Collections.Generic;
using MELRERO.UI.BrandingResources;

#endregion

namespace MELRERO.Protect.Forms.Main
{
    public sealed partial class DefinitionVersions : STUserControl, IListener<UpdateCachedPatchModelIfNecessaryMessage>
    {
        public DefinitionVersions()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            // Subscribing before the first load means a message published while that load is
            // running starts another load.
            StateEventAggregator.Subscribe<UpdateCachedPatchModelIfNecessaryMessage>(this);
            return LoadInternalAsync();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<UpdateCachedPatchModelIfNecessaryMessage>(this);
        }

        /// <summary>
        /// Async void because this is a message callback. Exceptions are caught here so they do not
        /// escape the void method. The spinner is stopped in the catch because a failed load never
        /// reaches its own Complete call.
        /// </summary>
        public async void Receive(UpdateCachedPatchModelIfNecessaryMessage receivedEvent)
        {
            try
            {
                // ConfigureAwait(true) resumes on the captured context, so Complete in the catch
                // touches the spinner from there.
                await LoadInternalAsync().ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                Trace.Out().Warning(ex);
                Complete();
            }
        }

        private void Complete()
        {
            spinner.Stop();
        }

        private static async Task<ContentVersions<Version>> FindAssetVersionsAsync()
        {
            var manifest = DefinitionVersionStore.FindAssetManifestVersion();
            var disk = await DefinitionVersionStore.FindAssetFileVersionAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(false);
            // Asset content has no imported-database lookup, so Database is passed as null.
            return new ContentVersions<Version>(manifest: manifest, disk: disk, null);
        }

        private static async Task<ContentVersions<Version>> FindCentOSContentVersionsAsync()
        {
            var manifest = DefinitionVersionStore.FindCentOSCatalogManifestVersion();
            var disk = await DefinitionVersionStore.FindCentOSPatchCatalogVersionAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(false);
            // Manifest is read synchronously, while the disk and last-imported versions are
            // awaited one after the other.
            var database = await DefinitionVersionStore.FindCentOSPatchCatalogLastImportedVersionAsync().ConfigureAwait(false);
            return new ContentVersions<Version>(manifest: manifest, disk: disk, database);
        }

        private static Task<AutoUpdateResult> FindEndOfLifeDateAsync()
        {
            // ShowEndOfLife hides the end-of-life rows when this result is null.
            return ProgramUpdateController.CheckForUpdateAsync(STEnvironment.ProductVersion);
        }

        private static async Task<ContentVersions<Version>> FindRedHatPatchContentVersionsAsync()
        {
            var manifest = DefinitionVersionStore.FindRedHatCatalogManifestVersion();
            var disk = await DefinitionVersionStore.FindRedHatPatchCatalogVersionAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(false);
            var database = await DefinitionVersionStore.FindRedHatPatchCatalogLastImportedVersionAsync().ConfigureAwait(false);
            return new ContentVersions<Version>(manifest: manifest, disk: disk, database);
        }

        private static async Task<ContentVersions<Version>> FindWindowsPatchContentVersionsAsync()
        {
            var manifest = DefinitionVersionStore.FindWindowsCatalogManifestVersion();
            var disk = await DefinitionVersionStore.FindWindowsPatchDataFileVersionAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(false);
            var database = await DefinitionVersionStore.FindWindowsPatchCatalogLastImportedVersionAsync().ConfigureAwait(false);
            return new ContentVersions<Version>(manifest: manifest, disk: disk, database);
        }
        /// <summary>
        /// Every lookup is started before any is awaited, so they run concurrently.
        /// </summary>
        private async Task LoadInternalAsync()
        {
            spinner.Start();

            // The capacity of 6 matches the six lookups added below.
            var tasks = new List<Task>(6);
            
            var endOfLife = FindEndOfLifeDateAsync();
            tasks.Add(endOfLife);

            var windowsPatchContent = FindWindowsPatchContentVersionsAsync();
            tasks.Add(windowsPatchContent);

            var redHatPatchContent = FindRedHatPatchContentVersionsAsync();
            tasks.Add(redHatPatchContent);

            var centOSContent = FindCentOSContentVersionsAsync();
            tasks.Add(centOSContent);

            var asset = FindAssetVersionsAsync();
            tasks.Add(asset);
            
            var scripts = DefinitionVersionStore.FindScriptingManifestVersionAsync();
            tasks.Add(scripts);
            
            // If any lookup faults, WhenAll throws before any Show call runs and the spinner keeps
            // spinning. Receive's catch stops it, but a failure in the first load from OnLoadAsync
            // leaves it running. ConfigureAwait(true) keeps the Show calls on the captured
            // context, and the Result reads below do not block because every task has finished.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(true);

            ShowEndOfLife(endOfLife.Result);
            ShowAssetVersion(asset.Result);
            ShowScriptVersion(scripts.Result);
            ShowWindowsPatchContent(windowsPatchContent.Result);
            ShowRedHatPatchContent(redHatPatchContent.Result);
            ShowCentOSPatchContent(centOSContent.Result);

            Complete();
        }

        /// <summary>
        /// The rows become visible for any non-null result, but the value label is only changed
        /// when Eol is set. With a non-null result and a null Eol, the rows show with their
        /// designer text.
        /// </summary>
        private void ShowEndOfLife(AutoUpdateResult result)
        {
            var isVisible = result != null;
            lcEndOfLife.SetVisibility(isVisible);
            lcEndOfLifeValue.SetVisibility(isVisible);
            if (isVisible && result.Eol != null)
            {
                lblEndOfLifeValue.SetRedWarningImage();
                lblEndOfLifeValue.Text = result.Eol.Date.ToShortDatePattern();

                lcEndOfLife.SetVisibility(true);
                lcEndOfLifeValue.SetVisibility(true);
            }
        }

        private void ShowWindowsPatchContent(ContentVersions<Version> windowsPatchContent)
        {
            ShowPatchContentVersion(windowsPatchContent, lblWindowsPatchDataValue, lcPatch, lcPatchValue);
            if (windowsPatchContent.Database?.Equals(new Version(0,0,0,0)) ?? false)
            {
                lblWindowsPatchDataDbValue.SetText(FormResources.Importing);
                lblWindowsPatchDataDbValue.SetCurrentImage();
                lcPatchDb.SetVisibility(true);
                lcPatchDbValue.SetVisibility(true);
            }
            else
            {
                ShowPatchContentVersion(windowsPatchContent, lblWindowsPatchDataDbValue, lcPatchDb, lcPatchDbValue);
            }
        }

        private void ShowRedHatPatchContent(ContentVersions<Version> redHatPatchContent)
        {
            ShowPatchContentVersion(redHatPatchContent, lblRedHatPatchDataValue, lcRedHatPatch, lcRedHatPatchValue);
            if (redHatPatchContent.Database?.Equals(new Version(0,0,0,0)) ?? false)
            {
                lblRedHatPatchDataDbValue.SetText(FormResources.Importing);
                lblRedHatPatchDataDbValue.SetCurrentImage();
                lcRedHatPatchDb.SetVisibility(true);
                lcRedHatPatchDbValue.SetVisibility(true);
            }
            else
            {
                ShowPatchContentVersion(redHatPatchContent, lblRedHatPatchDataDbValue, lcRedHatPatchDb, lcRedHatPatchDbValue);
            }
        }

        private void ShowCentOSPatchContent(ContentVersions<Version> centOSContent)
        {
            ShowPatchContentVersion(centOSContent, lblCentOSValue, lcCentOS, lcCentOSValue);
            if (centOSContent.Database?.Equals(new Version(0,0,0,0)) ?? false)
            {
                lblCentOSDbValue.SetText(FormResources.Importing);
                lblCentOSDbValue.SetCurrentImage();
                lcCentOSDb.SetVisibility(true);
                lcCentOSDbValue.SetVisibility(true);
            }
            else
            {
                ShowPatchContentVersion(centOSContent, lblCentOSDbValue, lcCentOSDb, lcCentOSDbValue);
            }
        }

        /// <summary>
        /// The label shows the disk version, or the Error text when Disk is null. For example, Disk
        /// 2.1 against Manifest 2.0 gets the green check, while Disk 1.9 gets the warning. The
        /// Manifest null check keeps a missing manifest on the warning image. Both layout items are
        /// made visible whichever image is chosen.
        /// </summary>
        private static void ShowPatchContentVersion(ContentVersions<Version> values, STLabel labelPatchDataValue, LayoutControlItem layoutControlPatch, LayoutControlItem layoutControlPatchValue)
        {
            labelPatchDataValue.SetText(values.Disk?.ToString() ?? FormResources.Error);
            if (values.Manifest != null && values.Disk >= values.Manifest)
            {
                labelPatchDataValue.SetGreenCheckImage();
            }
            else
            {
                labelPatchDataValue.SetRedWarningImage();
            }

            layoutControlPatch.SetVisibility(true);
            layoutControlPatchValue.SetVisibility(true);
        }

        private void ShowAssetVersion(ContentVersions<Version> obj)
        {
            lblAssetManagementValue.SetText(obj.Disk?.ToString() ?? FormResources.Error);
            // An equal version counts as current: Disk 3.2 against Manifest 3.2 takes the green
            // branch.
            if (obj.Disk >= obj.Manifest)
            {
                lblAssetManagementValue.SetGreenCheckImage();
            }
            else
            {
                lblAssetManagementValue.SetRedWarningImage();
            }
            lcAsset.SetVisibility(true);
            lcAssetValue.SetVisibility(true);
        }
        /// <summary>
        /// The scripting row always gets the green check and the plain version text, with no
        /// comparison made.
        /// </summary>
        private void ShowScriptVersion(Version version)
        {
            lblCalmeRiosValue.SetGreenCheckImage();

            lblCalmeRiosValue.SetText(version.ToString());
            lcCalmeRios.SetVisibility(true);
            lcCalmeRiosValue.SetVisibility(true);
        }

        /// <summary>
        /// An immutable triple for one content set: the version named by the manifest, the version
        /// found on disk, and the last imported database version. A member can be null when that
        /// source has no lookup.
        /// </summary>
        private sealed class ContentVersions<TValue>
        {
            internal ContentVersions(TValue manifest, TValue disk, TValue database)
            {
                Manifest = manifest;
                Disk = disk;
                Database = database;
            }

            internal TValue Database { get; }
            internal TValue Disk { get; }

            internal TValue Manifest { get; }
        }


        /// <summary>
        /// The listener is removed before disposal so the aggregator no longer delivers messages to
        /// a disposed control. The designer components are disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            StopListening();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
