/*
 * Shows seat entitlements in a table with one row each for servers, workstations and application
 * control. Each row has total, available, consumed and expiration labels plus a numeric editor for
 * extra seats to consume. RefreshAsync fills the consumed labels from locally stored licenses and
 * can then fetch entitlements from the server, keeping the three matched entitlements in fields.
 * Apply and SetConsumptionType later read those fields, so until a successful server refresh they
 * stay null and those methods skip every row. A dirty flag is set by consumption-type changes and
 * positive editor values, and only ResetDirtyBit clears it.
 */
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Licensing.Lea;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using MELRERO.Activation.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static MELRERO.UI.UserControls.DevExpressExtensions;


namespace MELRERO.Activation
{
    internal sealed class LeaEntitlementsControl : STUserControl
    {
        #region Fields

        /// <summary>
        /// Index into grpGridRoot's four table rows: row 0 is the header, 1 servers, 2
        /// workstations, and 3 application control, matching the RowIndex values set in
        /// InitializeComponent.
        /// </summary>
        private const int ApplicationControlRowIndex = 3;

        /// <summary>
        /// Starts null despite the non-nullable type and is assigned only in
        /// RefreshEntitlementsFromServerAsync; the code still tests it for null after that, so each
        /// user must keep that check.
        /// </summary>
        private Entitlement _acEntitlement = null!;
        /// <summary>
        /// Empty until a server fetch succeeds, so AtLeastOneEntitlementHasSeats returns false
        /// before then.
        /// </summary>
        private IReadOnlyList<Entitlement> _entitlements = Array.Empty<Entitlement>();
        private bool _isDirty;
        /// <summary>
        /// Starts true so SetConsumptionType keeps every editor disabled until SetReadOnly(false)
        /// is called.
        /// </summary>
        private bool _isReadOnly = true;
        private Entitlement _serverEntitlement = null!;
        private Entitlement _workstationEntitlement = null!;

        #endregion Fields

        #region Constructors

        public LeaEntitlementsControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties

        internal IReadOnlyList<Entitlement> Entitlements => _entitlements;

        internal bool IsDirty => _isDirty;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Blanks the twelve value labels so each row shows nothing until a refresh writes counts
        /// and dates.
        /// </summary>
        protected override void SetResources()
        {
            this.lblApplicationControlTotal.Text = string.Empty;
            this.lblApplicationControlAvailable.Text = string.Empty;
            this.lblApplicationControlConsumed.Text = string.Empty;
            this.lblApplicationControlExpiration.Text = string.Empty;
            this.lblServersTotal.Text = string.Empty;
            this.lblServersAvailable.Text = string.Empty;
            this.lblServersConsumed.Text = string.Empty;
            this.lblServersExpiration.Text = string.Empty;
            this.lblWorkstationsTotal.Text = string.Empty;
            this.lblWorkstationsAvailable.Text = string.Empty;
            this.lblWorkstationsConsumed.Text = string.Empty;
            this.lblWorkstationsExpiration.Text = string.Empty;
        }

        /// <summary>
        /// Saves the consumption type, and for Concurrent only, sets each row's seat target to the
        /// editor value plus the seats already consumed. For example, an editor value of 3 and a
        /// ConsumedSeatCount of 5 give 8. Rows with no entitlement are skipped, so their targets
        /// are not set.
        /// </summary>
        internal void Apply(LicenseConsumptionType consumptionType)
        {
            ActivationController.SetConsumptionType(consumptionType);
            if (consumptionType == LicenseConsumptionType.Concurrent)
            {
                if (_acEntitlement != null)
                {
                    ActivationController.SetAcSeatsToConsume(Convert.ToInt32(numApplicationControl.Value)
                        + _acEntitlement.ConsumedSeatCount);
                }

                if (_serverEntitlement != null)
                {
                    ActivationController.SetServerSeatsToConsume(Convert.ToInt32(numServers.Value)
                        + _serverEntitlement.ConsumedSeatCount);
                }

                if (_workstationEntitlement != null)
                {
                    ActivationController.SetWorkstationSeatsToConsume(Convert.ToInt32(numWorkstations.Value)
                        + _workstationEntitlement.ConsumedSeatCount);
                }
            }
        }

        /// <summary>
        /// Any over the cached list, so an empty list gives false.
        /// </summary>
        internal bool AtLeastOneEntitlementHasSeats()
        {
            return _entitlements.Any(entitlement => entitlement.TotalSeatCount > 0);
        }

        /// <summary>
        /// Local consumed counts are loaded first, so the server path can then overwrite the
        /// consumed labels. ConfigureAwait(true) keeps continuations on the UI thread because both
        /// paths write to controls. Skipping the server returns NotNeeded.
        /// </summary>
        internal async Task<ProxyConfigurationStatus> RefreshAsync(bool shouldRefreshEntitlementsFromServer,
            CancellationToken cancellationToken)
        {
            await RefreshLocalConsumedLicensesAsync(cancellationToken).ConfigureAwait(true);
            if (shouldRefreshEntitlementsFromServer)
            {
                return await RefreshEntitlementsFromServerAsync(cancellationToken).ConfigureAwait(true);
            }

            return ProxyConfigurationStatus.NotNeeded;
        }

