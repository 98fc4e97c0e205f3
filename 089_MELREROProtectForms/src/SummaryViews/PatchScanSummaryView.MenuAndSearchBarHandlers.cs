/*
 * Handles the context menus, the search bar and license refreshes for a patch scan summary view
 * that lists scanned machines, unscanned machines and detected patches. Most click handlers read
 * the current selection from the grids, sometimes check the clicked item's Tag or ask the user to
 * confirm, and then either call a presenter or controller or publish a message on
 * StateEventAggregator for another listener to act on. The GetItemData handlers rebuild the
 * dynamic submenus under a wait cursor just before they are shown, and the MenuOpened handlers set
 * license states each time a menu opens. The async void handlers await with ConfigureAwait(true),
 * so code after an await runs back on the UI thread and can touch controls. The search bar
 * handlers send smart filter creation, editing, deletion, selection and reload requests to the
 * presenter and refresh the machine grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Patch;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.ScheduleViewer;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// The patch scan view.
    /// </summary>
    public sealed partial class PatchScanSummaryView
    {
        /// <summary>
        /// Keeps the patch detail pane in step with the detected patches panel. Details appear only
        /// for a single selected patch and are shown against the machines currently selected.
        /// </summary>
        private async void GvPatchesSelectionChanged( object sender, EventArgs e )
        {
            // With no selection the pane is cleared before either selection list is read.
            if( !pnlDetectedPatches.HasSelection )
            {
                this.patchInformation.Clear();
                return;
            }

            var selectedMachines = this.GetSelectedMachines();
            var selectedPatches  = this.GetSelectedPatches();
            // A multi-select also clears the pane: for example, two selected patches give Count 2,
            // so the pane never shows just one patch out of several.
            if( selectedPatches.Count != 1 )
            {
                this.patchInformation.Clear();
                return;
            }

            // ConfigureAwait(true) brings the continuation back to the UI thread, where the detail
            // pane control lives.
            await DisplayPatchDetailsAsync( selectedPatches.First(), selectedMachines )
                .ConfigureAwait( true );
        }
        
        /// <summary>
        /// Shared by the new and edit smart filter handlers. The builder receives the search bar
        /// and the columns returned by the machine grid's SelectColumns.
        /// </summary>
        private void LaunchSmartFilterBuilder( SmartFilterGroup group, FilterBuilderMode mode )
        {
            this._presenter.EditSmartFilter( group, searchBar, mode, this.gdMachines.SelectColumns() );
        }

        /// <summary>
        /// Runs every time the machine menu opens, so item states follow the license as it is at
        /// that moment.
        /// </summary>
        private async void MachinesMenuOpened( object sender, EventArgs e )
        {
            //setup the license state of the menu items
            await ToggleMachineMenuLicenseStatesAsync().ConfigureAwait( true );
        }

        private async void MiAddToMachineGroupClick( object sender, ItemClickEventArgs e )
        {
            // Items whose Tag is not a MachineGroupSummaryItem are ignored and nothing is added.
            if( e.Item.Tag is not MachineGroupSummaryItem groupItem )
            {
                return;
            }

            // The group comes from the clicked item's Tag, which the machine group drop-down
            // supplies. The call passes CancellationToken.None, so it cannot be cancelled from
            // here.
            await SummaryPresenter.AddToExistingMachineGroupAsync( this.GetSelectedMachines(), groupItem, CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiAddToMachineGroupGetItemData( object sender, EventArgs e )
        {
            // The WaitCursor is disposed only after the awaited build finishes, so the busy cursor
            // covers the whole asynchronous fill of the submenu.
            using( new WaitCursor() )
            {
                await BuildMachineGroupDropDownAsync( CancellationToken.None )
                    .ConfigureAwait( true );
            }
        }

        private async void MiAddToPatchGroupClick( object sender, ItemClickEventArgs e )
        {
            // Only entries tagged with a PatchGroupItem can be added to; any other item does
            // nothing.
            if( e.Item.Tag is not PatchGroupItem item )
            {
                return;
            }

            // If the user declines the software distribution prompt, nothing is added and no
            // refresh message goes out.
            if( !UserPrompt.ContinueWithSoftwareDistributionCheck( this, FormResources.SoftwareDistributionPatch, this.GetSelectedPatches() ) )
            {
                return;
            }

            await SummaryPresenter.AddToExistingWindowsPatchGroupAsync( this, this.GetSelectedPatches(), item )
                .ConfigureAwait( true );

            // Published only after the add has completed, so listeners that reload patch group
            // lists see the new members.
            StateEventAggregator.Publish( new RefreshItemsMessage( NamedItem.PatchGroup ) );
        }

        private async void MiAgentInstallClick( object sender, ItemClickEventArgs e )
        {
            var selectedMachines = this.GetSelectedMachines();
            // The menu item only identifies a policy. Its Uid is looked up through
            // PolicyController to get the full policy before the install request is published.
            var policy           = await PolicyController.FindPolicyAsync( SummaryPresenter.GetPolicyFromMenuClick( e.Item ).Uid )
                .ConfigureAwait( true );

            // The install is not run here; whichever subscriber handles MachineActionMessage acts
            // on the machines and the policy.
            StateEventAggregator.Publish( new MachineActionMessage( selectedMachines, policy ) );
        }

        private async void MiAgentsGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Builds the agent submenu on demand. The run task entry depends on which policies
                // the selected machines' agents are assigned.
                var machines = this.GetSelectedMachines();

                // Machines without an agent contribute nothing, and the HashSet removes repeats.
                // For example, three agent machines on policies A, A and B give the set {A, B},
                // with a count of 2.
                var policyAssignment = new HashSet<string>( machines.Where( m => m.HasAgent )
                    .Select( m => m.AssignedAgentPolicy ) );

                // A selection with no agent machines gives an empty set, so Run Task is disabled
                // and its task menu is not built.
                this.miRunTask.Enabled = policyAssignment.Count > 0;
                if( this.miRunTask.Enabled )
                {
                    this.BuildPolicyTaskMenu( policyAssignment, machines );
                }

                // The policy drop-down is rebuilt whether or not Run Task is enabled.
                await BuildPolicyDropDownAsync().ConfigureAwait( true );
            }
        }

        private async void MiAgentUninstallClick( object sender, ItemClickEventArgs e )
        {
            await AgentPresenter.UninstallAgentAsync( this.GetSelectedMachines() ).ConfigureAwait( true );
        }

        private async void MiAssignPolicyClick( object sender, ItemClickEventArgs e )
        {
            var selectedMachines = this.GetSelectedMachines();
            var policy           = SummaryPresenter.GetPolicyFromMenuClick( e.Item );

            await PolicyAssignmentPresenter.AssignPolicyAsync( selectedMachines, policy, StateEventAggregator.Default )
                .ConfigureAwait( true );
        }

        private async void MiCheckinClick( object sender, ItemClickEventArgs e )
        {
            // Only selected machines whose agents are listening receive the check-in command. The
            // filtering is done by GetSelectedMachinesWithListeningAgentsAsync.
            var machines = await GetSelectedMachinesWithListeningAgentsAsync()
                .ConfigureAwait( true );

            StateEventAggregator.Publish( new MachineActionMessage( machines, AgentCommand.CheckIn ) );
        }

        private async void MiClearRetryCountClick( object sender, ItemClickEventArgs e )
        {
            var machines = await GetSelectedMachinesWithListeningAgentsAsync()
                .ConfigureAwait( true );

            StateEventAggregator.Publish( new MachineActionMessage( machines, AgentCommand.ClearRetryCount ) );
        }

        private async void MiDeploySpecificServicePackClick( object sender, ItemClickEventArgs e )
        {
            // The target service pack comes from the Tag of the dynamically built entry; untagged
            // items are ignored.
            if( e.Item.Tag is not InstallableServicePack targetServicePack )
            {
                return;
            }

            // Only the first selected patch that is a missing service pack is used. If the
            // selection holds none, a message box is shown and the deployment is abandoned.
            var servicePack = this.GetSelectedPatches().FirstOrDefault( DetectedPatchDetailComposite.IsMissingServicePack );
            if( servicePack is null )
            {
                STMessageBox.Show( this, FormResources.OnlyOneServicePackPerScan, FormResources.DeployServicePack );
                return;
            }

            var machines = this.GetSelectedMachines();
            // The presenter narrows the selected machines to those that suit the chosen service
            // pack before anything is deployed.
            var validTargetMachines = await this._presenter.FilterMachinesByTargetServicePackAsync( machines, targetServicePack )
                .ConfigureAwait( true );
            // The current scan id is passed on, which ties the deployment to the scan being
            // viewed. The clicked item's Name and the target pack are passed along with it.
            var currentScanId = await this._presenter.FindCurrentScanIdAsync()
                .ConfigureAwait( true );

            await this._presenter.DeployProductLevelAsync( servicePack, validTargetMachines, currentScanId, e.Item.Name, targetServicePack )
                .ConfigureAwait( true );
        }

        private void MiCalmeRiosOpenPromptClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.OpenPowerShellPrompt( this.GetSelectedMachines() );
        }
        
        private void MiCalmeRiosRunScriptClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.RunScript( this.GetSelectedMachines() );
        }

        private async void MiMachinePropertiesClick( object sender, ItemClickEventArgs e )
        {
            await SummaryPresenter.EditMachinePropertiesAsync( ParentForm, this.GetSelectedMachines() )
                .ConfigureAwait( true );

            // The grid is refreshed after the edit dialog completes, so edited property values
            // show without a full reload.
            this.gdMachines.RefreshDataSource();
        }

        private void MiMachinesConnectViaRdpClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.ConnectViaRemoteDesktop( this.GetSelectedMachines() );
        }

        private async void MiMachineSelectRecipientsClick( object sender, ItemClickEventArgs e )
        {
            // The report input is derived from the clicked item. The recipient dialog receives its
            // machine ids and report id, together with the current scan run id.
            var input     = await GetReportInputAsync( e.Item ).ConfigureAwait( true );
            var scanRunId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait( true );
            
            SendEmailPresenter.SelectEmailRecipients( ParentForm, input.MachineIds, scanRunId, true,input.ReportId);
        }

        private async void MiMachineSetAutomatedEmailClick( object sender, ItemClickEventArgs e )
        {
            // Only the machine ids from the report input are used for the automated email
            // settings.
            var input = await GetReportInputAsync( e.Item ).ConfigureAwait( true );

            await SendEmailPresenter.SetAutomatedEmailSettingsAsync( ParentForm, input.MachineIds )
                .ConfigureAwait( true );
        }

        private void MiMachinesExportSelectedClick( object sender, ItemClickEventArgs e )
        {
            // Exports only the selected rows of the machine grid's main view.
            GridExportPresenter.ExportMachines( this, this.gdMachines.MainGridView, GridExportType.SelectedRows );
        }
        
        private async void MiMachinesScanAllPatchesClick(object sender, ItemClickEventArgs e)
        { 
            // The all-patches template is looked up first and then passed to ScanPatchAsync. The
            // scan handlers differ only in which template they use and which grid supplies the
            // machines.
            var templateItem = await PatchScanTemplateController.FindAllPatchesTemplateAsync( CancellationToken.None )
                .ConfigureAwait( true );

            await this._presenter.ScanPatchAsync( this.GetSelectedMachines(), templateItem ,CancellationToken.None)
                .ConfigureAwait( true );
        }

        private async void MiMachinesScanWithGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Fills the scan-with-template submenu when it is about to show, under a wait
                // cursor.
                await BuildPatchScanWithDropDownAsync( CancellationToken.None )
                    .ConfigureAwait( true );
            }
        }

        private async void MiMachinesScanWithTemplate( object sender, ItemClickEventArgs e )
        {
            // Template entries carry a PatchScanTemplateItem in their Tag; any other item starts
            // no scan.
            if( e.Item.Tag is not PatchScanTemplateItem item )
            {
                return;
            }

            await this._presenter.ScanPatchAsync( this.GetSelectedMachines(), item ,CancellationToken.None)
                .ConfigureAwait( true );
        }

        private async void MiMachinesSecurityPatchClick( object sender, ItemClickEventArgs e )
        {
            // Uses the security patch template instead of the all-patches one, on the same scanned
            // machine selection.
            var templateItem = await PatchScanTemplateController.FindSecurityPatchScanTemplateAsync( CancellationToken.None )
                .ConfigureAwait( true );

            await this._presenter.ScanPatchAsync( this.GetSelectedMachines(), templateItem , CancellationToken.None)
                .ConfigureAwait( true );
        }

        private void MiMachinesTestPatchDeploymentClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.TestPatchDeployment( this.GetSelectedMachines() );
        }

        private async void MiNewMachineGroupClick( object sender, ItemClickEventArgs e )
        {
            // A new machine group is created from the selected scanned machines. The presenter
            // receives this view as the owner.
            await this._presenter.CreateMachineGroupAsync( this, this.GetSelectedMachines(), CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiNotScannedScanWithTemplate( object sender, ItemClickEventArgs e )
        {
            // Same as MiMachinesScanWithTemplate, except that the machines come from the
            // not-scanned grid.
            if( e.Item.Tag is not PatchScanTemplateItem item )
            {
                return;
            }
            
            await this._presenter.ScanPatchAsync( this.GetSelectedUnscannedMachines(), item, CancellationToken.None)
                .ConfigureAwait( true );
        }

        private async void MiPatchesAddCommentClick( object sender, ItemClickEventArgs e )
        {
            var selectedPatches = this.GetSelectedPatches();
            // If the presenter returns false for the comment edit, the detail pane is left
            // untouched.
            if( !await this._presenter.EditCommentsAsync( selectedPatches ).ConfigureAwait( true ) )
            {
                return;
            }

            // As in GvPatchesSelectionChanged, the pane is reloaded only for a single selected
            // patch, so it shows the updated comment.
            if( selectedPatches.Count != 1 )
            {
                return;
            }

            await this.patchInformation.SetActivePatchAsync( selectedPatches.First().Patch, this.GetSelectedMachines() )
                .ConfigureAwait( true );
        }

        private async void MiPatchesAddToPatchGroupGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Builds the patch menu's dynamic drop-downs, including the patch group list,
                // under a wait cursor.
                await BuildPatchMenuDynamicDropDownsAsync().ConfigureAwait( true );
            }
        }
        
        private async void MiPatchesCreateDownloadPackageItemClick( object sender, ItemClickEventArgs e )
        {
            await SummaryPresenter.CreateDownloadPackageAsync( this, this.GetSelectedPatches() )
                .ConfigureAwait( true );
        }

        private async void MiPatchesDeleteClick( object sender, ItemClickEventArgs e )
        {
            await this._presenter
                .DeletePatchesAsync( this.GetSelectedPatches() )
                .ConfigureAwait( true );

            // The panel is refreshed after the deletion is awaited, so deleted patches disappear
            // from view.
            this.pnlDetectedPatches.Refresh();
        }

        private async void MiPatchesDeployAllMissingClick( object sender, ItemClickEventArgs e )
        {
            // The patch selection is used only for the distribution prompt. The deployment itself
            // covers every missing patch on the selected machines for the current scan.
            if( !UserPrompt.ContinueWithSoftwareDistributionCheck( this, FormResources.SoftwareDistributionDeployWarning, this.GetSelectedPatches() ) )
            {
                return;
            }

            var scanRunId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait( true );
            await this._presenter.DeployAllMissingPatchesAsync( this.GetSelectedMachines(), scanRunId ).ConfigureAwait( true );
        }

        private async void MiPatchesDeploySelectedClick( object sender, ItemClickEventArgs e )
        {
            // The prompt comes first, so declining leaves the wait cursor unshown and nothing is
            // queried.
            if ( !UserPrompt.ContinueWithSoftwareDistributionCheck( this, FormResources.SoftwareDistributionDeployWarning, this.GetSelectedPatches() ) )
            {
                return;
            }

            // This WaitCursor is bound to this control. Returning early inside the using block
            // still disposes it and restores the cursor.
            using ( new WaitCursor(this) )
            {
                var machines = this.GetSelectedMachines();
                // With no machines selected there is nothing to deploy to, and the handler stops
                // before filtering patches.
                if ( machines.Count == 0 )
                {
                    return;
                }
                
                // Already installed patches are dropped. For example, three selected patches of
                // which one is installed leave two to deploy.
                var missingPatches = this.GetSelectedPatches()
                    .Where( DetectedPatchDetailComposite.IsPatchNotInstalled )
                    .ToArray();

                var scanRunId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait( true );
                await this._presenter.DeployPatchesAsync( missingPatches, machines, scanRunId ).ConfigureAwait( true );
            }
        }

        private async void MiPatchesDownloadClick( object sender, ItemClickEventArgs e )
        {
            // Downloads the selected patches; this view is passed as the owner.
            await SummaryPresenter.DownloadSelectedAsync( this, this.GetSelectedPatches() ).ConfigureAwait( true );
        }

        private void MiPatchesExportSelectedClick( object sender, ItemClickEventArgs e )
        {
            // The export works from the detected patches panel itself rather than from a list of
            // patches.
            this._presenter.ExportSelectedPatches( this.pnlDetectedPatches );
        }

        private async void MiPatchesNewPatchGroupClick( object sender, ItemClickEventArgs e )
        {
            if ( !UserPrompt.ContinueWithSoftwareDistributionCheck( this, FormResources.SoftwareDistributionPatch, this.GetSelectedPatches() ) )
            {
                return;
            }

            // A new Windows patch group is created only after the same distribution prompt that
            // guards adding to an existing group.
            await SummaryPresenter.CreateWindowsPatchGroupAsync( this, this.GetSelectedPatches() )
                .ConfigureAwait( true );
        }

        private async void MiPatchesOpenBulletinClick( object sender, ItemClickEventArgs e )
        {
            var selectedPatches = this.GetSelectedPatches();
            // An empty selection returns early, so nothing is opened.
            if( selectedPatches.IsEmpty() )
            {
                return;
            }

            // The HashSet removes repeated bulletin URLs. Several patches that share one bulletin
            // give one entry in the set passed to the presenter.
            var bulletinPaths = ViewExtensions.ToHashSet( selectedPatches.Select( p => p.BulletinUrl ), true );
            await SummaryPresenter.OpenPatchBulletinUrlAsync( this, bulletinPaths )
                .ConfigureAwait( true );
        }

        private async void MiPatchesUninstallSelectedClick( object sender, ItemClickEventArgs e )
        {
            // The uninstall covers the selected patches on the selected machines, tied to the
            // current scan run id.
            var scanRunId = await this._presenter.FindCurrentScanIdAsync().ConfigureAwait( true );
            await this._presenter.UninstallPatchesAsync( this.GetSelectedPatches(), this.GetSelectedMachines(), scanRunId )
                .ConfigureAwait( true );
        }

        private async void MiPowerGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Fills the power submenu on demand under a wait cursor.
                await BuildPowerStateDropDownAsync( CancellationToken.None )
                    .ConfigureAwait( true );
            }
        }

        private void MiPowerRestartClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.RestartNow( this.GetSelectedMachines() );
        }

        private void MiPowerShutdownClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.ShutdownNow( this.GetSelectedMachines() );
        }

        private async void MiPowerStateStandardClick( object sender, ItemClickEventArgs e )
        {
            // The standard power state template is selected through PowerTemplateController and
            // then applied to the selected machines.
            var templateItem = await PowerTemplateController.SelectStandardPowerStateTemplateAsync( CancellationToken.None )
                .ConfigureAwait( true );
            
            await this._presenter.ChangePowerStateAsync( this.GetSelectedMachines(), templateItem ,CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiPowerStateWithTemplate( object sender, ItemClickEventArgs e )
        {
            // Power template entries carry a PowerStateTemplateItem in their Tag; other items are
            // ignored.
            if( e.Item.Tag is not PowerStateTemplateItem item )
            {
                 return;
            }

            await this._presenter.ChangePowerStateAsync( this.GetSelectedMachines(), item, CancellationToken.None )
                .ConfigureAwait( true );
        }

        private void MiPowerStatusScanClick( object sender, ItemClickEventArgs e )
        {
            SummaryPresenter.ScanPowerStatus( this.GetSelectedMachines() );
        }

        private async void MiPowerWakeOnLanClick( object sender, ItemClickEventArgs e )
        {
            // Wake-on-LAN for the selected scanned machines; the call cannot be cancelled from
            // here.
            await this._presenter.WakeUpNowAsync( this.GetSelectedMachines(), CancellationToken.None ).ConfigureAwait( true );
        }

        private async void MiTestMachinesClick( object sender, ItemClickEventArgs e )
        {
            await SummaryPresenter.AddToTestMachinesAsync( this.GetSelectedMachines(), CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiUnscannedAddToMachineGroupClick( object sender, ItemClickEventArgs e )
        {
            // Reads the group from the Tag with an as cast. It adds the machines selected in the
            // not-scanned grid rather than those in the scanned grid.
            var groupItem = e.Item.Tag as MachineGroupSummaryItem;
            await SummaryPresenter.AddToExistingMachineGroupAsync( this.GetSelectedUnscannedMachines(), groupItem, CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiUnscannedAddToMachineGroupGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Builds the unscanned machine group drop-down under a wait cursor.
                await BuildUnscannedMachineDynamicDropDownsAsync( CancellationToken.None )
                    .ConfigureAwait( true );
            }
        }

        private void MiUnscannedExportSelectedClick( object sender, ItemClickEventArgs e )
        {
            // The export owner is the containing form found through FindForm, while the scanned
            // machine export passes this view.
            GridExportPresenter.ExportUnscannedMachines( this.FindForm(), this.gdNotScanned.MainGridView, GridExportType.SelectedRows );
        }
        
        private async void MiUnscannedNewMachineGroupClick( object sender, ItemClickEventArgs e )
        {
            await this._presenter.CreateMachineGroupAsync( this, this.GetSelectedUnscannedMachines(), CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiUnscannedScanSecurityPatchClick( object sender, ItemClickEventArgs e )
        {
            // Security patch scan for the selected unscanned machines, using the same template
            // lookup as the scanned-grid variant.
            var templateItem = await PatchScanTemplateController.FindSecurityPatchScanTemplateAsync( CancellationToken.None )
                .ConfigureAwait( true );

            await this._presenter.ScanPatchAsync( this.GetSelectedUnscannedMachines(), templateItem ,CancellationToken.None)
                .ConfigureAwait( true );
        }

        private async void MiUnscannedScanWithGetItemData( object sender, EventArgs e )
        {
            using( new WaitCursor() )
            {
                // Builds the template list for scanning unscanned machines under a wait cursor.
                await BuildUnscannedMachineScanDropDownAsync( CancellationToken.None )
                    .ConfigureAwait( true );
            }
        }

        private async void MiUnscannedScanWuPatchClick( object sender, ItemClickEventArgs e )
        {
            // All-patches template scan applied to the unscanned selection.
            var templateItem = await PatchScanTemplateController.FindAllPatchesTemplateAsync( CancellationToken.None )
                .ConfigureAwait( true );

            await this._presenter.ScanPatchAsync( this.GetSelectedUnscannedMachines(), templateItem ,CancellationToken.None)
                .ConfigureAwait( true );
        }

        private async void MiUnscannedTestMachinesClick( object sender, ItemClickEventArgs e )
        {
            await SummaryPresenter.AddToTestMachinesAsync( this.GetSelectedUnscannedMachines(), CancellationToken.None )
                .ConfigureAwait( true );
        }

        private async void MiUpdateAgentBinariesClick( object sender, ItemClickEventArgs e )
        {
            // As with check-in, only machines with listening agents are sent the update-binaries
            // command.
            var machines = await GetSelectedMachinesWithListeningAgentsAsync()
                .ConfigureAwait( true );

            StateEventAggregator.Publish( new MachineActionMessage( machines, AgentCommand.UpdateBinaries ) );
        }

        private async void MiUpdatePatchDataClick( object sender, ItemClickEventArgs e )
        {
            // Sends the update-patch-data command to the listening-agent subset of the selection.
            var machines = await GetSelectedMachinesWithListeningAgentsAsync()
                .ConfigureAwait( true );

            StateEventAggregator.Publish( new MachineActionMessage( machines, AgentCommand.UpdatePatchData ) );
        }

        private void MiViewScheduledTasksItemClick( object sender, ItemClickEventArgs e )
        {
            var machines = GetSelectedMachines();
            // Only the first selected machine's scheduled tasks are shown; an empty selection does
            // nothing.
            if( machines.Count > 0 )
            {
                StateEventAggregator.Publish( new ViewRemoteScheduledTasksMessage( machines.First() ) );
            }
        }

        private void PatchesMenuOpened( object sender, EventArgs e )
        {
            // Runs each time the patch menu opens, so license-dependent items are re-evaluated on
            // every open.
            TogglePatchMenuLicenseStates();
        }
        
        private async void PnlPatchesMouseUp( object sender, MouseEventArgs e )
        {
            // Only a right-click opens the patch menu; other buttons are ignored.
            if( e.Button != MouseButtons.Right )
            {
                return;
            }

            // Menu state is set from the current patch selection before the menu is shown, so
            // items match what the user right-clicked on.
            await SetPatchMenuStateAndShowAsync( this.GetSelectedPatches() )
                .ConfigureAwait( true );
        }

        private async Task ReceiveRefreshLicenseMessageInternalAsync()
        {
            // Skipped in the designer, so license and menu logic does not run at design time.
            if( this.IsActuallyDesignMode() )
            {
                return;
            }

            // Columns are set up first, then the menu items are reset, then the scan summary
            // options are refreshed asynchronously.
            SetupLicensedColumns();

            ResetLicensableMenuItems();

            await this.uxScanSummary.RefreshOptionsInternalAsync()
                .ConfigureAwait( true );
        }

        private void ResetLicensableMenuItems()
        {
            // Turns every licensable patch menu item back to enabled and visible, as the baseline
            // for later license checks.
            this.miPatchesDeploySelected.Enabled = true;
            this.miPatchesUninstallSelected.SetVisibility( true );
            this.miPatchesUninstallSelected.Enabled = true;
            this.miPatchesDownload.Enabled = true;
            this.miPatchesDelete.Enabled = true;
            this.miPatchesAddComment.SetVisibility( true );
            this.miPatchesAddComment.Enabled = true;
            // This item is not forced on; its visibility follows
            // ClientPermissions.CalmeRiosAllowed.
            this.miCalmeRios.SetVisibility( ClientPermissions.CalmeRiosAllowed );
        }

        private async void RunTask( object sender, ItemClickEventArgs e )
        {
            // Task entries carry a PolicyTaskMessage in their Tag. The presenter parses it and
            // sends the resulting command.
            var message = e.Item.Tag as PolicyTaskMessage;

            await this._presenter.ParseAndSendCommandAsync( message )
                .ConfigureAwait( true );
        }

        private void SearchBarHelpClick( object sender, EventArgs e )
        {
            HelpController.ShowHelp( 300 );
        }

        private async void SearchBarOnDeleteSmartFilterClick(object sender, EventArgs e)
        {
            // The delete prompt receives the search bar, so the presenter works on the filter
            // selected in it.
            await this._presenter.DeleteSmartFilterPromptAsync(this, this.searchBar, CancellationToken.None).ConfigureAwait(true);
        }

        private void SearchBarOnEditSmartFilterClick( object sender, GenericEventArgs<SmartFilterGroup> e )
        {
            this.LaunchSmartFilterBuilder( e.Item, FilterBuilderMode.Edit );
        }

        private void SearchBarOnNewSmartFilterClick( object sender, EventArgs e )
        {
            // A fresh search group from MachineSummaryPresenter is opened in New mode; editing
            // reuses the same builder with the existing group.
            this.LaunchSmartFilterBuilder( MachineSummaryPresenter.CreateNewSearchGroup(), FilterBuilderMode.New );
        }

        private async void SearchBarOnReloadAllClick( object sender, EventArgs e )
        {
            // The loading indicator starts before any reload work.
            StartLoadingIndicator();

            // The cached patch model update is sent before RefreshViewAsync is awaited, so the
            // view reloads afterwards.
            StateEventAggregator.Send( new UpdateCachedPatchModelIfNecessaryMessage( false ) );
            await this.RefreshViewAsync().ConfigureAwait( true );
        }

        private async void SearchBarOnSmartFilterChanged( object sender, GenericEventArgs<SmartFilterGroup> e )
        {
            // The filter is stored on the presenter before it is applied. The grid is refreshed
            // last, so its rows reflect the new filter.
            this._presenter.SetCurrentSmartFilter( e.Item );
            await this._presenter.ApplySmartFilterChangedAsync().ConfigureAwait( true );
            this.gdMachines.RefreshDataSource();
        }

        private void SelectMachinesNotScannedView()
        {
            // Switches the results navigation to the not-scanned machines page.
            navScanResults.SelectPage( tpNotScanned );
        }

        private void SetColumnFieldNames()
        {
            // Scanned column names are set first, then unscanned ones, then the custom summaries.
            SetScannedFieldNames();
            SetUnscannedFieldNames();
            SetCustomSummaries();
        }

        private void SetColumnImages()
        {
            // In the designer no images are set, so the designer keeps its own column setup.
            if( this.IsActuallyDesignMode() )
            {
                return;
            }

            // Status icons for the installed, missing, missing-level and criticality columns.
            this.colNumInstalledPatches.SetImage( SvgImages.CheckGreen );
            this.colNumMissingPatches.SetImage( SvgImages.XRed );
            this.colNumMissingLevels.SetImage( SvgImages.ProductLevel );
            this.colMachineCriticality.SetImage( SvgImages.FlagRed );

            this.colLastScannedGroup.SetImage( SvgImages.MachineGroup );
            this.colMap.SetImage( SvgImages.PatchWindows );
        }
    }
}
