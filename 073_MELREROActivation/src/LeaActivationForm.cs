/*
 * A dialog that picks a service credential, shows the entitlements loaded for it, sets a
 * seat-consumption rule and runs an activation. OnShownAsync waits for the console service, loads
 * the stored credential, checks it against the current user's certificate and refreshes
 * entitlements. The result decides between MakeControlsEditable and MakeControlsReadOnly, the only
 * setters of _editable. _editable controls whether user changes set _isDirty, and
 * _currentUserCanAccessCredential controls editing and closing. Handlers that change controls in
 * code detach their own events first, so those changes do not re-enter them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Activation
{
    internal sealed class LeaActivationForm : ActivationForm
    {
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// True when the stored credential grants access to the current user's certificate, when
        /// OnShownAsync has just assigned the picker's selection, or after take-ownership. While
        /// false, BtnCloseClick closes with no checks.
        /// </summary>
        private bool _currentUserCanAccessCredential;
        /// <summary>
        /// Only while true do radio-button and credential changes set _isDirty, so state applied
        /// while loading or read-only never counts as an edit.
        /// </summary>
        private bool _editable;
        /// <summary>
        /// Form-level dirty bit, combined with the entitlements control's own bit in IsDirty and
        /// cleared only through ResetDirtyBits.
        /// </summary>
        private bool _isDirty;
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLayoutControl lcRoot;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private MELRERO.UI.UserControls.STLabel lblIntro;
        private MELRERO.UI.UserControls.STLabel lblOwnershipExplanation;
        private DevExpress.XtraLayout.LayoutControlItem lcLblOwnershipExplanation;
        private DevExpress.XtraLayout.LayoutControlItem lcLblIntro;
        private MELRERO.UI.UserControls.STSimpleButton btnProxy;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnProxy;
        private MELRERO.UI.UserControls.STSimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnClose;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STSimpleButton btnTakeOwnership;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnTakeOwnership;
        private MELRERO.Protect.Forms.Credentials.AssignCredential uxAssignCredential;
        private DevExpress.XtraLayout.LayoutControlItem lcUxAssignCredential;
        private MELRERO.UI.UserControls.STRadioButton rbConsumeAll;
        private DevExpress.XtraLayout.LayoutControlItem lcRbConsumeAll;
        private MELRERO.UI.UserControls.STRadioButton rbConsumeSpecifiedSeats;
        private DevExpress.XtraLayout.LayoutControlItem lcRbConsumeSpecifiedSeats;
        private MELRERO.UI.UserControls.STSimpleButton btnApply;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnApply;
        private LeaEntitlementsControl uxEntitlements;
        private DevExpress.XtraLayout.LayoutControlItem lcUxEntitlements;
        private DevExpress.XtraEditors.SimpleButton btnChangeActivationType;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnChangeActivationType;
        private MELRERO.UI.UserControls.STLabel lblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        /// <summary>
        /// Hidden at design time; OnShownAsync shows it when a credential is stored but the current
        /// user has no access to it.
        /// </summary>
        private MELRERO.UI.UserControls.STLayoutControlGroup grpTakeOwnership;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblSupportIntro;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSupportIntro;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpSeatConsumptionRules;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        internal LeaActivationForm()
        {
            InitializeComponent();

            // Each resize of the root layout reruns PerformAutoScale.
            lcRoot.SizeChanged += LcRootSizeChanged;

            // The controller is only created when IsActuallyDesignMode() returns false.
            if (!this.IsActuallyDesignMode())
            {
                _credentialController = CredentialController.Create();
            }
        }

        /// <summary>
        /// Read by BtnCloseClick to decide whether to ask before closing.
        /// </summary>
        private bool IsDirty => _isDirty || uxEntitlements.IsDirty;

        /// <summary>
        /// Layout stays suspended until the end, and every step awaits the previous one on the UI
        /// context.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            SuspendLayout();

            // Up to three prompt-and-poll rounds happen before the credential lookup below.
            await EnsureServiceIsRunningAsync().ConfigureAwait(true);

            var leaCredential = await _credentialController.FindLeaCredentialAsync(CancellationToken.None).ConfigureAwait(true);

            // A missing credential gives false through the null-conditional and ??; otherwise
            // access is checked against the current user's certificate.
            _currentUserCanAccessCredential = leaCredential?.AccessGrantedTo(_credentialController.UserCertificateManagerAdapter.GetCurrent()) ?? false;

            await uxAssignCredential.SetCredentialsAndSelectAsync(leaCredential, CancellationToken.None).ConfigureAwait(true);

            // Subscribed only after the initial selection, so filling the picker does not trigger
            // UserCredentialSelectionChangedAsync.
            uxAssignCredential.SelectedCredentialChanged += UxAssignedCredentialSelectedCredentialChanged;

            // Runs while _editable is still false, so the change event it raises does not mark the
            // form dirty.
            LoadConsumptionType();

            lcUxEntitlements.SetVisibility(true);

            // Three cases: a stored, accessible credential needs nothing here; a stored but
            // inaccessible one gets the take-ownership group, read-only controls and a disabled
            // proxy button; with none stored, the picker's selection, if any, is saved and treated
            // as accessible.
            if (leaCredential != null)
            {
                if (!_currentUserCanAccessCredential)
                {
                    grpTakeOwnership.SetVisibility(true);
                    // Passing false hides the credential picker, leaving take-ownership as the way
                    // forward.
                    MakeControlsReadOnly(false);
                    lcBtnProxy.Enabled = false;
                }
            }

            else if (uxAssignCredential.SelectedCredentialItem != null)
            {
                await _credentialController.AssignAsLeaCredentialsAsync(uxAssignCredential.SelectedCredentialItem.UserCredential, CancellationToken.None).ConfigureAwait(true);
                _currentUserCanAccessCredential = true;
            }

            try
            {
                var status = await uxEntitlements.RefreshAsync(_currentUserCanAccessCredential, CancellationToken.None).ConfigureAwait(true);

                // Misconfigured counts as usable like Configured; any other status, or no access,
                // shows a proxy message and read-only controls.
                if (_currentUserCanAccessCredential && (status == ProxyConfigurationStatus.Configured || status == ProxyConfigurationStatus.Misconfigured))
                {
                    SetUIEnabled();
                }

                else
                {
                    DisplayBadProxyStatusMessage(status);
                    // The picker stays visible when no credential is stored or the user has
                    // access. Example: a stored credential the user cannot access gives false, so
                    // the picker is hidden.
                    MakeControlsReadOnly(leaCredential == null || _currentUserCanAccessCredential);
                }
            }

            catch (LeaException ex)
            {
                // A server license error leaves controls as the earlier steps set them and shows
                // the localized server status.
                Trace.Out().Error(ex);
                SetStatus(ex.ServerLicenseStatus.ToLocalizedString(), Operation.Error);
            }

            grpSeatConsumptionRules.SetVisibility(true);
            PerformLayout();
            // True stops the busy indicator. Dirty bits are reset last, so nothing set during
            // loading triggers the close prompt.
            ToggleUIWhileLoading(true);
            ResetDirtyBits();
        }

        protected override void SetResources()
        {
            Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.LeaActivationTitle_1, MELRERO.Branding.Branded.ProductBrand);
            lblSupportIntro.Text = ActivationPresenter.GetHtmlFormattedActivationAssistanceString();
            lcLblSupportIntro.SetVisibility(true);
            // The shared RadioGroupIndex makes the two radio buttons one group, so checking one
            // unchecks the other.
            rbConsumeAll.Properties.RadioGroupIndex = 1;
            rbConsumeSpecifiedSeats.Properties.RadioGroupIndex = 1;
            ClearStatus();
            btnHelp.SetImage(MELRERO.UI.UserControls.SvgImages.Help);
            // The same id that BtnHelpClick passes to ShowHelp.
            SetHelpId(107);
        }

        protected override void ToggleUIWhileLoading(bool enabled)
        {
            // After Dispose has called SetCanceled, the busy indicator is no longer touched.
            if (Canceled) return;

            if (enabled)
            {
                StopBusyIndicator();
            }

            else
            {
                StartBusyIndicator();
            }
        }

        protected override STSimpleButton CloseButton => btnClose;

        protected override STSimpleButton ProxyButton => btnProxy;

        protected override STLabel StatusLabel => lblStatus;

        /// <summary>
        /// Apply flow: configure the proxy, push the rule into the entitlements, check seats,
        /// validate rules, activate, commit, report, then refresh. Only LeaException is caught
        /// here; the finally block stops the indicator on every exit.
        /// </summary>
        private async void BtnApplyClick(object sender, EventArgs e)
        {
            try
            {
                StartBusyIndicator();

                await ConfigureProxyCredentialsAsync(STEnvironment.ManifestUri, false, CancellationToken.None).ConfigureAwait(true);
                // The radio selection is applied before the seat check, so the check sees the
                // chosen rule.
                uxEntitlements.Apply(GetConsumptionTypeFromControls());

                // Stops before validation and activation; dirty bits are cleared so closing
                // afterwards does not ask.
                if (!uxEntitlements.AtLeastOneEntitlementHasSeats())
                {
                    SetStatus(Properties.Resources.NoEntitlementsHaveAnySeats, Operation.Error);
                    ResetDirtyBits();
                    return;
                }

                // Rules are validated before ActivateLeaAsync is called.
                ProtectLeaClient.ValidateRules(LeaStorageStrategy.GetConsumptionRules(uxEntitlements.Entitlements));

                var licenseResults = await ActivationController.ActivateLeaAsync(uxEntitlements.Entitlements, CancellationToken.None).ConfigureAwait(true);

                // The commit result chooses between the license-status message and the
                // contact-support error in HandleRegistrationStatus.
                var registrationWasSuccessful = await CommitActivationAsync(CancellationToken.None).ConfigureAwait(true);

                HandleRegistrationStatus(registrationWasSuccessful, licenseResults);

                // Refreshes with access true, since Apply is only enabled from
                // MakeControlsEditable.
                await uxEntitlements.RefreshAsync(true, CancellationToken.None).ConfigureAwait(true);

                ResetDirtyBits();
            }

            catch (LeaException ex)
            {
                Trace.Out().Error(ex);
                SetStatus(ex.ServerLicenseStatus.ToLocalizedString(), Operation.Error);
            }

            finally
            {
                StopBusyIndicator();
            }
        }

        private void BtnChangeActivationClick(object sender, EventArgs e)
        {
            SetChangeActivationType();
        }

        /// <summary>
        /// A user without access closes at once. Otherwise a credential must be selected, and
        /// pending changes need confirmation, where No keeps the form open.
        /// </summary>
        private void BtnCloseClick(object sender, EventArgs e)
        {
            if (!_currentUserCanAccessCredential)
            {
                Close();
                return;
            }

            if (uxAssignCredential.SelectedCredentialItem == null)
            {
                STMessageBox.ShowError(this, Properties.Resources.InvalidCredentialSelected, Properties.Resources.InvalidCredentialSelectedTitle);
                return;
            }

            if (IsDirty && STMessageBox.ShowContinueQuestion(this, Properties.Resources.UncommittedChangesQuestion, Properties.Resources.UncommittedChangesTitle) == DialogResult.No)
            {
                return;
            }

            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpProviderPresenter.ShowHelp(107);
        }

        private async void BtnProxyClick(object sender, EventArgs e)
        {
            // Entitlements are reloaded only when the proxy editor returns true.
            if (await ActivationPresenter.EditProxySettingsAsync(this, CancellationToken.None).ConfigureAwait(true))
            {
                await UpdateEntitlementsAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Marks the user as having access and then takes the same path as a picker change.
        /// _editable is still false at that point, so this does not set _isDirty.
        /// </summary>
        private async void BtnTakeOwnershipClick(object sender, EventArgs e)
        {
            Trace.Out().Information("Lea credential ownership claimed.");

            grpTakeOwnership.SetVisibility(false);

            lcBtnProxy.Enabled = true;
            _currentUserCanAccessCredential = true;

            await UserCredentialSelectionChangedAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Handles both radio buttons and is also called directly, with null arguments, from
        /// LoadConsumptionType. The type is always forwarded; dirtiness is recorded only when
        /// editable.
        /// </summary>
        private void ConsumeConsumptionRuleChanged(object sender, EventArgs e)
        {
            if (_editable)
            {
                _isDirty = true;
            }

            uxEntitlements.SetConsumptionType(GetConsumptionTypeFromControls());
        }

        private void DisplayBadProxyStatusMessage(ProxyConfigurationStatus proxyStatus)
        {
            DisplayBadProxyStatusMessage(STEnvironment.Activation.IlsUri, proxyStatus, false);
        }

        private async Task EnsureServiceIsRunningAsync()
        {
            // Each round prompts once, then polls every 500 ms for up to 5 s. Example: a service
            // that never starts gives three prompts and about 15 s of polling, then an error and
            // Close. A service already running gives no prompt.
            var delay = TimeSpan.FromSeconds(5);

            var isServiceRunning = ConsoleServiceController.IsServiceRunning();
            var checkCounter = 0;
            while (checkCounter < 3 && !isServiceRunning)
            {
                await ServiceFailedPrompts.PromptUserAsync(this, new SubscriptionFailedEventArgs(Service.ConsoleServiceHost)).ConfigureAwait(true);
                var now = DateTime.Now;

                while (DateTime.Now - now < delay && !isServiceRunning)
                {
                    isServiceRunning = ConsoleServiceController.IsServiceRunning();
                    await Task.Delay(500).ConfigureAwait(true);
                }
                checkCounter++;
            }

            // The loop also exits early once the service runs, so only three rounds with no
            // success reach here.
            if (checkCounter == 3 && !isServiceRunning)
            {
                Trace.Out().Error("Could not start service, exiting.");
                STMessageBox.ShowError(this, Properties.Resources.CouldNotStartService, Properties.Resources.Error);
                Close();
            }
        }

        private LicenseConsumptionType GetConsumptionTypeFromControls()
        {
            // Any state other than rbConsumeAll checked, including neither checked, maps to
            // ConsumeSpecifiedSeats.
            return rbConsumeAll.Checked ? LicenseConsumptionType.ConsumeAll : LicenseConsumptionType.ConsumeSpecifiedSeats;
        }

        private void HandleRegistrationStatus(bool registrationWasSuccessful, CategorizedLicenseResults licenseResultsFromServer)
        {
            if (registrationWasSuccessful)
            {
                // If HandleAndSetExpiredLicenseStatus returns true, it has set the status;
                // otherwise the non-expired status is derived from the server results.
                if (!HandleAndSetExpiredLicenseStatus())
                {
                    var (status, operation) = ActivationController.GetLeaNonExpiredLicenseStatus(licenseResultsFromServer);
                    SetStatus(status, operation);
                }
            }

            else
            {
                SetStatus(Properties.Resources.ActivationErrorContactSupport, Operation.Error);
            }
        }

        /// <summary>
        /// Removes the credential usage and makes controls read-only, but keeps the picker visible
        /// so another credential can be chosen.
        /// </summary>
        private async Task InvalidCredentialSetAsync(CancellationToken cancellationToken)
        {
            await _credentialController.RemoveLeaCredentialUsageAsync(cancellationToken).ConfigureAwait(true);
            MakeControlsReadOnly(true);
        }

        private void LblSupportIntroHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link);
        }

        private void LcRootSizeChanged(object sender, EventArgs e)
        {
            PerformAutoScale();
        }

        private void LoadConsumptionType()
        {
            // Both handlers are detached so the two Checked assignments do not each fire
            // ConsumeConsumptionRuleChanged; it is called once explicitly instead, and finally
            // reattaches them even if the lookup throws.
            rbConsumeSpecifiedSeats.CheckedChanged -= ConsumeConsumptionRuleChanged;
            rbConsumeAll.CheckedChanged -= ConsumeConsumptionRuleChanged;

            try
            {
                var consumptionType = ActivationController.GetLeaConsumptionType();
                // Any stored value other than ConsumeSpecifiedSeats checks ConsumeAll. Example:
                // ConsumeSpecifiedSeats sets rbConsumeAll false and rbConsumeSpecifiedSeats true.
                rbConsumeAll.Checked = !(consumptionType == LicenseConsumptionType.ConsumeSpecifiedSeats);
                rbConsumeSpecifiedSeats.Checked = consumptionType == LicenseConsumptionType.ConsumeSpecifiedSeats;
                uxEntitlements.SetConsumptionType(consumptionType);
                ConsumeConsumptionRuleChanged(null, null);
            }

            finally
            {
                rbConsumeSpecifiedSeats.CheckedChanged += ConsumeConsumptionRuleChanged;
                rbConsumeAll.CheckedChanged += ConsumeConsumptionRuleChanged;
            }
        }

        private void MakeControlsEditable()
        {
            lcUxAssignCredential.SetVisibility(true);
            lcBtnApply.Enabled = true;
            grpSeatConsumptionRules.Enabled = true;
            _editable = true;
            uxEntitlements.SetReadOnly(false);
        }

        private void MakeControlsReadOnly(bool showAuthentication)
        {
            // showAuthentication decides whether the credential picker stays visible while
            // everything else is locked.
            lcUxAssignCredential.SetVisibility(showAuthentication);
            lcBtnApply.Enabled = false;
            grpSeatConsumptionRules.Enabled = false;
            _editable = false;
            uxEntitlements.SetReadOnly(true);
        }

        private void ResetDirtyBits()
        {
            _isDirty = false;
            uxEntitlements.ResetDirtyBit();
        }

        private void SetUIEnabled()
        {
            // Editing needs at least one entitlement; zero gives read-only controls with the
            // picker shown and a no-entitlements error.
            if (uxEntitlements.Entitlements.Count > 0)
            {
                MakeControlsEditable();
            }

            else
            {
                MakeControlsReadOnly(true);
                SetStatus(string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoEntitlementsFound), Operation.Error);
            }
        }

        /// <summary>
        /// Used after a proxy edit and a credential change; unlike OnShownAsync, it does not
        /// consult _currentUserCanAccessCredential.
        /// </summary>
        private async Task UpdateEntitlementsAsync(CancellationToken cancellationToken)
        {
            try
            {
                ClearStatus();
                StartBusyIndicator();
                var status = await uxEntitlements.RefreshEntitlementsFromServerAsync(cancellationToken).ConfigureAwait(true);
                if (status == ProxyConfigurationStatus.Configured || status == ProxyConfigurationStatus.Misconfigured)
                {
                    SetUIEnabled();
                }

                else
                {
                    DisplayBadProxyStatusMessage(status);
                    MakeControlsReadOnly(true);
                }
            }

            catch (LeaException ex)
            {
                Trace.Out().Error(ex);
                SetStatus(ex.ServerLicenseStatus.ToLocalizedString(), Operation.Error);

                // Malformed credentials also remove the credential usage and lock the controls
                // through InvalidCredentialSetAsync.
                if (ex.ServerLicenseStatus == ServerLicenseStatus.MalformedCredentials)
                {
                    await InvalidCredentialSetAsync(CancellationToken.None).ConfigureAwait(true);
                }
            }

            finally
            {
                StopBusyIndicator();
            }
        }

        private async Task UserCredentialSelectionChangedAsync()
        {
            // Detached while assigning and reloading so the change handler cannot re-enter;
            // finally resubscribes it.
            uxAssignCredential.SelectedCredentialChanged -= UxAssignedCredentialSelectedCredentialChanged;
            try
            {
                if (_editable)
                {
                    _isDirty = true;
                }

                // No selection removes the credential usage; a selection is saved as the Lea
                // credential before entitlements are reloaded for it.
                if (uxAssignCredential.SelectedCredentialItem == null)
                {
                    await InvalidCredentialSetAsync(CancellationToken.None).ConfigureAwait(true);
                }

                else
                {
                    await _credentialController.AssignAsLeaCredentialsAsync(uxAssignCredential.SelectedCredentialItem.UserCredential, CancellationToken.None).ConfigureAwait(true);

                    await UpdateEntitlementsAsync(CancellationToken.None).ConfigureAwait(true);
                }
            }

            finally
            {
                uxAssignCredential.SelectedCredentialChanged += UxAssignedCredentialSelectedCredentialChanged;
            }
        }

        private async void UxAssignedCredentialSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // async void bridge from the picker event to the awaitable selection logic.
            await UserCredentialSelectionChangedAsync().ConfigureAwait(true);
        }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs first; ToggleUIWhileLoading returns early once Canceled is set.
            SetCanceled();
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    

        /// <summary>
        /// Places the controls in nested layout groups. The support label, the entitlements item
        /// and the take-ownership group start hidden, and the seat-rules group starts disabled;
        /// SetResources, OnShownAsync and MakeControlsEditable reveal or enable them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeaActivationForm));
            this.lcRoot = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblSupportIntro = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.btnChangeActivationType = new DevExpress.XtraEditors.SimpleButton();
            this.uxEntitlements = new MELRERO.Activation.LeaEntitlementsControl();
            this.btnApply = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbConsumeSpecifiedSeats = new MELRERO.UI.UserControls.STRadioButton();
            this.rbConsumeAll = new MELRERO.UI.UserControls.STRadioButton();
            this.uxAssignCredential = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.btnTakeOwnership = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnProxy = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblIntro = new MELRERO.UI.UserControls.STLabel();
            this.lblOwnershipExplanation = new MELRERO.UI.UserControls.STLabel();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblIntro = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnChangeActivationType = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpTakeOwnership = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnTakeOwnership = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblOwnershipExplanation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblSupportIntro = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpSeatConsumptionRules = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcRbConsumeSpecifiedSeats = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbConsumeAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxEntitlements = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnApply = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcUxAssignCredential = new DevExpress.XtraLayout.LayoutControlItem();
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lcRoot)).BeginInit();
            this.lcRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbConsumeSpecifiedSeats.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbConsumeAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnChangeActivationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTakeOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTakeOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOwnershipExplanation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSupportIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSeatConsumptionRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbConsumeSpecifiedSeats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbConsumeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxEntitlements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredential)).BeginInit();
            this.SuspendLayout();
            // 
            // lcRoot
            // 
            this.lcRoot.AllowCustomization = false;
            this.lcRoot.Controls.Add(this.lblSupportIntro);
            this.lcRoot.Controls.Add(this.lblStatus);
            this.lcRoot.Controls.Add(this.btnChangeActivationType);
            this.lcRoot.Controls.Add(this.uxEntitlements);
            this.lcRoot.Controls.Add(this.btnApply);
            this.lcRoot.Controls.Add(this.rbConsumeSpecifiedSeats);
            this.lcRoot.Controls.Add(this.rbConsumeAll);
            this.lcRoot.Controls.Add(this.uxAssignCredential);
            this.lcRoot.Controls.Add(this.btnTakeOwnership);
            this.lcRoot.Controls.Add(this.btnClose);
            this.lcRoot.Controls.Add(this.btnProxy);
            this.lcRoot.Controls.Add(this.lblIntro);
            this.lcRoot.Controls.Add(this.lblOwnershipExplanation);
            this.lcRoot.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.lcRoot, "lcRoot");
            this.lcRoot.Name = "lcRoot";
            this.lcRoot.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(722, 407, 650, 400);
            this.lcRoot.Root = this.grpRoot;
            // 
            // lblSupportIntro
            // 
            resources.ApplyResources(this.lblSupportIntro, "lblSupportIntro");
            this.lblSupportIntro.Name = "lblSupportIntro";
            this.lblSupportIntro.StyleController = this.lcRoot;
            this.lblSupportIntro.HyperlinkClick += LblSupportIntroHyperlinkClick;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.lcRoot;
            // 
            // btnChangeActivationType
            // 
            this.btnChangeActivationType.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnChangeActivationType, "btnChangeActivationType");
            this.btnChangeActivationType.Name = "btnChangeActivationType";
            this.btnChangeActivationType.StyleController = this.lcRoot;
            this.btnChangeActivationType.Click += BtnChangeActivationClick;
            // 
            // uxEntitlements
            // 
            this.ttc.SetAllowHtmlText(this.uxEntitlements, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("uxEntitlements.AllowHtmlText"))));
            resources.ApplyResources(this.uxEntitlements, "uxEntitlements");
            this.uxEntitlements.Name = "uxEntitlements";
            // 
            // btnApply
            // 
            this.btnApply.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.StyleController = this.lcRoot;
            this.btnApply.Click += BtnApplyClick;
            // 
            // rbConsumeSpecifiedSeats
            // 
            this.rbConsumeSpecifiedSeats.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbConsumeSpecifiedSeats, "rbConsumeSpecifiedSeats");
            this.rbConsumeSpecifiedSeats.Name = "rbConsumeSpecifiedSeats";
            this.rbConsumeSpecifiedSeats.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbConsumeSpecifiedSeats.Properties.Caption = resources.GetString("rbConsumeSpecifiedSeats.Properties.Caption");
            this.rbConsumeSpecifiedSeats.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbConsumeSpecifiedSeats.StyleController = this.lcRoot;
            // 
            // rbConsumeAll
            // 
            this.rbConsumeAll.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbConsumeAll, "rbConsumeAll");
            this.rbConsumeAll.Name = "rbConsumeAll";
            this.rbConsumeAll.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbConsumeAll.Properties.Caption = resources.GetString("rbConsumeAll.Properties.Caption");
            this.rbConsumeAll.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.rbConsumeAll.StyleController = this.lcRoot;
            // 
            // uxAssignCredential
            // 
            this.uxAssignCredential.AccessibleCredentialsOnly = true;
            this.ttc.SetAllowHtmlText(this.uxAssignCredential, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("uxAssignCredential.AllowHtmlText"))));
            this.uxAssignCredential.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxAssignCredential.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxAssignCredential, "uxAssignCredential");
            this.uxAssignCredential.Name = "uxAssignCredential";
            this.uxAssignCredential.ShowClearButton = false;
            this.uxAssignCredential.ServiceCredentialsOnly = true;
            // 
            // btnTakeOwnership
            // 
            this.btnTakeOwnership.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnTakeOwnership, "btnTakeOwnership");
            this.btnTakeOwnership.Name = "btnTakeOwnership";
            this.btnTakeOwnership.StyleController = this.lcRoot;
            this.btnTakeOwnership.Click += BtnTakeOwnershipClick;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AutoWidthInLayoutControl = true;
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.lcRoot;
            this.btnClose.Click += BtnCloseClick;
            // 
            // btnProxy
            // 
            resources.ApplyResources(this.btnProxy, "btnProxy");
            this.btnProxy.AutoWidthInLayoutControl = true;
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.StyleController = this.lcRoot;
            this.btnProxy.Click += BtnProxyClick;
            // 
            // lblIntro
            // 
            resources.ApplyResources(this.lblIntro, "lblIntro");
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.StyleController = this.lcRoot;
            // 
            // lblOwnershipExplanation
            // 
            resources.ApplyResources(this.lblOwnershipExplanation, "lblOwnershipExplanation");
            this.lblOwnershipExplanation.Name = "lblOwnershipExplanation";
            this.lblOwnershipExplanation.StyleController = this.lcRoot;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.lcRoot;
            this.btnHelp.Click += BtnHelpClick;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnHelp,
            this.lcLblIntro,
            this.lcBtnProxy,
            this.lcBtnClose,
            this.emptySpaceItem1,
            this.lcBtnChangeActivationType,
            this.grpTakeOwnership,
            this.lcLblStatus,
            this.lcLblSupportIntro,
            this.emptySpaceItem2,
            this.grpSeatConsumptionRules,
            this.lcUxAssignCredential});
            this.grpRoot.Name = "Root";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.grpRoot.Size = new System.Drawing.Size(585, 493);
            this.grpRoot.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            this.lcBtnHelp.Location = new System.Drawing.Point(504, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(71, 34);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // lcLblIntro
            // 
            this.lcLblIntro.Control = this.lblIntro;
            this.lcLblIntro.Location = new System.Drawing.Point(0, 0);
            this.lcLblIntro.Name = "lcLblIntro";
            this.lcLblIntro.Size = new System.Drawing.Size(504, 34);
            this.lcLblIntro.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblIntro.TextVisible = false;
            // 
            // lcBtnProxy
            // 
            this.lcBtnProxy.Control = this.btnProxy;
            this.lcBtnProxy.Location = new System.Drawing.Point(137, 446);
            this.lcBtnProxy.Name = "lcBtnProxy";
            this.lcBtnProxy.Size = new System.Drawing.Size(89, 27);
            this.lcBtnProxy.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnProxy.TextVisible = false;
            // 
            // lcBtnClose
            // 
            this.lcBtnClose.Control = this.btnClose;
            this.lcBtnClose.Location = new System.Drawing.Point(496, 446);
            this.lcBtnClose.Name = "lcBtnClose";
            this.lcBtnClose.Size = new System.Drawing.Size(79, 27);
            this.lcBtnClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnClose.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(226, 446);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(270, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnChangeActivationType
            // 
            this.lcBtnChangeActivationType.Control = this.btnChangeActivationType;
            this.lcBtnChangeActivationType.Location = new System.Drawing.Point(0, 446);
            this.lcBtnChangeActivationType.Name = "lcBtnChangeActivationType";
            this.lcBtnChangeActivationType.Size = new System.Drawing.Size(137, 27);
            this.lcBtnChangeActivationType.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnChangeActivationType.TextVisible = false;
            // 
            // grpTakeOwnership
            // 
            resources.ApplyResources(this.grpTakeOwnership, "grpTakeOwnership");
            this.grpTakeOwnership.GroupBordersVisible = false;
            this.grpTakeOwnership.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnTakeOwnership,
            this.lcLblOwnershipExplanation});
            this.grpTakeOwnership.Location = new System.Drawing.Point(0, 64);
            this.grpTakeOwnership.Name = "grpTakeOwnership";
            this.grpTakeOwnership.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpTakeOwnership.Size = new System.Drawing.Size(575, 70);
            this.grpTakeOwnership.TextVisible = false;
            this.grpTakeOwnership.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcBtnTakeOwnership
            // 
            this.lcBtnTakeOwnership.Control = this.btnTakeOwnership;
            this.lcBtnTakeOwnership.Location = new System.Drawing.Point(0, 43);
            this.lcBtnTakeOwnership.Name = "lcBtnTakeOwnership";
            this.lcBtnTakeOwnership.Size = new System.Drawing.Size(575, 27);
            this.lcBtnTakeOwnership.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnTakeOwnership.TextVisible = false;
            // 
            // lcLblOwnershipExplanation
            // 
            this.lcLblOwnershipExplanation.Control = this.lblOwnershipExplanation;
            this.lcLblOwnershipExplanation.Location = new System.Drawing.Point(0, 0);
            this.lcLblOwnershipExplanation.Name = "lcLblOwnershipExplanation";
            this.lcLblOwnershipExplanation.Size = new System.Drawing.Size(575, 43);
            this.lcLblOwnershipExplanation.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblOwnershipExplanation.TextVisible = false;
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.Control = this.lblStatus;
            this.lcLblStatus.Location = new System.Drawing.Point(0, 429);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Size = new System.Drawing.Size(575, 17);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            // 
            // lcLblSupportIntro
            // 
            this.lcLblSupportIntro.Control = this.lblSupportIntro;
            this.lcLblSupportIntro.Location = new System.Drawing.Point(0, 34);
            this.lcLblSupportIntro.Name = "lcLblSupportIntro";
            this.lcLblSupportIntro.Size = new System.Drawing.Size(575, 30);
            this.lcLblSupportIntro.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSupportIntro.TextVisible = false;
            this.lcLblSupportIntro.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 473);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(575, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpSeatConsumptionRules
            // 
            resources.ApplyResources(this.grpSeatConsumptionRules, "grpSeatConsumptionRules");
            this.grpSeatConsumptionRules.Enabled = false;
            this.grpSeatConsumptionRules.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRbConsumeSpecifiedSeats,
            this.lcRbConsumeAll,
            this.lcUxEntitlements,
            this.lcBtnApply,
            this.emptySpaceItem3});
            this.grpSeatConsumptionRules.Location = new System.Drawing.Point(0, 218);
            this.grpSeatConsumptionRules.Name = "grpSeatConsumptionRules";
            this.grpSeatConsumptionRules.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpSeatConsumptionRules.Size = new System.Drawing.Size(575, 211);
            this.grpSeatConsumptionRules.TextVisible = false;
            // 
            // lcRbConsumeSpecifiedSeats
            // 
            this.lcRbConsumeSpecifiedSeats.Control = this.rbConsumeSpecifiedSeats;
            this.lcRbConsumeSpecifiedSeats.Location = new System.Drawing.Point(0, 24);
            this.lcRbConsumeSpecifiedSeats.Name = "lcRbConsumeSpecifiedSeats";
            this.lcRbConsumeSpecifiedSeats.Size = new System.Drawing.Size(569, 24);
            this.lcRbConsumeSpecifiedSeats.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbConsumeSpecifiedSeats.TextVisible = false;
            // 
            // lcRbConsumeAll
            // 
            this.lcRbConsumeAll.Control = this.rbConsumeAll;
            this.lcRbConsumeAll.Location = new System.Drawing.Point(0, 0);
            this.lcRbConsumeAll.Name = "lcRbConsumeAll";
            this.lcRbConsumeAll.Size = new System.Drawing.Size(569, 24);
            this.lcRbConsumeAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbConsumeAll.TextVisible = false;
            // 
            // lcUxEntitlements
            // 
            this.lcUxEntitlements.Control = this.uxEntitlements;
            this.lcUxEntitlements.Location = new System.Drawing.Point(0, 48);
            this.lcUxEntitlements.Name = "lcUxEntitlements";
            this.lcUxEntitlements.Size = new System.Drawing.Size(569, 120);
            this.lcUxEntitlements.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            this.lcUxEntitlements.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxEntitlements.TextVisible = false;
            this.lcUxEntitlements.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcBtnApply
            // 
            this.lcBtnApply.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnApply.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnApply.Control = this.btnApply;
            this.lcBtnApply.Location = new System.Drawing.Point(0, 168);
            this.lcBtnApply.Name = "lcBtnApply";
            this.lcBtnApply.Size = new System.Drawing.Size(569, 27);
            this.lcBtnApply.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnApply.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 195);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(569, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcUxAssignCredential
            // 
            this.lcUxAssignCredential.Control = this.uxAssignCredential;
            this.lcUxAssignCredential.Location = new System.Drawing.Point(0, 134);
            this.lcUxAssignCredential.Name = "lcUxAssignCredential";
            this.lcUxAssignCredential.Size = new System.Drawing.Size(575, 84);
            resources.ApplyResources(this.lcUxAssignCredential, "lcUxAssignCredential");
            this.lcUxAssignCredential.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxAssignCredential.TextSize = new System.Drawing.Size(137, 13);
            // 
            // $this
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lcRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LeaActivationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.lcRoot)).EndInit();
            this.lcRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbConsumeSpecifiedSeats.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbConsumeAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnChangeActivationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTakeOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnTakeOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOwnershipExplanation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSupportIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSeatConsumptionRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbConsumeSpecifiedSeats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbConsumeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxEntitlements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxAssignCredential)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
