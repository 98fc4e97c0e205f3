using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Protect.Forms.Download;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class ScanResultPatchInformationDetails : STUserControl
    {
        private IReadOnlyCollection<Machine> _filterMachines;
        private PatchCompositeTextDetails patchDetailView;
        private AffectedMachineGridView uxMachines;
        private NoItemsMessageContainer pnlNoneSelected;
        private STTabControl navPatchInformation;
        private XtraTabPage tpPatchInformation;
        private XtraTabPage tpMachines;
        private Bar bar2;

        public ScanResultPatchInformationDetails()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            navPatchInformation.SelectedTabPageIndex = 0;
            Clear();

            patchDetailView.DownloadClicked += PatchDetailDownloadClicked;
            patchDetailView.LinkClicked += PatchDetailLinkClicked;

            uxMachines.ToggleCustomGroupRowDraw(true);

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            pnlNoneSelected.Text = FormResources.PleaseClickPatch;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e))); 
        }

        internal void Clear()
        {
            patchDetailView.ShowPatchDetail(null, null);
            _filterMachines = null;
            uxMachines.SetMachines(Array.Empty<Machine>());
            Send(ShowInstruction);
        }

        internal void ConfigureView()
        {
            if (this.IsActuallyDesignMode()) return;
            uxMachines.SetMinimumDefaultColumns();
            uxMachines.ShowSourceQueryField();
        }

        internal async Task SetActivePatchAsync(DetectedPatchDetail patch, IReadOnlyCollection<Machine> machines)
        {
            if (patch == null)
            {
                Clear();
                return;
            }

            _filterMachines = machines;
            await BindAsync(patch).ConfigureAwait(true);
            await PopulateMachinesWithMostRecentStateAsync(patch, machines, CancellationToken.None).ConfigureAwait(true);
            HideInstruction();
        }

        internal async Task SetActivePatchAsync(DetectedPatchDetail patch, IReadOnlyCollection<Machine> machinesInstalled, IReadOnlyCollection<Machine> machinesMissing)
        {
            if (patch == null)
            {
                Clear();
                return;
            }

            _filterMachines = Combine(machinesInstalled, machinesMissing);
            await BindAsync(patch).ConfigureAwait(true);
            PopulateInstalledAndMissingViewsWithProvidedMachines(_filterMachines);
            HideInstruction();
        }

        internal async Task SetActivePatchWithEvidenceAsync(PatchComposite patch, IReadOnlyCollection<Machine> machinesInstalled, IReadOnlyCollection<Machine> machinesMissing)
        {
            if (patch.Patch == null)
            {
                Clear();
                return;
            }

            _filterMachines = Combine(machinesInstalled, machinesMissing);
            await BindAsync(patch).ConfigureAwait(true);
            PopulateInstalledAndMissingViewsWithProvidedMachines(_filterMachines);
            HideInstruction();
        }

        internal async Task SetActivePatchWithEvidenceAsync(PatchComposite patch, IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            if (patch == null)
            {
                Clear();
                return;
            }

            _filterMachines = machines;
            await BindAsync(patch).ConfigureAwait(true);
            await PopulateMachinesWithMostRecentStateAsync(patch.Patch, machines, cancellationToken).ConfigureAwait(true);
            HideInstruction();
        }

        private void Bind(PatchComposite patch, WindowsPatchCatalog model)
        {
            patchDetailView.ShowPatchDetail(patch, model);
        }

        private async Task BindAsync(PatchComposite patch)
        {
            WindowsPatchCatalog model = await CatalogDataController.FindWindowsPatchCatalogAsync(StateEventAggregator.Default).ConfigureAwait(true);
            Bind(patch, model);
        }

        private async Task BindAsync(DetectedPatchDetail patch)
        {
            WindowsPatchCatalog model = await CatalogDataController.FindWindowsPatchCatalogAsync(StateEventAggregator.Default).ConfigureAwait(true);
            Bind(PatchMapper.CreatePatchComposite(patch, model), model);
        }

        private static IReadOnlyCollection<Machine> Combine(IReadOnlyCollection<Machine> machinesInstalled, IReadOnlyCollection<Machine> machinesMissing)
        {
            var combinedCollection = new HashSet<Machine>(machinesMissing); // Adding machinesMissing first to keep it ordered after the `UnionWith()` operation.
            combinedCollection.UnionWith(machinesInstalled);
            return combinedCollection.AsReadOnlyCollection<Machine>();
        }

        private void HideInstruction()
        {
            pnlNoneSelected.SendToBack();
            navPatchInformation.BringToFront();
        }

        private async void PatchDetailDownloadClicked(object sender, GenericEventArgs<PatchComposite> e)
        {
            await PatchDownloadPresenter.ShowDownloadPatchesByLanguageModalAsync(FindForm(), e.Item, ConsoleOptionsController.FindLocalDownloadPath()).ConfigureAwait(true);
        }

        private static async void PatchDetailLinkClicked(object sender, GenericEventArgs<Uri> e)
        {
            await ProcessUtilities.OpenUrlAsync(e.Item).ConfigureAwait(true);
        }

        private void PopulateInstalledAndMissingViewsWithProvidedMachines(IReadOnlyCollection<Machine> machines)
            => uxMachines.SetMachines(machines);

        // Machines are queried by the patch product id of the detected patch.
        private async Task PopulateMachinesWithMostRecentStateAsync(Patch patch, IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            int productId = patch.PatchProductId;
            int[] machineIds = machines.Select(machine => machine.ManagedMachineId).ToArray();

            Task<IReadOnlyList<Machine>> installed = MachineController.FindMachinesWithPatchInstalledAsync(productId, machineIds, cancellationToken: cancellationToken);
            Task<IReadOnlyList<Machine>> missing = MachineController.FindMachinesWithPatchMissingAsync(productId, machineIds, cancellationToken: cancellationToken);

            await Task.WhenAll(new[] { installed, missing }).ConfigureAwait(true);

            foreach (Machine machine in installed.Result) machine.SourceQuery = FormResources.Installed;
            foreach (Machine machine in missing.Result) machine.SourceQuery = patch.IsServicePack ? FormResources.ProductLevelMissing : FormResources.Missing;

            SetMachines(missing.Result.Concat(installed.Result).ToArray());
        }

        private void SetMachines(IReadOnlyList<Machine> machines) => uxMachines.SetMachines(ShowOnlySuppliedMachines(machines));

        private void ShowInstruction()
        {
            navPatchInformation.SendToBack();
            pnlNoneSelected.BringToFront();
        }

        private IReadOnlyList<Machine> ShowOnlySuppliedMachines(IReadOnlyList<Machine> supplied)
        {
            return
                _filterMachines == null || _filterMachines.Count == 0 || supplied.Count == 0
                ? supplied
                : supplied.Intersect(_filterMachines).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            if (disposing)
            {
                patchDetailView.DownloadClicked -= PatchDetailDownloadClicked;
                patchDetailView.LinkClicked -= PatchDetailLinkClicked;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanResultPatchInformationDetails));
            pnlNoneSelected = new NoItemsMessageContainer();
            patchDetailView = new PatchCompositeTextDetails();
            uxMachines = new AffectedMachineGridView();
            navPatchInformation = new STTabControl();
            tpPatchInformation = new XtraTabPage();
            tpMachines = new XtraTabPage();
            bar2 = new Bar();
            ((ISupportInitialize)navPatchInformation).BeginInit();
            navPatchInformation.SuspendLayout();
            tpPatchInformation.SuspendLayout();
            tpMachines.SuspendLayout();
            SuspendLayout();
            // 
            // pnlNoneSelected
            // 
            resources.ApplyResources(pnlNoneSelected, "pnlNoneSelected");
            pnlNoneSelected.Name = "pnlNoneSelected";
            // 
            // patchDetailView
            // 
            resources.ApplyResources(patchDetailView, "patchDetailView");
            patchDetailView.Name = "patchDetailView";
            // 
            // uxMachines
            // 
            resources.ApplyResources(uxMachines, "uxMachines");
            uxMachines.Name = "uxMachines";
            // 
            // navPatchInformation
            // 
            resources.ApplyResources(navPatchInformation, "navPatchInformation");
            navPatchInformation.Name = "navPatchInformation";
            navPatchInformation.SelectedTabPage = tpPatchInformation;
            navPatchInformation.TabPages.AddRange(new XtraTabPage[] { tpPatchInformation, tpMachines });
            // 
            // tpPatchInformation
            // 
            tpPatchInformation.Controls.Add(patchDetailView);
            tpPatchInformation.Name = "tpPatchInformation";
            resources.ApplyResources(tpPatchInformation, "tpPatchInformation");
            // 
            // tpMachines
            // 
            tpMachines.Controls.Add(uxMachines);
            tpMachines.Name = "tpMachines";
            resources.ApplyResources(tpMachines, "tpMachines");
            // 
            // bar2
            // 
            bar2.BarName = "Custom 3";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Standalone;
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableClose = true;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar2, "bar2");
            // 
            // ScanResultPatchInformationDetails
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlNoneSelected);
            Controls.Add(navPatchInformation);
            Name = "ScanResultPatchInformationDetails";
            ((ISupportInitialize)navPatchInformation).EndInit();
            navPatchInformation.ResumeLayout(false);
            tpPatchInformation.ResumeLayout(false);
            tpPatchInformation.PerformLayout();
            tpMachines.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