        /// <summary>
        /// On any proxy status other than Configured or NotNeeded, the status is returned and the
        /// cached entitlements, fields and labels keep their previous values.
        /// </summary>
        internal async Task<ProxyConfigurationStatus> RefreshEntitlementsFromServerAsync(CancellationToken cancellationToken)
        {
            ProxyConfigurationStatus status = await ConsoleProxyCredentialController.ConfigureAsync(
                STEnvironment.ManifestUri, cancellationToken).ConfigureAwait(true);

            // Do not attempt to call the Licensing Server or refresh UI in other failure cases
            if (status == ProxyConfigurationStatus.Configured || status == ProxyConfigurationStatus.NotNeeded)
            {
                // Fetch entitlements and update UI
                _entitlements = await ActivationController.GetLeaEntitlementsAsync(cancellationToken).ConfigureAwait(true);

                (Entitlement serverEntitlement,
                    Entitlement workstationEntitlement,
                    Entitlement? federalEntitlement,
                    Entitlement acEntitlement) = ActivationController.FindEntitlements(_entitlements);
                // Kept for Apply and SetConsumptionType, which run after this refresh and read
                // these fields.
                _acEntitlement = acEntitlement;
                _serverEntitlement = serverEntitlement;
                _workstationEntitlement = workstationEntitlement;

                (_, _, var federalConsumedLicense, _) =
                    await ActivationController.LoadLocalLeaConsumedLicensesSeparatedAsync(cancellationToken).ConfigureAwait(true);

                // The federal label shows only when a federal entitlement exists, and it stays
                // hidden by default. Expiry wins over the other cases. The not-available text
                // needs both zero available seats and a FeatureNotAvailable status on the local
                // federal license.
                if (federalEntitlement != null)
                {
                    lcLblFederal.SetVisibility(true);
                    if (federalEntitlement.IsExpired)
                    {
                        lblFederal.Text = Resources.LeaFederalExpired; ;
                    }
                    else if (federalEntitlement.AvailableSeatCount == 0 &&
                            federalConsumedLicense.StatusFromServer == ServerLicenseStatus.FeatureNotAvailable)
                    {
                        lblFederal.Text = Resources.LeaFederalFeatureNotAvailable;
                    }
                    else
                    {
                        lblFederal.Text = Resources.LeaFederalAvailable;
                    }
                }
                else
                { lcLblFederal.SetVisibility(false); }

                // Called even when the entitlement is null, because UpdateControl then blanks the
                // row and disables its editor.
                UpdateControl(_workstationEntitlement, lblWorkstationsTotal, lblWorkstationsAvailable,
                    lblWorkstationsConsumed, lcNumWorkstations, lblWorkstationsExpiration);
                UpdateControl(_serverEntitlement, lblServersTotal, lblServersAvailable,
                    lblServersConsumed, lcNumServers, lblServersExpiration);
                // The row height is restored to the 25 percent it has in InitializeComponent,
                // which shows the row again if an earlier refresh hid it with HideRow.
                if (_acEntitlement != null)
                {
                    UpdateControl(_acEntitlement, lblApplicationControlTotal, lblApplicationControlAvailable,
                        lblApplicationControlConsumed, lcNumApplicationControl, lblApplicationControlExpiration);
                    grpGridRoot.OptionsTableLayoutGroup.RowDefinitions[ApplicationControlRowIndex].SizeType =
                        SizeType.Percent;
                    grpGridRoot.OptionsTableLayoutGroup.RowDefinitions[ApplicationControlRowIndex].Height = 25;
                }
                else
                {
                    grpGridRoot.HideRow(ApplicationControlRowIndex);
                }
            }
            return status;
        }

        internal void ResetDirtyBit()
        {
            _isDirty = false;
        }

        /// <summary>
        /// Marks the control dirty on every call, including calls through SetReadOnly. An editor is
        /// enabled only when the type is Concurrent, the control is not read-only, and its
        /// entitlement has available seats. For example, Concurrent with AvailableSeatCount 0 still
        /// disables it. Rows without an entitlement are left as UpdateControl or
        /// RefreshLocalConsumedLicensesAsync set them.
        /// </summary>
        internal void SetConsumptionType(LicenseConsumptionType consumptionType)
        {
            _isDirty = true;

            bool makeEnabled = (consumptionType == LicenseConsumptionType.Concurrent) && !_isReadOnly;

            void setEnabledFlag(Entitlement entitlement, LayoutControlItem layoutControlItem)
            {
                if (entitlement != null)
                {
                    layoutControlItem.Enabled = makeEnabled &&
                        entitlement.AvailableSeatCount > 0;
                }
            };

            setEnabledFlag(_acEntitlement, lcNumApplicationControl);
            setEnabledFlag(_serverEntitlement, lcNumServers);
            setEnabledFlag(_workstationEntitlement, lcNumWorkstations);
        }

        /// <summary>
        /// Re-applies the controller's current consumption type so the editors' enabled state
        /// follows the new flag; as a side effect this also sets the dirty flag.
        /// </summary>
        internal void SetReadOnly(bool value)
        {
            _isReadOnly = value;

            SetConsumptionType(ActivationController.GetLeaConsumptionType());
        }

