/*
 * A user control that summarises one hypervisor host: its name, version, IP address, CPU, memory
 * and free disk, hosted machine count, last patch scan date, missing update count and maintenance
 * mode. Nothing is shown until Bind stores a presenter; Bind then fills the labels first from the
 * scan result and then from the host inventory. Every read or write of the presenter happens under
 * one static lock object, which all instances share. Outside design mode the constructor
 * subscribes to license refresh messages and Receive shows or hides the scan and refresh buttons
 * by permission. Dispose in the designer partial calls StopListening to remove that subscription.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines.HypervisorPatch;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// The <see cref="HostSummary"/> allows the quick summary of the details of the <see cref="HostSystem"/>.
    /// </summary>
    public sealed partial class HostSummary : STUserControl, IListener<RefreshLicenseMessage>
    {
        /// <summary>
        /// Static, so every HostSummary instance locks on this same object, not only its own.
        /// </summary>
        private static readonly object _presenterBinding = new object();
        /// <summary>
        /// Null until Bind runs; the handlers and ReloadScanResultAsync check for null, while the
        /// SetHostSummary overloads use it without a check.
        /// </summary>
        private HypervisorViewPresenter _presenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HostSummary"/> class.
        /// </summary>
        public HostSummary()
        {
            InitializeComponent();

            // The aggregator is not touched in design mode; Dispose still unsubscribes in either
            // case.
            if (IsActuallyDesignMode() == false)
                StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(
            EventArgs e)
        {
            base.OnLoad(e);

            if(IsActuallyDesignMode() == false)
            {
                txtIP.ApplyReadOnlyStyle();
                txtMemoryValue.ApplyReadOnlyStyle();
                txtDiskValue.ApplyReadOnlyStyle();
                txtCpuValue.ApplyReadOnlyStyle();
                txtMachinesManaged.ApplyReadOnlyStyle();
                
                // Applies the permission rules once at load, before any license message arrives;
                // Receive never reads its argument, so null is accepted.
                Receive(null);
            }
        }

        protected override void SetResources()
        {
            // Sets the logo and button images; the 48 by 48 size fits the 52-wide logo column in
            // the layout.
            uxLogo.ApplyReadOnlyDefaults();
            uxLogo.SetImage(SvgImages.Hypervisor, new Size(48, 48));

            btnScan.SetImage(SvgImages.PatchScan);
            btnRefresh.SetImage(SvgImages.Refresh);
            btnHelp.SetImage(SvgImages.Help);
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
        }

        /// <summary>
        /// Receives a Message of type T.
        /// </summary>
        /// <param name="receivedEvent">The received Message.</param>
        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            // Hiding and disabling together keeps a hidden button from being triggered some other
            // way.
            btnScan.Visible = btnScan.Enabled = ClientPermissions.CanScan;
            btnRefresh.Visible = btnRefresh.Enabled = ClientPermissions.CanModifyConfiguration;
        }

        /// <summary>
        /// Binds the specified presenter.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        internal void Bind(
            HypervisorViewPresenter presenter)
        {
            Argument.NotNull(presenter, nameof(presenter));

            // The SetHostSummary overload for results takes this same lock again; C# locks are
            // reentrant, so the nested lock on the same thread does not deadlock.
            lock (_presenterBinding)
            {
                _presenter = presenter;
                // Scan result first, then inventory; the inventory pass decides the final Enabled
                // state of the control.
                BuildUIFromResult();
                BuildUiFromInventory();
            }
        }

        /// <summary>
        /// Reloads the hypervisor.
        /// </summary>
        internal async Task ReloadScanResultAsync(
            CancellationToken cancellationToken)
        {
            HypervisorViewPresenter p;

            // The presenter is copied under the lock so the await below runs outside it, since C#
            // does not allow await inside a lock block.
            lock (_presenterBinding)
                p = _presenter;

            if (p != null)
            {
                // ConfigureAwait(true) returns to the captured context, which on the UI thread
                // lets SetHostSummary update controls there.
                await p.RefreshHypervisorScanResultAsync(cancellationToken).ConfigureAwait(true);
                SetHostSummary(p.HypervisorScanResult);
            }

            else
                Trace.Out().Warning($"Nothing to reload.");
        }

        #region [ Event Handlers ]

        /// <summary>
        /// Handles the Click event of the BtnHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void BtnHelpClick(
            object sender,
            EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.MainHypervisor);
        }

        /// <summary>
        /// Handles the Click event of the BtnRefresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private async void BtnRefreshClicked(
            object sender,
            EventArgs e)
        {
            VirtualInventoryResolver r;

            // Both the presenter and its resolver are checked under the lock, and the resolver is
            // kept locally for use after the lock is released.
            lock (_presenterBinding)
            {
                if (_presenter == null)
                {
                    Trace.Out().Warning("Nothing to refresh.");
                    return;
                }

                r = _presenter.Resolver;

                if (r == null)
                {
                    Trace.Out().Warning("Nothing to resolve.");
                    return;
                }
            }

            VirtualServer server;

            try
            {
                // The image lookup is awaited outside the lock with no cancellation; any exception
                // it throws is caught and traced so the async void handler ends without
                // refreshing.
                server = new VirtualServer(r,
                    await r.FindHostedImagesAsync(CancellationToken.None).ConfigureAwait(true));
            }
            catch (Exception ex)
            {
                Trace.Out().Warning($"Hosted images lookup failed: {ex.Message}");
                return;
            }

            // Refreshing is handed to RefreshPresenter with a server built from the resolver and
            // the images it found.
            RefreshPresenter.Refresh(this, server);
        }

        private void BtnScanClick(
            object sender,
            EventArgs e)
        {
            // Like the refresh handler, nothing is scanned until Bind has set a presenter.
            lock (_presenterBinding)
            {
                if (_presenter == null)
                {
                    Trace.Out().Warning("Nothing to scan.");
                    return;
                }

                // Scan runs while the lock is held, so other presenter access waits until it
                // returns.
                _presenter.Scan();
            }
        }
        #endregion

        /// <summary>
        /// Builds the UI from inventory.
        /// </summary>
        private void BuildUiFromInventory()
        {
            // Called only from Bind, so the lock is already held and _presenter is set.
            var host = _presenter.FindHostSystem();

            SetHostSummary(host);
            // Both setters receive the same host, so they agree on whether the control is enabled.
            SetHardware(host);
        }

        /// <summary>
        /// Builds the UI from result.
        /// </summary>
        private void BuildUIFromResult()
        {
            SetHostSummary(_presenter.HypervisorScanResult);
        }

        /// <summary>
        /// Sets the hardware.
        /// </summary>
        /// <param name="host">The host.</param>
        private void SetHardware(HostSystem host)
        {
            // With no host the hardware fields are blanked and the whole control is disabled.
            if (host == null)
            {
                txtCpuValue.Text = String.Empty;
                txtMemoryValue.Text = String.Empty;
                txtDiskValue.Text = String.Empty;

                Enabled = false;
            }
            else
            {
                Enabled = true;

                // A null core count or speed becomes 0; for example, 8 cores and a null speed
                // format as 8 cores at the formatted value of zero hertz.
                txtCpuValue.Text = String.Format(CultureInfo.CurrentCulture,
                    FormResources.XCpusY_2,
                    host.NumberOfCpuCores ?? 0,
                    FriendlySpeed.FormatHertz(host.ProcessorSpeed ?? 0));

                txtMemoryValue.Text = BytesToUnitSymbol.FormatMegabytes((long)(host.MemorySize ?? 0));

                // A null free-space value is shown as zero rather than left blank.
                txtDiskValue.Text = BytesToUnitSymbol.FormatMegabytes(host.FindAvailableDiskSpace() ?? 0);
            }
        }

        /// <summary>
        /// Sets the host summary.
        /// </summary>
        /// <param name="result">The result.</param>
        private void SetHostSummary(HypervisorResult result)
        {
            // Maintenance mode is read from the presenter's hypervisor whether or not a scan
            // result exists.
            lock (_presenterBinding)
            {
                lblMaintenanceModeStatus.SetText(FormResources.PrefixMaintenanceModeStatus,
                    _presenter.Hypervisor.IsInMaintenanceMode
                        ? FormResources.Yes
                        : FormResources.No);
            }

            if (result != null)
            {
                // The stored scan date is converted to local time and printed in the current
                // culture.
                lblLastScan.SetText(FormResources.PrefixPatchScanDate,
                    result.ScanDate.ToLocalTime().ToString(
                        CultureInfo.CurrentCulture));

                lock (_presenterBinding)
                    lblMissingUpdates.SetText(FormResources.PrefixMissingUpdates,
                        _presenter.MissingUpdateCount());
            }

            else
            {
                // Without a result, the date shows the no-scan text and the update count shows
                // unknown.
                lblLastScan.SetText(FormResources.PrefixPatchScanDate,
                    FormResources.NoScan);

                lblMissingUpdates.SetText(FormResources.PrefixMissingUpdates,
                    FormResources.Unknown);
            }
        }

        /// <summary>
        /// Sets the host summary.
        /// </summary>
        /// <param name="host">The host.</param>
        private void SetHostSummary(HostSystem host)
        {
            if (host == null)
            {
                // An absent host clears all the identity fields and disables the control, matching
                // SetHardware.
                lblServerName.Text = String.Empty;
                lblVersion.SetText(FormResources.PrefixESXiVersion,
                    FormResources.Unknown);

                txtIP.Text = String.Empty;
                txtMachinesManaged.Text = String.Empty;

                Enabled = false;
            }
            else
            {
                Enabled = true;

                lblServerName.Text = host.Name;
                lblVersion.SetText(FormResources.PrefixESXiVersion, host.ProductFullName);
                // A null address gives an empty box rather than an exception.
                txtIP.Text = host.IPAddress?.ToString() ?? String.Empty;

                // Shows the number of images the presenter selects; for example, three images
                // display as 3.
                txtMachinesManaged.Text = _presenter.SelectVirtualImages()
                    .Length.ToString(CultureInfo.CurrentCulture);
            }

        }
    }
}
