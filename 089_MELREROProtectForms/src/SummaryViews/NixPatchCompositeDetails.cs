/*
 * Shows the details of one detected Nix patch: its name, notifications, CVEs, the package trace
 * grid and a missing-patch evidence note. ShowPatchDetailAsync works out the evidence text, then
 * passes SetStateInternal to SendAsync. SetStateInternal runs the setters inside one hidden,
 * batched update of the layout panel. Package traces live in _patchTraceItems. OnLoadAsync binds
 * that list to the grid once, so later loads only rewrite the list.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraLayout;

    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.CatalogData.Nix;
    using MELRERO.Data.Protect.Nix;
    using MELRERO.UI.Controllers.Nix;
    using MELRERO.UI.UserControls;

    public sealed partial class NixPatchCompositeDetails : STUserControl
    {
        /// <summary>
        /// Trace rows are keyed by each item's UniqueId through the selector passed to the list.
        /// </summary>
        private readonly ConcurrentFastBindingList<long, NixPatchTraceItem> _patchTraceItems =
            new ConcurrentFastBindingList<long, NixPatchTraceItem>(item => item.UniqueId);

        public NixPatchCompositeDetails()
        {
            this.InitializeComponent();

            this.pbImage.Cursor = Cursors.Default;
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Before the handle exists the base size handling is not called at all; afterwards it
            // is queued with BeginInvoke instead of running inline.
            if (this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
        }

        protected override void LoadLayout()
        {
            this.gdPatchTrace.LoadLayout(LayoutConfigurationStore.NixPatchTrace);
        }

        protected override Task OnLoadAsync()
        {
            this.txtPatchName.ApplyReadOnlyStyle();

            this.gdPatchTrace.SetDefaultAppearance();
            this.gdPatchTrace.SetDefaultColumnValues();

            // The grid is bound once here; BuildPatchTraces later refills this same list rather
            // than rebinding.
            this.gdPatchTrace.Bind(this._patchTraceItems);

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            this.pbImage.ApplyReadOnlyDefaults();
            // Sets the icon shown beside the evidence text, drawn at 32x32.
            this.pbImage.SetImage(SvgImages.PatchRedX, new Size(32, 32));

            this.SetColumnFieldNames();
        }

        /// <summary>
        /// Only the trace list is touched; the name, CVE, notification and evidence parts keep
        /// their current state.
        /// </summary>
        internal void Clear() => this._patchTraceItems.ResetBindings();

        internal Task ShowPatchDetailAsync(DetectedPatchDetailComposite composite, NixPatchCatalog model)
        {
            // The evidence is worked out before the delegate is queued; with no composite it is
            // empty, so SetEvidence hides the evidence row.
            var evidence = composite == null ? string.Empty : composite.FindReasonMissing();

            return this.SendAsync(() => this.SetStateInternal(composite, evidence, model));
        }

        private void BuildPatchTraces(DetectedPatchDetailComposite composite)
        {
            // Clearing first keeps the previous patch's rows from staying next to the new ones.
            this._patchTraceItems.Clear();
            this._patchTraceItems.AddOrUpdateBatch(
                composite.DetectedPatchDetail.DetectedPatch.PatchTraces.Select(NixPatchTraceItem.Create),
                true);
        }

        private void SetColumnFieldNames()
        {
            // nameof ties each column to a NixPatchTraceItem property, so renaming a property also
            // updates its column binding.
            this.colPackageName.FieldName = nameof(NixPatchTraceItem.Name);
            this.colExpectedVersion.FieldName = nameof(NixPatchTraceItem.VersionExpected);
            this.colVersionFound.FieldName = nameof(NixPatchTraceItem.VersionFound);
            this.colExpectedRelease.FieldName = nameof(NixPatchTraceItem.ReleaseExpected);
            this.colReleaseFound.FieldName = nameof(NixPatchTraceItem.ReleaseFound);
        }

        private void SetCve(DetectedPatchDetailComposite composite, NixPatchCatalog model)
        {
            // With no patch, the CVE grid and its item keep whatever an earlier call set.
            if (composite.Patch == null)
                return;

            var cveItems = CveListBuilder.Build(
                composite.Patch.Id,
                model.FindCvesByPatchId,
                model.CveUrlFormat(composite.Distribution));

            this.uxCves.Bind(cveItems);
            // The item is hidden when the builder returns null or an empty list, even though Bind
            // has already run.
            this.lcCves.SetVisibility(cveItems != null && cveItems.Count > 0);
            this.uxCves.BestFitColumns();
        }

        private void SetDetection(DetectedPatchDetailComposite composite)
        {
            // The grid shows only for missing patches, but traces are rebuilt in every case, so
            // they are ready if the item is shown later.
            this.lcPatchTrace.SetVisibility(
                composite.DetectedPatchDetail.DetectedPatch.InstallState == InstallState.Missing);

            this.BuildPatchTraces(composite);
        }

        private void SetEvidence(string evidence)
        {
            // Whitespace-only evidence counts as none. The text, conclusion label and icon are
            // always shown or hidden together.
            if (string.IsNullOrWhiteSpace(evidence))
            {
                this.txtEvidence.Text = string.Empty;
                this.lcEvidenceText.SetVisibility(false);
                this.lcConclusion.SetVisibility(false);
                this.lcImage.SetVisibility(false);
            }
            else
            {
                this.txtEvidence.Text = evidence;
                this.lcEvidenceText.SetVisibility(true);
                this.lcConclusion.SetVisibility(true);
                this.lcImage.SetVisibility(true);
            }
        }

        private void SetNotificationDetails(DetectedPatchDetailComposite composite, NixPatchCatalog model)
        {
            if (composite == null)
            {
                this.lcNotificationDetails.Text = string.Empty;
                this.lcNotificationDetails.SetVisibility(false);
                return;
            }

            // The patch name is filled in even when Patch is null. A null or empty name shows the
            // unknown-patch text.
            this.txtPatchName.Text = string.IsNullOrEmpty(composite.PatchName)
                ? FormResources.UnknownPatch
                : composite.PatchName;

            if (composite.Patch == null)
            {
                this.lcNotificationDetails.Text = string.Empty;
                this.lcNotificationDetails.SetVisibility(false);
                return;
            }

            // Notifications with a blank summary are dropped. If none remain, the whole
            // notification item is hidden.
            var notifications = model
                .FindNotificationsIdsByPatchId(composite.Patch.Id)
                .Where(n => !string.IsNullOrWhiteSpace(n.Summary))
                .ToArray();

            if (notifications.Length == 0)
            {
                this.lcNotificationDetails.Text = string.Empty;
                this.lcNotificationDetails.SetVisibility(false);
            }
            else
            {
                this.lcNotificationDetails.SetVisibility(true);
                this.uxNotificationDetails.Bind(notifications);
            }
        }

        private void SetStateInternal(DetectedPatchDetailComposite composite, string evidence, NixPatchCatalog model)
        {
            // Hiding the panel and batching layout changes keeps the visibility toggles below from
            // redrawing one at a time. The finally block shows the panel again even if a setter
            // throws.
            this.pnlPatchDetails.Hide();
            this.pnlPatchDetails.BeginUpdate();

            try
            {
                this.SetCve(composite, model);
                this.SetNotificationDetails(composite, model);
                this.SetDetection(composite);
                this.SetEvidence(evidence);
            }
            finally
            {
                this.pnlPatchDetails.EndUpdate();
                this.pnlPatchDetails.Show();
            }
        }
    }
}