        /// <summary>
        /// Only positive values mark the control dirty; setting an editor back to 0 leaves the flag
        /// as it was.
        /// </summary>
        private void OnToConsumeValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(((STNumericUpDown)sender).Value) > 0)
            {
                _isDirty = true;
            }
        }

        /// <summary>
        /// Splits the locally stored licenses into server, workstation and application-control
        /// entries and ignores the federal one. For each entry whose server status is not
        /// FeatureNotAvailable, its seat count goes into the Consumed label. Otherwise, the editor
        /// is disabled only if no entitlement has been fetched for that row yet. A later server
        /// refresh overwrites these labels with the entitlement's ConsumedSeatCount.
        /// </summary>
        private async Task RefreshLocalConsumedLicensesAsync(CancellationToken cancellationToken)
        {
            (var consumedServer, var consumedWorkstation, _, var consumedAc) =
                ActivationController.FindLicenses((await ActivationController.LoadLocalLeaConsumedLicensesAsync(cancellationToken)
                .ConfigureAwait(true))
                .AllLicenses);

            if (consumedWorkstation.StatusFromServer != ServerLicenseStatus.FeatureNotAvailable)
            {
                lblWorkstationsConsumed.Text =
                    consumedWorkstation.SeatCount.ToString(CultureInfo.InvariantCulture);
            }
            else if (_workstationEntitlement == null)
            {
                lcNumWorkstations.Enabled = false;
            }

            if (consumedServer.StatusFromServer != ServerLicenseStatus.FeatureNotAvailable)
            {
                lblServersConsumed.Text =
                    consumedServer.SeatCount.ToString(CultureInfo.InvariantCulture);
            }
            else if (_serverEntitlement == null)
            {
                lcNumServers.Enabled = false;
            }

            if (consumedAc.StatusFromServer != ServerLicenseStatus.FeatureNotAvailable)
            {
                lblApplicationControlConsumed.Text =
                    consumedAc.SeatCount.ToString(CultureInfo.InvariantCulture);
            }
            else if (_acEntitlement == null)
            {
                lcNumApplicationControl.Enabled = false;
            }
        }

        /// <summary>
        /// Fills one row from an entitlement. A null entitlement blanks all four labels and
        /// disables the editor. Otherwise counts are written with invariant culture, and a
        /// non-perpetual expiration is converted to local time and shown as a short date. The
        /// editor is then limited to 0 through AvailableSeatCount and passed 0 through
        /// UpgradeValue; for example, 4 available seats allow 0 to 4. A value of 0 never marks the
        /// control dirty in OnToConsumeValueChanged.
        /// </summary>
        private static void UpdateControl(Entitlement entitlement, Control totalControl,
            Control availableControl, Control consumedControl,
            LayoutControlItem lcUpDownControl, Control expirationControl)
        {
            if (entitlement == null)
            {
                totalControl.Text = string.Empty;
                availableControl.Text = string.Empty;
                consumedControl.Text = string.Empty;
                expirationControl.Text = string.Empty;
                lcUpDownControl.Enabled = false;
                return;
            }
            totalControl.Text = entitlement.TotalSeatCount.ToString(CultureInfo.InvariantCulture);
            availableControl.Text = entitlement.AvailableSeatCount.ToString(CultureInfo.InvariantCulture);
            consumedControl.Text = entitlement.ConsumedSeatCount.ToString(CultureInfo.InvariantCulture);

            if (entitlement.IsPerpetual)
            {
                expirationControl.Text =
                    Resources.EntitlementDoesNotExpire;
            }
            else
            {
                expirationControl.Text =
                    entitlement.ExpirationDate.ToLocalTime().ToGeneralShortDateString();
            }
            var upDownControl = (STNumericUpDown)lcUpDownControl.Control;
            upDownControl.SetLimits(0, entitlement.AvailableSeatCount);
            upDownControl.UpgradeValue(0);
        }

        #endregion Methods

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private MELRERO.UI.UserControls.STLayoutControl GridRoot;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpGridRoot;
        private MELRERO.UI.UserControls.STLabel lblTotalHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblTotalHeader;
        private MELRERO.UI.UserControls.STLabel lblConsumedHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblConsumedHeader;
        private MELRERO.UI.UserControls.STLabel lblAvailalbleHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblAvailalbleHeader;
        private MELRERO.UI.UserControls.STLabel lblToConsumeHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblToConsumeHeader;
        private MELRERO.UI.UserControls.STLabel lblExpirationInformationHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblExpirationInformationHeader;
        private MELRERO.UI.UserControls.STLabel lblApplicationControlTotal;
        private MELRERO.UI.UserControls.STLabel lblWorkstationsConsumed;
        private MELRERO.UI.UserControls.STLabel lblWorkstationsTotal;
        private MELRERO.UI.UserControls.STLabel lblServersTotal;
        private MELRERO.UI.UserControls.STLabel lblWorkstations;
        private MELRERO.UI.UserControls.STLabel lblServers;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServers;
        private DevExpress.XtraLayout.LayoutControlItem lcLblWorkstations;
        private DevExpress.XtraLayout.LayoutControlItem lcLblWorkstationsConsumed;
        private MELRERO.UI.UserControls.STLabel lblApplicationControlConsumed;
        private MELRERO.UI.UserControls.STLabel lblServersConsumed;
        private MELRERO.UI.UserControls.STLabel lblServersAvailable;
        private MELRERO.UI.UserControls.STLabel lblWorkstationsAvailable;
        private MELRERO.UI.UserControls.STLabel lblApplicationControlAvailable;
        private MELRERO.UI.UserControls.STLabel lblServersExpiration;
        private MELRERO.UI.UserControls.STLabel lblWorkstationsExpiration;
        private MELRERO.UI.UserControls.STLabel lblApplicationControlExpiration;
        private MELRERO.UI.UserControls.STLabel lblApplicationControl;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServersTotal;
        private DevExpress.XtraLayout.LayoutControlItem lcLblWorkstationsTotal;
        private DevExpress.XtraLayout.LayoutControlItem lcLblApplicationControlTotal;
        private DevExpress.XtraLayout.LayoutControlItem lcLblApplicationControlConsumed;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServersConsumed;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServersAvailable;
        private DevExpress.XtraLayout.LayoutControlItem lcLblWorkstationsAvailable;
        private DevExpress.XtraLayout.LayoutControlItem lcLblApplicationControlAvailable;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServersExpiration;
        private DevExpress.XtraLayout.LayoutControlItem lcLblWorkstationsExpiration;
        private DevExpress.XtraLayout.LayoutControlItem lcLblApplicationControlExpiration;
        private DevExpress.XtraLayout.LayoutControlItem lcLblApplicationControl;
        /// <summary>
        /// Editors for the extra seats to consume. Apply reads their Value, and UpdateControl sets
        /// their limits.
        /// </summary>
        private MELRERO.UI.UserControls.STNumericUpDown numApplicationControl;
        private MELRERO.UI.UserControls.STNumericUpDown numWorkstations;
        private MELRERO.UI.UserControls.STNumericUpDown numServers;
        /// <summary>
        /// Layout items whose Enabled flag is switched by SetConsumptionType, UpdateControl and
        /// RefreshLocalConsumedLicensesAsync to lock or unlock the editors.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lcNumServers;
        private DevExpress.XtraLayout.LayoutControlItem lcNumWorkstations;
        private DevExpress.XtraLayout.LayoutControlItem lcNumApplicationControl;
        private MELRERO.UI.UserControls.STLabel lblEntitlementHeader;
        private DevExpress.XtraLayout.LayoutControlItem lcLblEntitlementHeader;
        private MELRERO.UI.UserControls.STLayoutControl Root;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private DevExpress.XtraLayout.LayoutControlItem lcGridRoot;
        /// <summary>
        /// Starts with Visibility Never in the designer and is shown only when a server refresh
        /// finds a federal entitlement.
        /// </summary>
        private MELRERO.UI.UserControls.STLabel lblFederal;
        private DevExpress.XtraLayout.LayoutControlItem lcLblFederal;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Builds an outer layout holding the entitlement table, the federal label and an empty
        /// spacer. The table has six columns and four percent-height rows, with items placed by
        /// column and row index. All three editors share OnToConsumeValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeaEntitlementsControl));
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition4 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition5 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition6 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition4 = new DevExpress.XtraLayout.RowDefinition();
            this.GridRoot = new MELRERO.UI.UserControls.STLayoutControl();
            this.numApplicationControl = new MELRERO.UI.UserControls.STNumericUpDown();
            this.numWorkstations = new MELRERO.UI.UserControls.STNumericUpDown();
            this.numServers = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblApplicationControlTotal = new MELRERO.UI.UserControls.STLabel();
            this.lblWorkstationsConsumed = new MELRERO.UI.UserControls.STLabel();
            this.lblWorkstationsTotal = new MELRERO.UI.UserControls.STLabel();
            this.lblServersTotal = new MELRERO.UI.UserControls.STLabel();
            this.lblWorkstations = new MELRERO.UI.UserControls.STLabel();
            this.lblServers = new MELRERO.UI.UserControls.STLabel();
            this.lblToConsumeHeader = new MELRERO.UI.UserControls.STLabel();
            this.lblConsumedHeader = new MELRERO.UI.UserControls.STLabel();
            this.lblTotalHeader = new MELRERO.UI.UserControls.STLabel();
            this.lblAvailalbleHeader = new MELRERO.UI.UserControls.STLabel();
            this.lblExpirationInformationHeader = new MELRERO.UI.UserControls.STLabel();
            this.lblApplicationControlConsumed = new MELRERO.UI.UserControls.STLabel();
            this.lblServersConsumed = new MELRERO.UI.UserControls.STLabel();
            this.lblServersAvailable = new MELRERO.UI.UserControls.STLabel();
            this.lblWorkstationsAvailable = new MELRERO.UI.UserControls.STLabel();
            this.lblApplicationControlAvailable = new MELRERO.UI.UserControls.STLabel();
            this.lblServersExpiration = new MELRERO.UI.UserControls.STLabel();
            this.lblWorkstationsExpiration = new MELRERO.UI.UserControls.STLabel();
            this.lblApplicationControlExpiration = new MELRERO.UI.UserControls.STLabel();
            this.lblApplicationControl = new MELRERO.UI.UserControls.STLabel();
            this.lblEntitlementHeader = new MELRERO.UI.UserControls.STLabel();
            this.grpGridRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblTotalHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblConsumedHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblAvailalbleHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblToConsumeHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblExpirationInformationHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblWorkstations = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblWorkstationsConsumed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServersTotal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblWorkstationsTotal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControlTotal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControlConsumed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServersConsumed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServersAvailable = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblWorkstationsAvailable = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControlAvailable = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServersExpiration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblWorkstationsExpiration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControlExpiration = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblApplicationControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumWorkstations = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumApplicationControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblEntitlementHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.Root = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblFederal = new MELRERO.UI.UserControls.STLabel();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcGridRoot = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblFederal = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.GridRoot)).BeginInit();
            this.GridRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numApplicationControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorkstations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGridRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTotalHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsumedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAvailalbleHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblToConsumeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblExpirationInformationHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsConsumed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlConsumed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersConsumed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumWorkstations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumApplicationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblEntitlementHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            this.Root.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblFederal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // GridRoot
            // 
            this.GridRoot.AllowCustomization = false;
            this.GridRoot.Controls.Add(this.numApplicationControl);
            this.GridRoot.Controls.Add(this.numWorkstations);
            this.GridRoot.Controls.Add(this.numServers);
            this.GridRoot.Controls.Add(this.lblApplicationControlTotal);
            this.GridRoot.Controls.Add(this.lblWorkstationsConsumed);
            this.GridRoot.Controls.Add(this.lblWorkstationsTotal);
            this.GridRoot.Controls.Add(this.lblServersTotal);
            this.GridRoot.Controls.Add(this.lblWorkstations);
            this.GridRoot.Controls.Add(this.lblServers);
            this.GridRoot.Controls.Add(this.lblToConsumeHeader);
            this.GridRoot.Controls.Add(this.lblConsumedHeader);
            this.GridRoot.Controls.Add(this.lblTotalHeader);
            this.GridRoot.Controls.Add(this.lblAvailalbleHeader);
            this.GridRoot.Controls.Add(this.lblExpirationInformationHeader);
            this.GridRoot.Controls.Add(this.lblApplicationControlConsumed);
            this.GridRoot.Controls.Add(this.lblServersConsumed);
            this.GridRoot.Controls.Add(this.lblServersAvailable);
            this.GridRoot.Controls.Add(this.lblWorkstationsAvailable);
            this.GridRoot.Controls.Add(this.lblApplicationControlAvailable);
            this.GridRoot.Controls.Add(this.lblServersExpiration);
            this.GridRoot.Controls.Add(this.lblWorkstationsExpiration);
            this.GridRoot.Controls.Add(this.lblApplicationControlExpiration);
            this.GridRoot.Controls.Add(this.lblApplicationControl);
            this.GridRoot.Controls.Add(this.lblEntitlementHeader);
            resources.ApplyResources(this.GridRoot, "GridRoot");
            this.GridRoot.Name = "GridRoot";
            this.GridRoot.Root = this.grpGridRoot;
            // 
            // numApplicationControl
            // 
            resources.ApplyResources(this.numApplicationControl, "numApplicationControl");
            this.numApplicationControl.Name = "numApplicationControl";
            this.numApplicationControl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numApplicationControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numApplicationControl.Properties.Buttons"))))});
            this.numApplicationControl.Properties.EditValueChangedDelay = 3000;
            this.numApplicationControl.Properties.IsFloatValue = false;
            this.numApplicationControl.Properties.Mask.EditMask = resources.GetString("numApplicationControl.Properties.Mask.EditMask");
            this.numApplicationControl.StyleController = this.GridRoot;
            this.numApplicationControl.Value = 0D;
            this.numApplicationControl.EditValueChanged += new System.EventHandler(this.OnToConsumeValueChanged);
            // 
            // numWorkstations
            // 
            resources.ApplyResources(this.numWorkstations, "numWorkstations");
            this.numWorkstations.Name = "numWorkstations";
            this.numWorkstations.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numWorkstations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numWorkstations.Properties.Buttons"))))});
            this.numWorkstations.Properties.EditValueChangedDelay = 3000;
            this.numWorkstations.Properties.IsFloatValue = false;
            this.numWorkstations.Properties.Mask.EditMask = resources.GetString("numWorkstations.Properties.Mask.EditMask");
            this.numWorkstations.StyleController = this.GridRoot;
            this.numWorkstations.Value = 0D;
            this.numWorkstations.EditValueChanged += new System.EventHandler(this.OnToConsumeValueChanged);
            // 
            // numServers
            // 
            resources.ApplyResources(this.numServers, "numServers");
            this.numServers.Name = "numServers";
            this.numServers.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numServers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numServers.Properties.Buttons"))))});
            this.numServers.Properties.EditValueChangedDelay = 3000;
            this.numServers.Properties.IsFloatValue = false;
            this.numServers.Properties.Mask.EditMask = resources.GetString("numServers.Properties.Mask.EditMask");
            this.numServers.StyleController = this.GridRoot;
            this.numServers.Value = 0D;
            this.numServers.EditValueChanged += new System.EventHandler(this.OnToConsumeValueChanged);
            // 
            // lblApplicationControlTotal
            // 
            resources.ApplyResources(this.lblApplicationControlTotal, "lblApplicationControlTotal");
            this.lblApplicationControlTotal.Name = "lblApplicationControlTotal";
            this.lblApplicationControlTotal.StyleController = this.GridRoot;
            // 
            // lblWorkstationsConsumed
            // 
            resources.ApplyResources(this.lblWorkstationsConsumed, "lblWorkstationsConsumed");
            this.lblWorkstationsConsumed.Name = "lblWorkstationsConsumed";
            this.lblWorkstationsConsumed.StyleController = this.GridRoot;
            // 
            // lblWorkstationsTotal
            // 
            resources.ApplyResources(this.lblWorkstationsTotal, "lblWorkstationsTotal");
            this.lblWorkstationsTotal.Name = "lblWorkstationsTotal";
            this.lblWorkstationsTotal.StyleController = this.GridRoot;
            // 
            // lblServersTotal
            // 
            resources.ApplyResources(this.lblServersTotal, "lblServersTotal");
            this.lblServersTotal.Name = "lblServersTotal";
            this.lblServersTotal.StyleController = this.GridRoot;
            // 
            // lblWorkstations
            // 
            resources.ApplyResources(this.lblWorkstations, "lblWorkstations");
            this.lblWorkstations.Name = "lblWorkstations";
            this.lblWorkstations.StyleController = this.GridRoot;
            // 
            // lblServers
            // 
            resources.ApplyResources(this.lblServers, "lblServers");
            this.lblServers.Name = "lblServers";
            this.lblServers.StyleController = this.GridRoot;
            // 
            // lblToConsumeHeader
            // 
            this.lblToConsumeHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblToConsumeHeader.Appearance.FontStyleDelta")));
            this.lblToConsumeHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblToConsumeHeader, "lblToConsumeHeader");
            this.lblToConsumeHeader.Name = "lblToConsumeHeader";
            this.lblToConsumeHeader.StyleController = this.GridRoot;
            // 
            // lblConsumedHeader
            // 
            this.lblConsumedHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblConsumedHeader.Appearance.FontStyleDelta")));
            this.lblConsumedHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblConsumedHeader, "lblConsumedHeader");
            this.lblConsumedHeader.Name = "lblConsumedHeader";
            this.lblConsumedHeader.StyleController = this.GridRoot;
            // 
            // lblTotalHeader
            // 
            this.lblTotalHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblTotalHeader.Appearance.FontStyleDelta")));
            this.lblTotalHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblTotalHeader, "lblTotalHeader");
            this.lblTotalHeader.Name = "lblTotalHeader";
            this.lblTotalHeader.StyleController = this.GridRoot;
            // 
            // lblAvailalbleHeader
            // 
            this.lblAvailalbleHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblAvailalbleHeader.Appearance.FontStyleDelta")));
            this.lblAvailalbleHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblAvailalbleHeader, "lblAvailalbleHeader");
            this.lblAvailalbleHeader.Name = "lblAvailalbleHeader";
            this.lblAvailalbleHeader.StyleController = this.GridRoot;
            // 
            // lblExpirationInformationHeader
            // 
            this.lblExpirationInformationHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblExpirationInformationHeader.Appearance.FontStyleDelta")));
            this.lblExpirationInformationHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblExpirationInformationHeader, "lblExpirationInformationHeader");
            this.lblExpirationInformationHeader.Name = "lblExpirationInformationHeader";
            this.lblExpirationInformationHeader.StyleController = this.GridRoot;
            // 
            // lblApplicationControlConsumed
            // 
            resources.ApplyResources(this.lblApplicationControlConsumed, "lblApplicationControlConsumed");
            this.lblApplicationControlConsumed.Name = "lblApplicationControlConsumed";
            this.lblApplicationControlConsumed.StyleController = this.GridRoot;
            // 
            // lblServersConsumed
            // 
            resources.ApplyResources(this.lblServersConsumed, "lblServersConsumed");
            this.lblServersConsumed.Name = "lblServersConsumed";
            this.lblServersConsumed.StyleController = this.GridRoot;
            // 
            // lblServersAvailable
            // 
            resources.ApplyResources(this.lblServersAvailable, "lblServersAvailable");
            this.lblServersAvailable.Name = "lblServersAvailable";
            this.lblServersAvailable.StyleController = this.GridRoot;
            // 
            // lblWorkstationsAvailable
            // 
            resources.ApplyResources(this.lblWorkstationsAvailable, "lblWorkstationsAvailable");
            this.lblWorkstationsAvailable.Name = "lblWorkstationsAvailable";
            this.lblWorkstationsAvailable.StyleController = this.GridRoot;
            // 
            // lblApplicationControlAvailable
            // 
            resources.ApplyResources(this.lblApplicationControlAvailable, "lblApplicationControlAvailable");
            this.lblApplicationControlAvailable.Name = "lblApplicationControlAvailable";
            this.lblApplicationControlAvailable.StyleController = this.GridRoot;
            // 
            // lblServersExpiration
            // 
            resources.ApplyResources(this.lblServersExpiration, "lblServersExpiration");
            this.lblServersExpiration.Name = "lblServersExpiration";
            this.lblServersExpiration.StyleController = this.GridRoot;
            // 
            // lblWorkstationsExpiration
            // 
            resources.ApplyResources(this.lblWorkstationsExpiration, "lblWorkstationsExpiration");
            this.lblWorkstationsExpiration.Name = "lblWorkstationsExpiration";
            this.lblWorkstationsExpiration.StyleController = this.GridRoot;
            // 
            // lblApplicationControlExpiration
            // 
            resources.ApplyResources(this.lblApplicationControlExpiration, "lblApplicationControlExpiration");
            this.lblApplicationControlExpiration.Name = "lblApplicationControlExpiration";
            this.lblApplicationControlExpiration.StyleController = this.GridRoot;
            // 
            // lblApplicationControl
            // 
            resources.ApplyResources(this.lblApplicationControl, "lblApplicationControl");
            this.lblApplicationControl.Name = "lblApplicationControl";
            this.lblApplicationControl.StyleController = this.GridRoot;
            // 
            // lblEntitlementHeader
            // 
            this.lblEntitlementHeader.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblEntitlementHeader.Appearance.FontStyleDelta")));
            this.lblEntitlementHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblEntitlementHeader, "lblEntitlementHeader");
            this.lblEntitlementHeader.Name = "lblEntitlementHeader";
            this.lblEntitlementHeader.StyleController = this.GridRoot;
            // 
            // grpGridRoot
            // 
            resources.ApplyResources(this.grpGridRoot, "grpGridRoot");
            this.grpGridRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpGridRoot.GroupBordersVisible = false;
            this.grpGridRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblTotalHeader,
            this.lcLblConsumedHeader,
            this.lcLblAvailalbleHeader,
            this.lcLblToConsumeHeader,
            this.lcLblExpirationInformationHeader,
            this.lcLblServers,
            this.lcLblWorkstations,
            this.lcLblWorkstationsConsumed,
            this.lcLblServersTotal,
            this.lcLblWorkstationsTotal,
            this.lcLblApplicationControlTotal,
            this.lcLblApplicationControlConsumed,
            this.lcLblServersConsumed,
            this.lcLblServersAvailable,
            this.lcLblWorkstationsAvailable,
            this.lcLblApplicationControlAvailable,
            this.lcLblServersExpiration,
            this.lcLblWorkstationsExpiration,
            this.lcLblApplicationControlExpiration,
            this.lcLblApplicationControl,
            this.lcNumServers,
            this.lcNumWorkstations,
            this.lcNumApplicationControl,
            this.lcLblEntitlementHeader});
            this.grpGridRoot.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.grpGridRoot.Name = "grpGridRoot";
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition1.Width = 125D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition2.Width = 52D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition3.Width = 73D;
            columnDefinition4.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition4.Width = 66D;
            columnDefinition5.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition5.Width = 82D;
            columnDefinition6.SizeType = System.Windows.Forms.SizeType.AutoSize;
            columnDefinition6.Width = 184D;
            this.grpGridRoot.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3,
            columnDefinition4,
            columnDefinition5,
            columnDefinition6});
            rowDefinition1.Height = 25D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition2.Height = 25D;
            rowDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition3.Height = 25D;
            rowDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            rowDefinition4.Height = 25D;
            rowDefinition4.SizeType = System.Windows.Forms.SizeType.Percent;
            this.grpGridRoot.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1,
            rowDefinition2,
            rowDefinition3,
            rowDefinition4});
            this.grpGridRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpGridRoot.Size = new System.Drawing.Size(582, 173);
            this.grpGridRoot.TextVisible = false;
            // 
            // lcLblTotalHeader
            // 
            this.lcLblTotalHeader.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblTotalHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblTotalHeader.Control = this.lblTotalHeader;
            this.lcLblTotalHeader.Location = new System.Drawing.Point(125, 0);
            this.lcLblTotalHeader.Name = "lcLblTotalHeader";
            this.lcLblTotalHeader.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcLblTotalHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblTotalHeader.Size = new System.Drawing.Size(52, 43);
            this.lcLblTotalHeader.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblTotalHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblTotalHeader.TextVisible = false;
            // 
            // lcLblConsumedHeader
            // 
            this.lcLblConsumedHeader.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblConsumedHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblConsumedHeader.Control = this.lblConsumedHeader;
            this.lcLblConsumedHeader.Location = new System.Drawing.Point(177, 0);
            this.lcLblConsumedHeader.Name = "lcLblConsumedHeader";
            this.lcLblConsumedHeader.OptionsTableLayoutItem.ColumnIndex = 2;
            this.lcLblConsumedHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblConsumedHeader.Size = new System.Drawing.Size(73, 43);
            this.lcLblConsumedHeader.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblConsumedHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConsumedHeader.TextVisible = false;
            // 
            // lcLblAvailalbleHeader
            // 
            this.lcLblAvailalbleHeader.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblAvailalbleHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblAvailalbleHeader.Control = this.lblAvailalbleHeader;
            resources.ApplyResources(this.lcLblAvailalbleHeader, "lcLblAvailalbleHeader");
            this.lcLblAvailalbleHeader.Location = new System.Drawing.Point(250, 0);
            this.lcLblAvailalbleHeader.Name = "lcLblAvailalbleHeader";
            this.lcLblAvailalbleHeader.OptionsTableLayoutItem.ColumnIndex = 3;
            this.lcLblAvailalbleHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblAvailalbleHeader.Size = new System.Drawing.Size(66, 43);
            this.lcLblAvailalbleHeader.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblAvailalbleHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblAvailalbleHeader.TextVisible = false;
            // 
            // lcLblToConsumeHeader
            // 
            this.lcLblToConsumeHeader.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblToConsumeHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblToConsumeHeader.Control = this.lblToConsumeHeader;
            this.lcLblToConsumeHeader.Location = new System.Drawing.Point(316, 0);
            this.lcLblToConsumeHeader.Name = "lcLblToConsumeHeader";
            this.lcLblToConsumeHeader.OptionsTableLayoutItem.ColumnIndex = 4;
            this.lcLblToConsumeHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblToConsumeHeader.Size = new System.Drawing.Size(82, 43);
            this.lcLblToConsumeHeader.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblToConsumeHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblToConsumeHeader.TextVisible = false;
            // 
            // lcLblExpirationInformationHeader
            // 
            this.lcLblExpirationInformationHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblExpirationInformationHeader.Control = this.lblExpirationInformationHeader;
            resources.ApplyResources(this.lcLblExpirationInformationHeader, "lcLblExpirationInformationHeader");
            this.lcLblExpirationInformationHeader.Location = new System.Drawing.Point(398, 0);
            this.lcLblExpirationInformationHeader.Name = "lcLblExpirationInformationHeader";
            this.lcLblExpirationInformationHeader.OptionsTableLayoutItem.ColumnIndex = 5;
            this.lcLblExpirationInformationHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.lcLblExpirationInformationHeader.Size = new System.Drawing.Size(184, 43);
            this.lcLblExpirationInformationHeader.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.lcLblExpirationInformationHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblExpirationInformationHeader.TextVisible = false;
            // 
            // lcLblServers
            // 
            this.lcLblServers.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblServers.Control = this.lblServers;
            this.lcLblServers.Location = new System.Drawing.Point(0, 43);
            this.lcLblServers.Name = "lcLblServers";
            this.lcLblServers.OptionsTableLayoutItem.RowIndex = 1;
            this.lcLblServers.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.lcLblServers.Size = new System.Drawing.Size(125, 43);
            resources.ApplyResources(this.lcLblServers, "lcLblServers");
            this.lcLblServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServers.TextVisible = false;
            // 
            // lcLblWorkstations
            // 
            this.lcLblWorkstations.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblWorkstations.Control = this.lblWorkstations;
            this.lcLblWorkstations.Location = new System.Drawing.Point(0, 86);
            this.lcLblWorkstations.Name = "lcLblWorkstations";
            this.lcLblWorkstations.OptionsTableLayoutItem.RowIndex = 2;
            this.lcLblWorkstations.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.lcLblWorkstations.Size = new System.Drawing.Size(125, 43);
            this.lcLblWorkstations.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblWorkstations.TextVisible = false;
            // 
            // lcLblWorkstationsConsumed
            // 
            this.lcLblWorkstationsConsumed.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblWorkstationsConsumed.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblWorkstationsConsumed.Control = this.lblWorkstationsConsumed;
            this.lcLblWorkstationsConsumed.Location = new System.Drawing.Point(177, 86);
            this.lcLblWorkstationsConsumed.Name = "lcLblWorkstationsConsumed";
            this.lcLblWorkstationsConsumed.OptionsTableLayoutItem.ColumnIndex = 2;
            this.lcLblWorkstationsConsumed.OptionsTableLayoutItem.RowIndex = 2;
            this.lcLblWorkstationsConsumed.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblWorkstationsConsumed.Size = new System.Drawing.Size(73, 43);
            this.lcLblWorkstationsConsumed.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblWorkstationsConsumed.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblWorkstationsConsumed.TextVisible = false;
            // 
            // lcLblServersTotal
            // 
            this.lcLblServersTotal.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblServersTotal.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblServersTotal.Control = this.lblServersTotal;
            this.lcLblServersTotal.Location = new System.Drawing.Point(125, 43);
            this.lcLblServersTotal.Name = "lcLblServersTotal";
            this.lcLblServersTotal.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcLblServersTotal.OptionsTableLayoutItem.RowIndex = 1;
            this.lcLblServersTotal.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblServersTotal.Size = new System.Drawing.Size(52, 43);
            this.lcLblServersTotal.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblServersTotal.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServersTotal.TextVisible = false;
            // 
            // lcLblWorkstationsTotal
            // 
            this.lcLblWorkstationsTotal.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblWorkstationsTotal.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblWorkstationsTotal.Control = this.lblWorkstationsTotal;
            this.lcLblWorkstationsTotal.Location = new System.Drawing.Point(125, 86);
            this.lcLblWorkstationsTotal.Name = "lcLblWorkstationsTotal";
            this.lcLblWorkstationsTotal.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcLblWorkstationsTotal.OptionsTableLayoutItem.RowIndex = 2;
            this.lcLblWorkstationsTotal.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblWorkstationsTotal.Size = new System.Drawing.Size(52, 43);
            this.lcLblWorkstationsTotal.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblWorkstationsTotal.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblWorkstationsTotal.TextVisible = false;
            // 
            // lcLblApplicationControlTotal
            // 
            this.lcLblApplicationControlTotal.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblApplicationControlTotal.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControlTotal.Control = this.lblApplicationControlTotal;
            this.lcLblApplicationControlTotal.Location = new System.Drawing.Point(125, 129);
            this.lcLblApplicationControlTotal.Name = "lcLblApplicationControlTotal";
            this.lcLblApplicationControlTotal.OptionsTableLayoutItem.ColumnIndex = 1;
            this.lcLblApplicationControlTotal.OptionsTableLayoutItem.RowIndex = 3;
            this.lcLblApplicationControlTotal.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblApplicationControlTotal.Size = new System.Drawing.Size(52, 44);
            this.lcLblApplicationControlTotal.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblApplicationControlTotal.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControlTotal.TextVisible = false;
            // 
            // lcLblApplicationControlConsumed
            // 
            this.lcLblApplicationControlConsumed.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblApplicationControlConsumed.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControlConsumed.Control = this.lblApplicationControlConsumed;
            resources.ApplyResources(this.lcLblApplicationControlConsumed, "lcLblApplicationControlConsumed");
            this.lcLblApplicationControlConsumed.Location = new System.Drawing.Point(177, 129);
            this.lcLblApplicationControlConsumed.Name = "lcLblApplicationControlConsumed";
            this.lcLblApplicationControlConsumed.OptionsTableLayoutItem.ColumnIndex = 2;
            this.lcLblApplicationControlConsumed.OptionsTableLayoutItem.RowIndex = 3;
            this.lcLblApplicationControlConsumed.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblApplicationControlConsumed.Size = new System.Drawing.Size(73, 44);
            this.lcLblApplicationControlConsumed.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblApplicationControlConsumed.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControlConsumed.TextVisible = false;
            // 
            // lcLblServersConsumed
            // 
            this.lcLblServersConsumed.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblServersConsumed.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblServersConsumed.Control = this.lblServersConsumed;
            resources.ApplyResources(this.lcLblServersConsumed, "lcLblServersConsumed");
            this.lcLblServersConsumed.Location = new System.Drawing.Point(177, 43);
            this.lcLblServersConsumed.Name = "lcLblServersConsumed";
            this.lcLblServersConsumed.OptionsTableLayoutItem.ColumnIndex = 2;
            this.lcLblServersConsumed.OptionsTableLayoutItem.RowIndex = 1;
            this.lcLblServersConsumed.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblServersConsumed.Size = new System.Drawing.Size(73, 43);
            this.lcLblServersConsumed.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblServersConsumed.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServersConsumed.TextVisible = false;
            // 
            // lcLblServersAvailable
            // 
            this.lcLblServersAvailable.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblServersAvailable.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblServersAvailable.Control = this.lblServersAvailable;
            resources.ApplyResources(this.lcLblServersAvailable, "lcLblServersAvailable");
            this.lcLblServersAvailable.Location = new System.Drawing.Point(250, 43);
            this.lcLblServersAvailable.Name = "lcLblServersAvailable";
            this.lcLblServersAvailable.OptionsTableLayoutItem.ColumnIndex = 3;
            this.lcLblServersAvailable.OptionsTableLayoutItem.RowIndex = 1;
            this.lcLblServersAvailable.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblServersAvailable.Size = new System.Drawing.Size(66, 43);
            this.lcLblServersAvailable.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblServersAvailable.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServersAvailable.TextVisible = false;
            // 
            // lcLblWorkstationsAvailable
            // 
            this.lcLblWorkstationsAvailable.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblWorkstationsAvailable.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblWorkstationsAvailable.Control = this.lblWorkstationsAvailable;
            resources.ApplyResources(this.lcLblWorkstationsAvailable, "lcLblWorkstationsAvailable");
            this.lcLblWorkstationsAvailable.Location = new System.Drawing.Point(250, 86);
            this.lcLblWorkstationsAvailable.Name = "lcLblWorkstationsAvailable";
            this.lcLblWorkstationsAvailable.OptionsTableLayoutItem.ColumnIndex = 3;
            this.lcLblWorkstationsAvailable.OptionsTableLayoutItem.RowIndex = 2;
            this.lcLblWorkstationsAvailable.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblWorkstationsAvailable.Size = new System.Drawing.Size(66, 43);
            this.lcLblWorkstationsAvailable.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblWorkstationsAvailable.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblWorkstationsAvailable.TextVisible = false;
            // 
            // lcLblApplicationControlAvailable
            // 
            this.lcLblApplicationControlAvailable.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcLblApplicationControlAvailable.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControlAvailable.Control = this.lblApplicationControlAvailable;
            resources.ApplyResources(this.lcLblApplicationControlAvailable, "lcLblApplicationControlAvailable");
            this.lcLblApplicationControlAvailable.Location = new System.Drawing.Point(250, 129);
            this.lcLblApplicationControlAvailable.Name = "lcLblApplicationControlAvailable";
            this.lcLblApplicationControlAvailable.OptionsTableLayoutItem.ColumnIndex = 3;
            this.lcLblApplicationControlAvailable.OptionsTableLayoutItem.RowIndex = 3;
            this.lcLblApplicationControlAvailable.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcLblApplicationControlAvailable.Size = new System.Drawing.Size(66, 44);
            this.lcLblApplicationControlAvailable.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.lcLblApplicationControlAvailable.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControlAvailable.TextVisible = false;
            // 
            // lcLblServersExpiration
            // 
            this.lcLblServersExpiration.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblServersExpiration.Control = this.lblServersExpiration;
            resources.ApplyResources(this.lcLblServersExpiration, "lcLblServersExpiration");
            this.lcLblServersExpiration.Location = new System.Drawing.Point(398, 43);
            this.lcLblServersExpiration.Name = "lcLblServersExpiration";
            this.lcLblServersExpiration.OptionsTableLayoutItem.ColumnIndex = 5;
            this.lcLblServersExpiration.OptionsTableLayoutItem.RowIndex = 1;
            this.lcLblServersExpiration.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.lcLblServersExpiration.Size = new System.Drawing.Size(184, 43);
            this.lcLblServersExpiration.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.lcLblServersExpiration.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServersExpiration.TextVisible = false;
            // 
            // lcLblWorkstationsExpiration
            // 
            this.lcLblWorkstationsExpiration.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblWorkstationsExpiration.Control = this.lblWorkstationsExpiration;
            resources.ApplyResources(this.lcLblWorkstationsExpiration, "lcLblWorkstationsExpiration");
            this.lcLblWorkstationsExpiration.Location = new System.Drawing.Point(398, 86);
            this.lcLblWorkstationsExpiration.Name = "lcLblWorkstationsExpiration";
            this.lcLblWorkstationsExpiration.OptionsTableLayoutItem.ColumnIndex = 5;
            this.lcLblWorkstationsExpiration.OptionsTableLayoutItem.RowIndex = 2;
            this.lcLblWorkstationsExpiration.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.lcLblWorkstationsExpiration.Size = new System.Drawing.Size(184, 43);
            this.lcLblWorkstationsExpiration.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.lcLblWorkstationsExpiration.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblWorkstationsExpiration.TextVisible = false;
            // 
            // lcLblApplicationControlExpiration
            // 
            this.lcLblApplicationControlExpiration.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControlExpiration.Control = this.lblApplicationControlExpiration;
            resources.ApplyResources(this.lcLblApplicationControlExpiration, "lcLblApplicationControlExpiration");
            this.lcLblApplicationControlExpiration.Location = new System.Drawing.Point(398, 129);
            this.lcLblApplicationControlExpiration.Name = "lcLblApplicationControlExpiration";
            this.lcLblApplicationControlExpiration.OptionsTableLayoutItem.ColumnIndex = 5;
            this.lcLblApplicationControlExpiration.OptionsTableLayoutItem.RowIndex = 3;
            this.lcLblApplicationControlExpiration.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.lcLblApplicationControlExpiration.Size = new System.Drawing.Size(184, 44);
            this.lcLblApplicationControlExpiration.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.lcLblApplicationControlExpiration.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControlExpiration.TextVisible = false;
            // 
            // lcLblApplicationControl
            // 
            this.lcLblApplicationControl.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblApplicationControl.Control = this.lblApplicationControl;
            resources.ApplyResources(this.lcLblApplicationControl, "lcLblApplicationControl");
            this.lcLblApplicationControl.Location = new System.Drawing.Point(0, 129);
            this.lcLblApplicationControl.Name = "lcLblApplicationControl";
            this.lcLblApplicationControl.OptionsTableLayoutItem.RowIndex = 3;
            this.lcLblApplicationControl.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.lcLblApplicationControl.Size = new System.Drawing.Size(125, 44);
            this.lcLblApplicationControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblApplicationControl.TextVisible = false;
            // 
            // lcNumServers
            // 
            this.lcNumServers.Control = this.numServers;
            this.lcNumServers.Location = new System.Drawing.Point(316, 43);
            this.lcNumServers.Name = "lcNumServers";
            this.lcNumServers.OptionsTableLayoutItem.ColumnIndex = 4;
            this.lcNumServers.OptionsTableLayoutItem.RowIndex = 1;
            this.lcNumServers.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcNumServers.Size = new System.Drawing.Size(82, 43);
            this.lcNumServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumServers.TextVisible = false;
            // 
            // lcNumWorkstations
            // 
            this.lcNumWorkstations.Control = this.numWorkstations;
            this.lcNumWorkstations.Location = new System.Drawing.Point(316, 86);
            this.lcNumWorkstations.Name = "lcNumWorkstations";
            this.lcNumWorkstations.OptionsTableLayoutItem.ColumnIndex = 4;
            this.lcNumWorkstations.OptionsTableLayoutItem.RowIndex = 2;
            this.lcNumWorkstations.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcNumWorkstations.Size = new System.Drawing.Size(82, 43);
            this.lcNumWorkstations.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumWorkstations.TextVisible = false;
            // 
            // lcNumApplicationControl
            // 
            this.lcNumApplicationControl.Control = this.numApplicationControl;
            this.lcNumApplicationControl.Location = new System.Drawing.Point(316, 129);
            this.lcNumApplicationControl.Name = "lcNumApplicationControl";
            this.lcNumApplicationControl.OptionsTableLayoutItem.ColumnIndex = 4;
            this.lcNumApplicationControl.OptionsTableLayoutItem.RowIndex = 3;
            this.lcNumApplicationControl.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 2);
            this.lcNumApplicationControl.Size = new System.Drawing.Size(82, 44);
            this.lcNumApplicationControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumApplicationControl.TextVisible = false;
            // 
            // lcLblEntitlementHeader
            // 
            this.lcLblEntitlementHeader.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblEntitlementHeader.Control = this.lblEntitlementHeader;
            resources.ApplyResources(this.lcLblEntitlementHeader, "lcLblEntitlementHeader");
            this.lcLblEntitlementHeader.Location = new System.Drawing.Point(0, 0);
            this.lcLblEntitlementHeader.Name = "lcLblEntitlementHeader";
            this.lcLblEntitlementHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.lcLblEntitlementHeader.Size = new System.Drawing.Size(125, 43);
            this.lcLblEntitlementHeader.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblEntitlementHeader.TextVisible = false;
            // 
            // Root
            // 
            this.Root.AllowCustomization = false;
            this.Root.Controls.Add(this.lblFederal);
            this.Root.Controls.Add(this.GridRoot);
            resources.ApplyResources(this.Root, "Root");
            this.Root.Name = "Root";
            this.Root.Root = this.grpRoot;
            // 
            // lblFederal
            // 
            resources.ApplyResources(this.lblFederal, "lblFederal");
            this.lblFederal.Name = "lblFederal";
            this.lblFederal.StyleController = this.Root;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridRoot,
            this.lcLblFederal,
            this.emptySpaceItem1});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRoot.Size = new System.Drawing.Size(586, 225);
            this.grpRoot.TextVisible = false;
            // 
            // lcGridRoot
            // 
            this.lcGridRoot.Control = this.GridRoot;
            this.lcGridRoot.Location = new System.Drawing.Point(0, 0);
            this.lcGridRoot.Name = "lcGridRoot";
            this.lcGridRoot.Size = new System.Drawing.Size(586, 177);
            this.lcGridRoot.TextSize = new System.Drawing.Size(0, 0);
            this.lcGridRoot.TextVisible = false;
            // 
            // lcLblFederal
            // 
            this.lcLblFederal.Control = this.lblFederal;
            this.lcLblFederal.Location = new System.Drawing.Point(0, 177);
            this.lcLblFederal.Name = "lcLblFederal";
            this.lcLblFederal.Size = new System.Drawing.Size(586, 17);
            this.lcLblFederal.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblFederal.TextVisible = false;
            this.lcLblFederal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 194);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(586, 31);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LeaEntitlementsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Root);
            this.Name = "LeaEntitlementsControl";
            ((System.ComponentModel.ISupportInitialize)(this.GridRoot)).EndInit();
            this.GridRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numApplicationControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWorkstations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numServers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGridRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTotalHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsumedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblAvailalbleHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblToConsumeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblExpirationInformationHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsConsumed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlConsumed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersConsumed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServersExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblWorkstationsExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControlExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblApplicationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumWorkstations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumApplicationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblEntitlementHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            this.Root.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblFederal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
