/*
 * Loads the patch scan summary view: it starts a loading indicator, builds a smart-filter
 * presenter for patch detection results and creates the view's presenter from it. It then wires
 * the search bar, grids, context menus and menu items to their handlers, binds the machine grid to
 * the presenter's machine items, and ends by awaiting the license refresh. A static helper counts
 * agents and listening agents among a set of machines.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class PatchScanSummaryView
    {
        protected override async Task OnLoadAsync()
        {
            StartLoadingIndicator();
            SmartFilterPresenter filterPresenter = await SmartFilterPresenter.CreateAsync(GroupType.PatchDetectionResults).ConfigureAwait(true);
            // The presenter must exist before the next line and the grid binding read its
            // SavedFilters and ViewMachines.
            _presenter = new PatchScanSummaryPresenter(this, filterPresenter);
            searchBar.BindSmartFilters(_presenter.SavedFilters, null);
            searchBar.SetConfiguration(new SearchBarConfig(FormResources.MachinesLower, gdMachines));
            searchBar.SmartFilterChanged += SearchBarOnSmartFilterChanged;
            searchBar.DeleteSmartFilterClick += SearchBarOnDeleteSmartFilterClick;
            searchBar.NewSmartFilterClick += SearchBarOnNewSmartFilterClick;
            searchBar.HelpClick += SearchBarHelpClick;
            searchBar.ReloadAllClick += SearchBarOnReloadAllClick;
            searchBar.EditSmartFilterClick += SearchBarOnEditSmartFilterClick;
            pnlDetectedPatches.SelectionChanged += GvPatchesSelectionChanged;
            gdMachines.SetDefaultAppearance();
            gdMachines.SetDefaultColumnValues();
            gdNotScanned.SetDefaultAppearance();
            gvNotScanned.RemoveBorder();
            // BeginUpdate and EndUpdate bracket the rule change so the format rules are updated as
            // one batch.
            gvMachines.FormatRules.BeginUpdate();
            gvMachines.ApplyRedTextLessRule(colOSEolDate, colMachineOS, DateTime.UtcNow);
            gvMachines.FormatRules.EndUpdate();
            pnlDetectedPatches.MouseUp += PnlPatchesMouseUp;
            gdNotScanned.MouseUp += GdNotScannedMouseUp;
            gdMachines.MouseUp += GdMachinesMouseUp;
            gdMachines.KeyUp += GdMachinesKeyUp;
            gdMachines.MouseDoubleClick += GdMachinesMouseDoubleClick;
            gvMachines.SelectionChanged += GvMachinesSelectionChanged;
            gdMachines.Bind(_presenter.ViewMachines.ViewItems);
            gdNotScanned.KeyUp += GdNotScannedKeyUp;
            cmMachines.BeforePopup += MachinesMenuOpened;
            cmPatches.BeforePopup += PatchesMenuOpened;
            miMachineSetAutomatedEmail.ItemClick += MiMachineSetAutomatedEmailClick;
            miMachineSelectRecipients.ItemClick += MiMachineSelectRecipientsClick;
            patchInformation.ConfigureView();
            // ConfigureAwait(true) resumes on the captured context, which keeps the continuation
            // on the UI thread for this form.
            await ReceiveRefreshLicenseMessageInternalAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// All three outputs are reset first, so an empty collection yields 0, 0 and false. For
        /// three machines where two have agents and one of those listens, the result is 2, 1 and
        /// true.
        /// </summary>
        private static void CalculateAgentCounts(out int agentCount, out int listeningAgentCount, out bool atLeastOneListening, IReadOnlyCollection<Machine> selectedMachines, IReadOnlyDictionary<string, bool> policyNameToListeningAbilityMap)
        {
            atLeastOneListening = false;
            listeningAgentCount = 0;
            agentCount = 0;
            foreach (Machine machine in selectedMachines)
            {
                if (machine.HasAgent)
                {
                    agentCount++;
                    // Listening is only checked for machines with an agent, so listeningAgentCount
                    // never exceeds agentCount, and atLeastOneListening is true exactly when
                    // listeningAgentCount is above zero.
                    if (machine.HasListeningAgentInstalled(policyNameToListeningAbilityMap))
                    {
                        atLeastOneListening = true;
                        listeningAgentCount++;
                    }
                }
            }
        }
    }
}
