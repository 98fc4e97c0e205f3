/*
 * Shows the details of one selected patch on tabs: a patch information view, a grid of machines
 * where the patch was detected, and a patch groups list whose tab appears only while
 * PermittedViews allows it, rechecked on every RefreshLicenseMessage. The owning view calls Bind
 * with the catalog and the patch list, then ConfigureView, then SetActivePatchAsync for each
 * selection. A null patch clears both views and brings the instruction panels to the front, while
 * a patch fills the detail view, loads its machines and hides the panels. A right click or the
 * Apps key on the machine grid opens a menu that exports the selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Patches;
using MELRERO.Protect.Forms.Download;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    [DesignerCategory("Code")]
    internal sealed partial class PatchViewPatchInformationDetails : STUserControl, IListener<RefreshLicenseMessage>
    {
        /// <summary>
        /// Set by Bind(WindowsPatchCatalog) and handed to the detail view with each patch; it stays
        /// null until bound and is dropped on dispose.
        /// </summary>
        private WindowsPatchCatalog _patchCatalog;
        /// <summary>
        /// Together with _currentKbInView, this names the patch whose machines are in the grid;
        /// empty means none is loaded.
        /// </summary>
        private string _currentBulletinInView = string.Empty;
        private string _currentKbInView = string.Empty;

        public PatchViewPatchInformationDetails()
        {
            InitializeComponent();
            
            // Both handlers open the machines context menu.
            uxMachines.KeyUp += TlMachinesKeyUp;
            uxMachines.MouseUp += TlMachinesMouseUp;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Keeps subscriptions and message handling out of the designer.
            if (!IsActuallyDesignMode())
            {
                patchDetailView.DownloadClicked += PatchDetailDownloadClicked;
                patchDetailView.LinkClicked += PatchDetailLinkClicked;
                uxMachines.ToggleCustomGroupRowDraw(true);
                StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
                // Calling Receive directly sets the patch groups tab for the current permissions
                // at once, without waiting for the first message.
                Receive(new RefreshLicenseMessage());
                // This runs after Receive may have inserted or removed the patch groups page, so
                // index 0 is whichever page is first at that moment.
                navPatchInformation.SelectedTabPageIndex = 0;
            }
        }

        protected override Task OnLoadAsync()
        {
            // No patch is selected on load, so the instruction panels start in front.
            return ShowInstructionAsync();
        }

        protected override void SetResources()
        {
            uxPatchMessage.Text = FormResources.PleaseClickPatch;
            uxMachinesMessage.Text = FormResources.PleaseClickSinglePatchForMachines;
            miExportSelected.SetImage(SvgImages.Export);
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
        }

        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            if (!IsActuallyDesignMode())
            {
                if (PermittedViews.IsPatchGroupsSectionVisible)
                {
                    // Position 0 makes patch groups the leftmost tab.
                    navPatchInformation.InsertPage(0, tpPatchGroups);
                }
                else
                {
                    navPatchInformation.RemovePage(tpPatchGroups);
                }
            }
        }

        internal void Bind(IReadOnlyCollection<PatchComposite> allPatchesAvailable)
        {
            uxPatchGroups.Bind(allPatchesAvailable);
        }

        internal void Bind(WindowsPatchCatalog patchCatalog)
        {
            _patchCatalog = patchCatalog;
        }

        internal void ConfigureView()
        {
            if(!IsActuallyDesignMode())
            {
                uxMachines.SetMinimumDefaultColumns();
                uxMachines.ShowSourceQueryField();
                uxMachines.ShowSourceKbField();
            }
        }

        internal async Task SetActivePatchAsync(PatchComposite patch)
        {
            if (patch == null)
            {
                // Clearing the keys means that selecting the same patch again later reloads its
                // machines instead of being skipped as already shown.
                _currentBulletinInView = string.Empty;
                _currentKbInView = string.Empty;
                uxMachines.SetMachines(Array.Empty<Machine>());
                patchDetailView.ShowPatchDetail(null, null);
                await ShowInstructionAsync().ConfigureAwait(true);
            }
            else
            {
                Bind(patch, _patchCatalog);
                // The instruction panels stay in front until the machine load finishes or returns
                // early.
                await PopulateMachinesWithMostRecentStateAsync(patch).ConfigureAwait(true);
                HideInstruction();
            }
        }

        internal Task ShowPatchGroupAsync(PatchGroupSummary patchGroup)
        {
            navPatchInformation.SelectedTabPage = tpPatchGroups;
            return uxPatchGroups.SelectPatchGroupAsync(patchGroup);
        }

        private void Bind(PatchComposite patch, WindowsPatchCatalog model)
        {
            patchDetailView.ShowPatchDetail(patch, model);
        }

        private void HideInstruction()
        {
            Send(() =>
            {
                // Sending both panels back reveals the detail view and the machine grid that share
                // their tab pages.
                pnlPatchSelectOne.SendToBack();
                pnlMachinesSelectOne.SendToBack();
            });
        }

        private void MiExportMachinesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridExportPresenter.ExportMachines(this, uxMachines.Grid, GridExportType.SelectedRow);
        }

        private async void PatchDetailDownloadClicked(object sender, GenericEventArgs<PatchComposite> e)
        {
            await PatchDownloadPresenter.ShowDownloadPatchesByLanguageModalAsync(
                    FindForm(), e.Item, ConsoleOptionsController.FindLocalDownloadPath())
                .ConfigureAwait(true);
        }

        private static async void PatchDetailLinkClicked(object sender, GenericEventArgs<Uri> e)
        {
            await ProcessUtilities.OpenUrlAsync(e.Item).ConfigureAwait(true);
        }

        private async Task PopulateMachinesWithMostRecentStateAsync(PatchBase patch)
        {
            // If the bulletin and KB match the loaded ones, ignoring case, the query is skipped;
            // "kb123" and "KB123" count as equal.
            if (string.Equals(_currentBulletinInView, patch.BulletinId, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(_currentKbInView, patch.KB, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // The keys are set before the await so that a later call can replace them while this
            // query is still running.
            _currentBulletinInView = patch.BulletinId;
            _currentKbInView = patch.KB;
            var machines = await DetectedPatchesController
                .SelectMachinesWithPatchDetectedAsync(patch, StateEventAggregator.Default, CancellationToken.None)
                .ConfigureAwait(true);
            // If the keys changed during the await, these results are dropped. For example, select
            // A, then select B before A's query returns: A's machines are discarded, so they can't
            // overwrite B's view.
            if (!string.Equals(_currentBulletinInView, patch.BulletinId, StringComparison.OrdinalIgnoreCase) ||
                !string.Equals(_currentKbInView, patch.KB, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            SetMachines(machines);
        }

        private void SetMachineMenuStateAndShow()
        {
            var selectedMachines = uxMachines.GetSelectedMachines();
            // With nothing selected the menu still opens, but export is disabled.
            miExportSelected.Enabled = selectedMachines.Count > 0;
            cmMachines.ShowPopup(MousePosition);
        }

        private void SetMachines(IReadOnlyCollection<Machine> machines)
        {
            uxMachines.SetMachines(machines);
        }
        
        private Task ShowInstructionAsync()
        {
            return SendAsync(() =>
            {
                pnlPatchSelectOne.BringToFront();
                pnlMachinesSelectOne.BringToFront();
            });
        }

        private void TlMachinesKeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Apps is the context menu key, so keyboard users can open the same menu.
            if (e.KeyData == Keys.Apps)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void TlMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing and SetCanceled run before the disposing check, so they also run when
            // disposing is false.
            StopListening();
            base.SetCanceled();
            if (disposing)
            {
                patchDetailView.DownloadClicked -= PatchDetailDownloadClicked;
                patchDetailView.LinkClicked -= PatchDetailLinkClicked;
                _patchCatalog = null;
            }
            
            base.Dispose(disposing);
        }
    }
}
