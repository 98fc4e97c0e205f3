/*
 * Shows a vCenter server's address, name, managed host count, virtual machine count, summed disk
 * space and version, all filled in by Bind from a presenter and a cached machine collection. The
 * control subscribes to license refresh messages when it is constructed and unsubscribes when it
 * is disposed. Each such message, and the load step itself, shows or hides the refresh button
 * according to the configuration permission. A refresh click reads the bound presenter's resolver
 * under a lock, raises RefreshClicked, looks up the hosted images, and hands a new VirtualServer
 * to RefreshPresenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    ///     Describes state and information of the associated vCenter server.
    /// </summary>
    internal sealed partial class VCenterSummary : STUserControl, IListener<RefreshLicenseMessage>
    {
        /// <summary>
        /// Static, so every instance of this control locks on the same object; it guards _presenter
        /// between Bind and the refresh click.
        /// </summary>
        private static readonly object _presenterBinding = new object();
        /// <summary>
        /// Stays null until Bind runs; while it is null, a refresh click only logs a warning and
        /// returns.
        /// </summary>
        private VCenterViewPresenter _presenter;

        /// <summary>
        ///     Initializes a new instance of the <see cref="VCenterSummary" /> class.
        /// </summary>
        public VCenterSummary()
        {
            InitializeComponent();
            // The subscription is skipped in the designer, so the design surface never registers
            // with the aggregator.
            if (!this.IsActuallyDesignMode())
            {
                StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
            }
        }

        /// <summary>
        ///     Occurs when the refresh button is clicked.
        /// </summary>
        internal event EventHandler<GenericEventArgs<VirtualInventoryResolver>> RefreshClicked;

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.IsActuallyDesignMode())
            {
                return;
            }

            txtIP.ApplyReadOnlyStyle();
            txtDiskValue.ApplyReadOnlyStyle();
            txtEsxiCountValue.ApplyReadOnlyStyle();
            txtVmCountValue.ApplyReadOnlyStyle();

            // Passing null applies the permission state once at load; Receive never reads its
            // argument, so null is harmless.
            Receive(null);
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            uxLogo.ApplyReadOnlyDefaults();
            uxLogo.SetImage(SvgImages.VCenter, new Size(48, 48));
            btnHelp.SetImage(SvgImages.Help);
            btnRefresh.SetImage(SvgImages.Refresh);
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
        }

        /// <inheritdoc />
        public void Receive(RefreshLicenseMessage receivedEvent)
        {
            // Without the permission, the button is disabled and its layout item is also hidden,
            // so no empty gap is left.
            var isEnabled = ClientPermissions.CanModifyConfiguration;
            btnRefresh.Enabled = isEnabled;
            lcRefresh.SetVisibility(isEnabled);
        }

        internal void Bind(VCenterViewPresenter presenter, IReadOnlyCollection<CachedVirtualMachine> virtualImages)
        {
            // A null presenter throws here, before the field is touched, so any earlier binding
            // stays in place.
            Argument.NotNull(presenter, nameof(presenter));

            lock (_presenterBinding)
            {
                _presenter = presenter;
            }

            BuildUi(presenter, virtualImages);
        }

        /// <summary>
        ///     Handles the Click event of the btnHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(290);
        }

        /// <summary>
        ///     Handles the Click event of the BtnRefresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private async void BtnRefreshClicked(object sender, EventArgs e)
        {
            // The resolver is copied out under the lock so the await below runs outside it,
            // because C# does not allow await inside a lock.
            VirtualInventoryResolver resolver;
            lock (_presenterBinding)
            {
                if (_presenter == null)
                {
                    Trace.Out().Warning("Nothing to refresh.");
                    return;
                }

                resolver = _presenter.Resolver;

                if (resolver == null)
                {
                    Trace.Out().Warning("Nothing to resolve.");
                    return;
                }
            }

            // ConfigureAwait(true) keeps the continuation on the UI thread, which matters because
            // RefreshPresenter.Refresh later receives this control.
            await OnRefreshClickedAsync(this, GenericEventArgs.Create(resolver))
                          .ConfigureAwait(true);
        }

        private void BuildUi(VCenterViewPresenter presenter, IReadOnlyCollection<CachedVirtualMachine> virtualImages)
        {
            txtIP.Text                 = presenter.IPAddress.ToString();
            lblServerName.Text         = presenter.Name;
            txtEsxiCountValue.Text     = presenter.ManagedHosts.Count.ToString(CultureInfo.InvariantCulture);
            txtVmCountValue.Text       = virtualImages.Count.ToString(CultureInfo.InvariantCulture);
            // Null host values are skipped by the nullable Sum. For example, hosts reporting 500
            // and null give 500, and a list with no hosts gives 0 for FormatMegabytes.
            var totalDiskSpace = presenter.ManagedHosts.Sum(host => host.TotalDiskSpaceValue).GetValueOrDefault();
            txtDiskValue.Text = BytesToUnitSymbol.FormatMegabytes(totalDiskSpace);

            lblVersion.SetText(FormResources.PrefixVCenterVersion, presenter.VCenterProductVersion);
        }

        private async Task OnRefreshClickedAsync(object sender, GenericEventArgs<VirtualInventoryResolver> e)
        {
            // Bubble the event up to the page
            RefreshClicked?.Invoke(sender, e);

            // Subscribers are notified before the lookup starts, so they run even when the lookup
            // below fails.
            VirtualServer server;

            try
            {
                // The images are awaited before the server is built. Any exception in the lookup
                // is logged as a warning and ends the refresh without calling RefreshPresenter.
                server = new VirtualServer(
                                           e.Item,
                                           await e.Item.FindHostedImagesAsync().ConfigureAwait(true));
            }
            catch (Exception ex)
            {
                Trace.Out().Warning($"Hosted images lookup failed: {ex.Message}");
                return;
            }

            RefreshPresenter.Refresh(this, server);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        /// <filterpriority>2</filterpriority>
        protected override void Dispose(bool disposing)
        {
            // Runs whatever the value of disposing, so the aggregator subscription is dropped on
            // both dispose paths.
            StopListening();
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
