using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TimeEdit = DevExpress.XtraEditors.TimeEdit;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.Protect.Forms.DistributionServers;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy
{
    /// <summary>
    ///     The user control used for editing agent settings.
    /// </summary>
    public sealed partial class EditAgentSettings : STUserControl
    {
        /// <summary>
        /// This port is shown when the policy has no listening port.
        /// </summary>
        private const int DefaultPort = 4155;
        private readonly ICredentialController _credentialController;
        private EnvelopedCmsUserCredential _initialProxyCredential;
        private Policy _policy;
        private bool _proxyCredentialDirty;

        /// <summary>
        ///     Creates a new instance of the <see cref="EditAgentSettings"/> form.
        /// </summary>
        public EditAgentSettings()
        {
            InitializeComponent();

            // Call only after InitializeComponent.
            SetControlLimits();

            // Set the radio button properties
            rbCheckInDays.Properties.RadioGroupIndex = rbCheckInMinutes.Properties.RadioGroupIndex = 1;
            rbVendor.Properties.RadioGroupIndex = rbDistributionServer.Properties.RadioGroupIndex = 2;
            rbIPRange.Properties.RadioGroupIndex = rbSelectedDistributionServer.Properties.RadioGroupIndex = 3;

            cmbEngineXMLDistSvrs.SelectedIndexChanged += CmbEngineXMLDistSvrsSelectedIndexChanged;
            // In the designer no controller is created, and LoadAsync needs one, so it must not be
            // called at design time.
            if (!this.IsActuallyDesignMode())
                _credentialController = CredentialController.Create();
        }

        /// <summary>
        /// Gets a value indicating whether this form has dirty credentials.
        /// </summary>
        /// <returns>True if any credentials are dirty, false otherwise.</returns>
        internal bool AreCredentialsDirty => _proxyCredentialDirty;

        /// <summary>
        ///     Gets the policy being modified.
        /// </summary>
        /// <returns>A Policy object populated by user settings.</returns>
        internal Policy Policy => _policy;

        /// <summary>
        ///     Gets the updated proxy credential.
        /// </summary>
        /// <returns>The credential to use for the proxy.</returns>
        internal EnvelopedCmsUserCredential ProxyCredential => uxInternetProxy.SelectedCredential;

        /// <summary>
        /// A listening port is stored only when this box is checked. Otherwise the policy port is
        /// null.
        /// </summary>
        private bool UserInputtedAgentListeningPort => chkAgentListens.Checked;

        /// <inheritdoc />
        protected override Task OnLoadAsync()
        {
            // License-driven visibility is applied only at run time.
            return this.IsActuallyDesignMode() ? Task.CompletedTask : ToggleLicensingAsync();
        }

        /// <summary>
        ///     Loads the form managing the given policy.
        /// </summary>
        /// <param name="policy">The policy to edit.</param>
        /// <param name="dataModel">The data model used for centralized/embedded distribution servers.</param>
        internal async Task LoadAsync(Policy policy, DistributionServerModel dataModel)
        {
            _policy = policy;

            chkCloudSync.Checked = policy.UseDelegatePolicyUri;
            chkDisplayTrayIcon.Checked = policy.DisplayToolTray;
            chkAllowManualScanning.Checked = policy.AllowManualScanning;
            chkAllowStopScan.Checked = policy.AllowUserCancelActions;
            numMaxLogSize.UpgradeValue(policy.MaxLogSize);
            // This must come after _policy is assigned, because InsertLoggingLevel reads
            // _policy.LoggingLevel.
            InsertLoggingLevel();

            // Distribution server control
            // Begin adding servers to combo box control.
            cmbEngineXMLDistSvrs.Enabled = true;
            // BeginUpdate/EndUpdate brackets the refill so the combo does not redraw for each
            // item.
            cmbEngineXMLDistSvrs.BeginUpdate();

            // Clear items and repopulate
            cmbEngineXMLDistSvrs.Items.Clear();

            // Insert servers from data model
            foreach (var server in dataModel.Servers)
                cmbEngineXMLDistSvrs.Items.Add(new DistributionServerItem(server));

            // Finished adding to the combo box
            cmbEngineXMLDistSvrs.EndUpdate();

            // If combobox is empty, disable combo box, otherwise set combo box to first item.
            if (dataModel.Servers.IsEmpty())
                cmbEngineXMLDistSvrs.Enabled = false;
            else
                cmbEngineXMLDistSvrs.SelectedIndex = 0;

            // The IP-range option is usable only when IP ranges exist, and its caption then tells
            // the user why it is disabled.
            var hasIpRanges = dataModel.IPRanges.AnyFast();
            rbIPRange.Enabled = hasIpRanges;
            rbIPRange.Text = hasIpRanges ? FormResources.ByAgentIPRange : FormResources.ByAgentIPRangeRequiresIPRange;

            // The proxy credential is looked up per policy by its Uid, for Protect usage.
            var credentialUsageKey = CredentialUsageKey.Create(_credentialController.UserCertificateManagerAdapter.GetForService(), UserCredentialUsageType.Protect, policy.Uid);
            // ConfigureAwait(true) keeps the continuation on the UI thread, because controls are
            // touched afterwards.
            var credential = await _credentialController.FindAsync(credentialUsageKey, CancellationToken.None).ConfigureAwait(true);
            _initialProxyCredential = credential;
            
            // This depends on _policy and _initialProxyCredential, so it must run last.
            await LoadCommunicationsControlsAsync().ConfigureAwait(true);
        }

        /// <summary>
        ///     Saves the form to a new policy.
        /// </summary>
        /// <returns>Whether or not the policy was saved.</returns>
        internal bool Save()
        {
            //Validate parameters
            if (_policy == null)
                return true;

            // When validation fails, Save writes nothing. The change handlers may already have
            // written some values into the policy while the user edited.
            if (!ValidateControls())
                return false;

            // Configure Check-in values.
            if (rbCheckInMinutes.Checked)
            {
                // Interval mode clears the schedule fields, so the policy holds values for one
                // mode only.
                _policy.CheckInChoice = CheckInOption.Interval;
                _policy.CheckInDays = null;
                _policy.CheckInTime = null;
                _policy.CheckInMinutes = (int)numCheckInMinutes.Value;
                _policy.CheckInRandomMinutes = (int)numDistributeOverMinutes.Value;
            }
            else
            {
                // Schedule mode clears the interval minutes, but the spread-over value is kept in
                // both modes.
                _policy.CheckInChoice = CheckInOption.Schedule;
                _policy.CheckInDays = (int)numCheckinDays.Value;
                _policy.CheckInTime = dtpCheckInTime.Time.TimeOfDay;
                _policy.CheckInMinutes = null;
                _policy.CheckInRandomMinutes = (int)numDistributeOverMinutes.Value;
            }

            // Configure Communications tab.
            _policy.ListeningPort = UserInputtedAgentListeningPort ? (int)numPort.Value : (int?)null;

            // If neither location radio is checked, the download choice and server id keep their
            // previous values.
            if (rbVendor.Checked)
            {
                // Vendor.
                _policy.EngineDistributionServerId = null;
                _policy.EngineDownloadChoice = DataEngineDownloadOption.Vendor;
            }
            else if (rbDistributionServer.Checked)
            {
                if (rbSelectedDistributionServer.Checked)
                {
                    // Distribution server from list.
                    _policy.EngineDownloadChoice = DataEngineDownloadOption.DistributionServerList;
                    // The server id is taken from the current combo selection only in list mode.
                    // IP-range mode stores no id.
                    _policy.EngineDistributionServerId = PolicyPresenter.GetDistributionServerSelection(cmbEngineXMLDistSvrs);
                }
                else if (rbIPRange.Checked)
                {
                    // Distribution server from IP Range.
                    _policy.EngineDownloadChoice = DataEngineDownloadOption.DistributionServerIPRange;
                    _policy.EngineDistributionServerId = null;
                }
            }

            _policy.UseVendorAsBackup = chkAllowDownloadFromInternet.Checked;

            // Configure Agent Interaction options.
            _policy.DisplayToolTray = chkDisplayTrayIcon.Checked;
            _policy.AllowManualScanning = chkAllowManualScanning.Checked;
            _policy.AllowUserCancelActions = chkAllowStopScan.Checked;

            // Logging settings.
            _policy.MaxLogSize = (int)numMaxLogSize.Value;

            // The cast assumes a logging item is selected. InsertLoggingLevel always fills the
            // list and preselects an item.
            var cbiLoggingLevel = (ComboBoxItem<AgentLoggingLevel>)cmbLoggingLevel.SelectedItem;
            _policy.LoggingLevel = cbiLoggingLevel.Value;

            return true;
        }

        /// <summary>
        ///     Validates the controls have valid settings.
        /// </summary>
        /// <returns>Returns true if valid, false otherwise.</returns>
        internal bool ValidateControls()
        {
            var sb = new StringBuilder();

            // If LA optional setting is configured validate it.
            if (UserInputtedAgentListeningPort)
            {
                // Communication Port.
                var port = (int)numPort.Value;
                // Listening ports are limited to the TCP range of 1 to 65535. This check applies
                // only when the agent listens.
                if ((port < 1) || (port > 65535))
                    sb.AppendLine(FormResources.ListeningPortRange);
            }

            // Messages are collected first, so every failure is shown in one dialog.
            if (sb.Length > 0)
            {
                STMessageBox.ShowError(this, sb.ToString(), PropertiesController.GetApplicationName());
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Enables the numeric up downs when the radio button are checked,
        ///     disables them when unchecked.
        /// </summary>
        private void CheckInIntervalCheckedChanged()
        {
            // Only the inputs of the active check-in mode are editable.
            numCheckInMinutes.Enabled = rbCheckInMinutes.Checked;
            numCheckinDays.Enabled = rbCheckInDays.Checked;
            dtpCheckInTime.Enabled = rbCheckInDays.Checked;
        }

        /// <summary>
        ///     Event handler triggered when the radio buttons for the choice
        ///     of how often the Agent should check-in are checked or unchecked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void CheckInIntervalCheckedChanged(object sender, EventArgs e)
        {
            CheckInIntervalCheckedChanged();
        }

        /// <summary>
        ///     Event handler for the agent listens checkbox.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ChkAgentListensCheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as STCheckBox;

            if (checkBox != null)
            {
                // Enable/disable the port number text box when the check box is checked/unchecked
                numPort.Enabled = checkBox.Checked;
                // Unchecking clears the port on the policy immediately, not only on Save.
                if (!checkBox.Checked)
                    _policy.ListeningPort = null;
            }
        }

        /// <summary>
        ///     Event handler for the cloud sync check box.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ChkCloudSyncCheckedChanged(object sender, EventArgs e)
        {
            var isChecked = chkCloudSync.Checked;
            
            // The policy is written only when the value actually differs.
            if (_policy.UseDelegatePolicyUri != isChecked)
                _policy.UseDelegatePolicyUri = isChecked;
        }

        /// <summary>
        ///     Event handler triggered when the checked state for the check box used to display the tool tray on the agent changes.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ChkDisplayTrayIconCheckedChanged(object sender, EventArgs e)
        {
            // Enable the check boxes when the first one is checked
            var enabled = chkDisplayTrayIcon.Checked;

            // The user-scan options depend on the tray icon and are disabled without it. Their
            // checked state is still saved.
            chkAllowManualScanning.Enabled = enabled;
            chkAllowStopScan.Enabled = enabled;
        }

        /// <summary>
        ///     Event handler raised when the custom data engine index is changed.
        ///     Updates the text of the data engine radio button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void CmbEngineXMLDistSvrsSelectedIndexChanged(object sender, EventArgs e)
        {
            var distributionServer = PolicyPresenter.GetDistributionServerSelection(cmbEngineXMLDistSvrs);

            // The policy's server id follows the combo only while "selected server" mode is
            // active, and only after a policy is loaded.
            if (_policy != null
                && _policy.EngineDistributionServerId != distributionServer
                && rbDistributionServer.Checked
                && rbSelectedDistributionServer.Checked)
            {
                _policy.EngineDistributionServerId = distributionServer;
            }
        }

        /// <summary>
        ///     Sets the policy's check in time for when the agent should check in when used in Schedule mode.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DtpCheckInTimeValueChanged(object sender, EventArgs e)
        {
            var time = dtpCheckInTime.Time.TimeOfDay;
            if (_policy.CheckInTime != time)
                _policy.CheckInTime = time;
        }

        /// <summary>
        ///     Event handler for toggling the engine composite ListView and radio buttons when 
        ///     one or both have been clicked.
        /// </summary>
        private void EngineAndXmlCheckedChanged()
        {
            // This assures that at least one engine will be shown as checked when this
            // function is triggered.
            if (cmbEngineXMLDistSvrs.SelectedIndex < 0 && cmbEngineXMLDistSvrs.Items.Count > 0)
                cmbEngineXMLDistSvrs.SelectedIndex = 0;
        }

        /// <summary>
        ///     Event handler for toggling the engine composite ListView and radio buttons when 
        ///     one or both have been clicked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void EngineAndXMLCheckedChanged(object sender, EventArgs e)
        {
            EngineAndXmlCheckedChanged();
        }
        
        /// <summary>
        ///     Adds each of the logging level types available to the combo box.
        /// </summary>
        private void InsertLoggingLevel()
        {
            cmbLoggingLevel.BeginUpdate();
            cmbLoggingLevel.Items.Clear();

            cmbLoggingLevel.Items.Add(new ComboBoxItem<AgentLoggingLevel>(FormResources.All, AgentLoggingLevel.Verbose));
            cmbLoggingLevel.Items.Add(new ComboBoxItem<AgentLoggingLevel>(FormResources.Basic, AgentLoggingLevel.Normal));
            // Normal is selected first as the fallback, before the policy's own level is applied.
            cmbLoggingLevel.SelectIndexWithValue(AgentLoggingLevel.Normal);

            // set the selected item to the from the policy
            cmbLoggingLevel.SelectIndexWithValue(_policy.LoggingLevel);
            cmbLoggingLevel.EndUpdate();
        }

        /// <summary>
        ///     Wraps instance state in order to support changing the selected index of DistributionServerSelection combo box.
        /// </summary>
        private async Task LoadCommunicationsControlsAsync()
        {
            // Change handlers are detached while controls are filled from the policy, so that
            // setting their values here does not write back into the policy. Without this, loading
            // would also mark the proxy credential dirty. The finally block reattaches them even
            // if loading the credentials throws.
            try
            {
                // Pause change handlers while we update the UI.
                numDistributeOverMinutes.ValueChanged -= NumDistributeOverMinutesValueChanged;
                numCheckInMinutes.ValueChanged -= NumCheckInMinutesValueChanged;
                uxInternetProxy.SelectedCredentialChanged -= UxInternetProxySelectedCredentialChanged;

                PolicyPresenter.SetDistributionServerSelection(cmbEngineXMLDistSvrs, _policy.EngineDistributionServerId);

                EngineAndXmlCheckedChanged();

                SetCommunicationsAppearance();
                await SetProxyCredentialsAsync().ConfigureAwait(true);
                SetDistributionServerSelection();
            }
            finally
            {
                numDistributeOverMinutes.ValueChanged += NumDistributeOverMinutesValueChanged;
                numCheckInMinutes.ValueChanged += NumCheckInMinutesValueChanged;
                uxInternetProxy.SelectedCredentialChanged += UxInternetProxySelectedCredentialChanged;
            }
        }

        /// <summary>
        ///     Updates the amount of days for how often the agent should check in when in 
        ///     Schedule mode.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void NumCheckinDaysValueChanged(object sender, EventArgs e)
        {
            var value = (int)numCheckinDays.Value;
            if (_policy.CheckInDays != value)
                _policy.CheckInDays = value;
        }

        /// <summary>
        ///     Updates the amount of time to wait before checking in when in interval mode.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void NumCheckInMinutesValueChanged(object sender, EventArgs e)
        {
            var value = (int)numCheckInMinutes.Value;
            if (_policy.CheckInMinutes != value)
                _policy.CheckInMinutes = value;

            // The spread-over time can never exceed the check-in interval. For example, an
            // interval of 60 caps the spread at 60, so a spread of 240 no longer fits. The current
            // value is re-applied against the new maximum.
            numDistributeOverMinutes.Maximum = value;
            numDistributeOverMinutes.UpgradeValue(numDistributeOverMinutes.Value);
        }

        /// <summary>
        ///     Changes the amount of time to wait to check in when in interval mode.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void NumDistributeOverMinutesValueChanged(object sender, EventArgs e)
        {
            var value = (int)numDistributeOverMinutes.Value;
            if (_policy.CheckInRandomMinutes != value)
                _policy.CheckInRandomMinutes = value;
        }

        /// <summary>
        ///     Updates the amount of storage in mb to store the agent log.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void NumMaxLogSizeValueChanged(object sender, EventArgs e)
        {
            var value = (int)numMaxLogSize.Value;
            if (_policy.MaxLogSize != value)
                _policy.MaxLogSize = value;
        }

        /// <summary>
        ///     Enables the distribution server list when the radio button is checked, disables it when
        ///     the radio button is unchecked
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void SelectedDistributionServerCheckedChanged(object sender, EventArgs e)
        {
            // Enables the distribution server list
            if (rbSelectedDistributionServer.Checked)
                cmbEngineXMLDistSvrs.Enabled = true;
            else
                cmbEngineXMLDistSvrs.Enabled = false;
        }

        /// <summary>
        ///     Sets the check-in controls from the policy.
        /// </summary>
        private void SetCommunicationsAppearance()
        {
            switch (_policy.CheckInChoice)
            {
                case CheckInOption.Default:
                    rbCheckInMinutes.Checked = true;
                    // With no explicit choice, the panel uses interval mode: the policy's minutes
                    // or 60, with a spread of 10.
                    numCheckInMinutes.Value = numDistributeOverMinutes.Maximum = _policy.CheckInMinutes ?? 60;
                    numDistributeOverMinutes.Value = 10;
                    break;

                case CheckInOption.Interval:
                    rbCheckInMinutes.Checked = true;

                    // Keep the interval within the limits of the control.
                    if (_policy.CheckInMinutes < numCheckInMinutes.Minimum)
                        _policy.CheckInMinutes = (int)numCheckInMinutes.Minimum;
                    else if (_policy.CheckInMinutes > numCheckInMinutes.Maximum)
                        _policy.CheckInMinutes = (int)numCheckInMinutes.Maximum;

                    // The spread maximum follows the interval, matching the rule kept in
                    // NumCheckInMinutesValueChanged. The interval falls back to 60 when the policy
                    // has none.
                    numCheckInMinutes.Value = numDistributeOverMinutes.Maximum = _policy.CheckInMinutes ?? 60;
                    if (_policy.CheckInRandomMinutes.HasValue)
                        numDistributeOverMinutes.UpgradeValue(_policy.CheckInRandomMinutes.Value);
                    break;

                case CheckInOption.Schedule:
                    rbCheckInDays.Checked = true;
                    if (!_policy.CheckInDays.HasValue)
                        _policy.CheckInDays = 1;

                    numCheckinDays.UpgradeValue(_policy.CheckInDays.Value);
                    if (_policy.CheckInTime.HasValue)
                    {
                        var today = DateTime.Today;
                        var time = _policy.CheckInTime.Value;
                        // Only the time of day matters. Today's date and UTC kind are
                        // placeholders, and Save reads back only TimeOfDay.
                        dtpCheckInTime.Time = new DateTime(today.Year, today.Month, today.Day, time.Hours, time.Minutes, time.Seconds, DateTimeKind.Utc);
                    }

                    // Schedule mode has no interval to bound the spread, so the full 999-minute
                    // limit set in SetControlLimits is restored.
                    numDistributeOverMinutes.Maximum = 999;
                    if (_policy.CheckInRandomMinutes.HasValue)
                        numDistributeOverMinutes.UpgradeValue(_policy.CheckInRandomMinutes.Value);
                    break;
            }

            // Enabled state is synced once here, because setting Checked above may not raise a
            // change when the value is unchanged.
            CheckInIntervalCheckedChanged();
        }

        /// <summary>
        /// Sets the limit on the controls.
        /// </summary>
        private void SetControlLimits()
        {
            numCheckInMinutes.Minimum = 10; // 10 Min
            numCheckInMinutes.Maximum = 600; // 10 Hours

            numCheckinDays.Minimum = 1;
            numCheckinDays.Maximum = 15;

            numDistributeOverMinutes.Minimum = 1;
            numDistributeOverMinutes.Maximum = 999;

            numPort.Minimum = 1;
            numPort.Maximum = 65535;

            numMaxLogSize.Maximum = 50;
        }

        /// <summary>
        ///     Sets the download location controls from the policy.
        /// </summary>
        private void SetDistributionServerSelection()
        {
            // With no distribution servers, vendor download is forced and the server options are
            // locked. The policy's stored choice is ignored here.
            if (cmbEngineXMLDistSvrs.Items.Count == 0)
            {
                // No distribution servers, only the vendor is available.
                rbVendor.Checked = true;
                rbDistributionServer.Enabled = false;
                pnlDistributionServerSettings.Enabled = false;
            }
            else if (_policy.EngineDownloadChoice == DataEngineDownloadOption.Vendor)
            {
                rbVendor.Checked = true;
                pnlDistributionServerSettings.Enabled = false;
            }
            else if (_policy.EngineDownloadChoice == DataEngineDownloadOption.DistributionServerList)
            {
                rbDistributionServer.Checked = true;
                rbSelectedDistributionServer.Checked = true;
                pnlDistributionServerSettings.Enabled = true;
            }
            else if (_policy.EngineDownloadChoice == DataEngineDownloadOption.DistributionServerIPRange)
            {
                rbDistributionServer.Checked = true;
                rbIPRange.Checked = true;
                pnlDistributionServerSettings.Enabled = true;
            }

            // The internet-backup flag is loaded in every branch, including the vendor-only case.
            chkAllowDownloadFromInternet.Checked = _policy.UseVendorAsBackup;
        }

        /// <summary>
        ///     Sets the listening port and proxy credential controls from the policy.
        /// </summary>
        private async Task SetProxyCredentialsAsync()
        {
            numPort.ConfigureForNetworkPort();
            if (_policy.ListeningPort.HasValue)
            {
                chkAgentListens.Checked = true;
                numPort.UpgradeValue(_policy.ListeningPort.Value);
            }
            else
            {
                // When the agent does not listen, the port box shows the default but stays
                // disabled, and the policy port stays null.
                numPort.UpgradeValue(DefaultPort);
                numPort.Enabled = false;
                chkAgentListens.Checked = false;
            }

            // This runs while SelectedCredentialChanged is detached, so showing the stored
            // credential never sets _proxyCredentialDirty. Only a later user selection does.
            await uxInternetProxy.SetCredentialsAndSelectAsync(_initialProxyCredential, CancellationToken.None).ConfigureAwait(true);
        }

        private async Task ToggleLicensingAsync()
        {
            // CloudSync
            lcChkCloudSync.SetVisibility(PermittedViews.IsCloudSyncVisible);

            // Visibility comes from the user's permitted views. When visible, the box is enabled
            // only if remote sync is configured. When hidden, it is forced off, and the
            // check-changed handler writes false into the policy.
            if (lcChkCloudSync.Visible)
            {
                chkCloudSync.Enabled = await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(true);
            }
            else
            {
                chkCloudSync.Checked = false;
                chkCloudSync.Enabled = false;
            }
        }

        private void TxtPortValueChanged(object sender, EventArgs e)
        {
            var value = (int)numPort.Value;
            if (_policy.ListeningPort != value)
                _policy.ListeningPort = value;
        }

        /// <summary>
        /// Marks the proxy credential as dirty.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void UxInternetProxySelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            // Any user selection marks the credential dirty. The flag is never reset in this
            // control.
            _proxyCredentialDirty = true;
        }

        /// <summary>
        /// Enables the panel for modifying distribution and IP range options if the 
        /// distribution server check box is checked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void VendorOrDistributionServerCheckedChanged(object sender, EventArgs e)
        {
            // The server panel is usable only when vendor download is not chosen.
            pnlDistributionServerSettings.Enabled = !rbVendor.Checked;
        }
    }
}
