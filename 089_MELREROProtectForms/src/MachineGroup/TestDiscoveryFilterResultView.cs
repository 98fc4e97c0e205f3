/*
 * Shows the machines found when testing a group's discovery filters. When the form is shown it
 * binds the grid to a concurrent keyed list and runs TestCredentialsResolver with this form as the
 * progress sink. Each reported batch is passed through Post to AddResolvedMachinesToView,
 * flattened into machine items and merged into the list. After resolution finishes, or the user
 * cancels, the view enables export, stops the busy indicator, shows the no-machines message if the
 * list is empty and relabels the cancel button. One cancellation token source is shared by the
 * resolver call, the cancel button and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Protect.Machines;
using MELRERO.Deployment.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    ///     Presents the machines found when testing a discovery filter's members
    /// </summary>
    internal sealed partial class TestDiscoveryFilterResultView : STForm, IProgress<IEnumerable<MachineResolutionResultCompleted>>
    {
        private readonly ManagedGroupDetails _machineGroup;
        private readonly IReadOnlyList<DiscoveryFilter> _membersToTestExistence;
        /// <summary>
        /// Keyed by UniqueId, so a machine reported in more than one batch is updated in place
        /// rather than added twice.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, MachineResolutionResultItem> _results = new ConcurrentFastBindingList<Guid, MachineResolutionResultItem>(f => f.UniqueId);
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public TestDiscoveryFilterResultView(ManagedGroupDetails machineGroup, IReadOnlyList<DiscoveryFilter> membersToTestExistence) : this()
        {
            _machineGroup = machineGroup;
            _membersToTestExistence = membersToTestExistence;
            // Export stays disabled until results are in. ToggleUIWhileLoading(true) turns it back
            // on.
            btnExport.Enabled = false;
        }

        public TestDiscoveryFilterResultView()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            // The no-items message stays behind the layout panel until
            // UpdateViewBasedOnResolutionResults finds the list empty and brings it to the front.
            lblNoneSelected.SendToBack();

            btnCancel.Click += BtnCancelClick;

            return Task.CompletedTask;
        }

        protected override async Task OnShownAsync()
        {
            // Binding before resolving lets batches reported during resolution appear in the grid
            // as they arrive.
            uxResults.Bind(_results);

            await ResolveAsync().ConfigureAwait(true);

            UpdateViewBasedOnResolutionResults();
        }

        protected override void SetResources()
        {
            lblNoneSelected.Text = FormResources.NoMachinesFound;
        }

        protected override void SetWindowSizeAndLocation()
        {
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 85);
        }

        protected override void ToggleUIWhileLoading(bool enabled)
        {
            btnExport.Enabled = enabled;

            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator(uxResults);
            }
        }

        public void Report(IEnumerable<MachineResolutionResultCompleted> value)
        {
            // Called by the resolver for each batch of completed results. The batch is handed to
            // AddResolvedMachinesToView through Post instead of changing the list here.
            Post(AddResolvedMachinesToView, value);
        }

        private void AddItems(IEnumerable<MachineResolutionResultItem> machines)
        {
            // Batches that arrive after the view is marked canceled are dropped.
            if (Canceled)
            {
                return;
            }

            _results.AddOrUpdate(machines);
        }

        private void AddResolvedMachinesToView(IEnumerable<MachineResolutionResultCompleted> partialResult)
        {
            var machines = new MachineResolutionModel(partialResult).SelectAllMachines();

            // An empty batch leaves the list untouched.
            if (machines.AnyFast())
            {
                AddItems(machines);
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Signals the resolver to stop before the view is updated and closed.
            _cts.Cancel();

            UpdateViewBasedOnResolutionResults();

            Close();
        }

        private void BtnExportClick(object sender, EventArgs e)
        {
            GridExportPresenter.ExportResolutionResultMachines(this, uxResults.Grid, GridExportType.Csv);
        }

        private Task ResolveAsync()
        {
            try
            {
                // With no filters to test, resolution ends at once, and the empty-state message is
                // shown.
                if (_membersToTestExistence.Count == 0)
                {
                    return Task.CompletedTask;
                }

                return
                    TestCredentialsResolver.ResolveAsync(_machineGroup, _membersToTestExistence, UserRegistryConfigurationSettings.BrowseListOnly, this, _cts.Token);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled");
            }

            return Task.CompletedTask;
        }

        private void UpdateViewBasedOnResolutionResults()
        {
            if (Canceled)
            {
                return;
            }

            ToggleUIWhileLoading(true);

            if (_results.Count == 0)
            {
                lblNoneSelected.BringToFront();
            }

            // Once results are final, the button reads as Close. Its click handler still cancels
            // the token and closes the form.
            btnCancel.Text = FormResources.Close;
        }

        protected override void Dispose(bool disposing)
        {
            // Marks the view canceled first, so AddItems ignores any batch that is still being
            // posted.
            SetCanceled();

            // Clearing the field after disposal means a second Dispose call skips the token
            // source.
            if (disposing && _cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }

            base.Dispose(disposing);
        }
    }
}
