/*
 * Provides an options page for data rollup settings. On load it copies the sender and receiver
 * settings from an EnvironmentSettingsController into the controls, tracks edits through change
 * handlers, and writes them back in Save. Two flags drive the flow: any control change marks the
 * page dirty, and typing a hostname marks a registration as pending, which blocks Save until
 * registration finishes. Registration first checks the host and port by building a rollup URI. It
 * then fetches the server certificate asynchronously, asks the user to accept it and commits it as
 * trusted. Unregistering revokes all trusted console certificates at once and clears the hostname.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Configuration;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using TelemetryCategory = MELRERO.Telemetry.Protect.TelemetryCategory;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    ///     User options for data rollup settings.
    /// </summary>
    public sealed class DataRollupOptions : OptionsPageBase
    {
        /// <summary>
        /// Read in OnLoadAsync and written in Save. The parameterless constructor leaves it null,
        /// so loading or saving needs an instance built with the internal constructor.
        /// </summary>
        private readonly EnvironmentSettingsController _environmentSettings;

        /// <summary>
        ///     Flag for when settings have changed
        /// </summary>
        private bool _dataRollupUpdated;

        /// <summary>
        ///     Flag for when the target console is unregistered during the Rollup Sender Regiester process
        /// </summary>
        private bool _newRegistrationPending;

        /// <summary>
        ///     Standard constructor
        /// </summary>
        public DataRollupOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataRollupOptions"/> class.
        /// </summary>
        /// <param name="environmentSettings">The environment settings.</param>
        internal DataRollupOptions(EnvironmentSettingsController environmentSettings)
        {
            _environmentSettings = environmentSettings;
            InitializeComponent();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public bool Save()
        {
            // When no handler has marked the page dirty, nothing is written or published, and the
            // save counts as successful.
            if (!_dataRollupUpdated)
            {
                return true;
            }

            // A hostname was typed but registration never completed
            // (UpdateControlsAfterSuccessfulRegistration clears this flag). Returning false stops
            // the save so an unverified server name is not stored.
            if (_newRegistrationPending)
            {
                var message = FormResources.RollupSenderNotSaved;
                STMessageBox.Show(this, message, FormResources.Save);
                return false;
            }

            // The trimmed hostname is stored. Unregistering empties the box, so saving afterwards
            // writes an empty server name, and the next load then treats the console as not
            // registered.
            _environmentSettings.RollupServerName = txtRollupHostname.Text.Trim();
            _environmentSettings.RollupServerPort = (int) numRollupPort.Value;
            // Sending is on only if the box is checked and a server name exists. For example, a
            // checked box with a hostname of "   " trims to "" and yields false.
            _environmentSettings.UseRollupServer = chkEnableRollupSender.Checked &&
                                                   !string.IsNullOrEmpty(_environmentSettings.RollupServerName);
            // The designer limits the interval control to 10 through 10080 minutes, starting at
            // 10. A value of 60 gives a one-hour TimeSpan.
            _environmentSettings.RollupInterval = TimeSpan.FromMinutes(numRollupIntervalMinutes.Value);
            _environmentSettings.ReceiveRollupEnabled = chkAllowReceive.Checked;

            // Publishes a telemetry record of the saved choices. Only the send flag, the interval
            // and the receive flag are included, never the host or port. The interval uses the
            // invariant "c" format, so 60 minutes is sent as "01:00:00".
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Instrumentation,
                                                              "dataRollup.options",
                                                              new Dictionary<string, string>
                                                              {
                                                                  {
                                                                      "useRollupServer",
                                                                      _environmentSettings.UseRollupServer.ToString(CultureInfo.InvariantCulture)
                                                                  }
                                                                  ,
                                                                  {
                                                                      "rollupInterval",
                                                                      _environmentSettings.RollupInterval.ToString("c",
                                                                                                                 CultureInfo.InvariantCulture)
                                                                  }
                                                                  ,
                                                                  {
                                                                      "receiveRollupEnabled",
                                                                      _environmentSettings.ReceiveRollupEnabled.ToString(CultureInfo.InvariantCulture)
                                                                  }
                                                              }));
            return true;
        }

        /// <summary>
        /// Loads the option page settings.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            // A non-empty stored server name is what counts as registered. The send checkbox and
            // the lock state of the host and port fields are derived from it below.
            var usingRollupServer = _environmentSettings.UseRollupServer;
            chkEnableRollupSender.Checked = usingRollupServer;
            var isRegistered = !string.IsNullOrEmpty(_environmentSettings.RollupServerName);

            if (isRegistered)
            {
                lblRegistered.Text = string.Format(CultureInfo.CurrentCulture,
                                                   FormResources.TargetConsoleIsRegistered_1,
                                                   _environmentSettings.RollupServerName);
                lblRegistered.ApplyAffirmationStyle();
            }
            else
            {
                lblRegistered.Text = FormResources.TargetConsoleIsNotRegistered;
                lblRegistered.ApplyInfoStyle();
            }

            txtRollupHostname.Text = _environmentSettings.RollupServerName;
            numRollupPort.UpgradeValue(_environmentSettings.RollupServerPort);
            numRollupIntervalMinutes.UpgradeValue(_environmentSettings.RollupInterval.TotalMinutes);

            // A registered host and port are read-only until Edit or Unregister unlocks them.
            txtRollupHostname.Enabled = !isRegistered;
            numRollupPort.Enabled = !isRegistered;

            // Register stays disabled until the hostname text changes.
            // TxtRollupServerNameTextChanged is the only handler that can enable it from this
            // state.
            btnRegister.Enabled = false;
            btnUnregister.Enabled = isRegistered;
            btnEdit.Enabled = isRegistered;
            // Sending can only be toggled once a console is registered, and the interval is
            // editable only while sending is on.
            chkEnableRollupSender.Enabled = isRegistered;
            numRollupIntervalMinutes.Enabled = usingRollupServer;

            // The change handlers are attached only after the stored values are copied into the
            // controls, so the assignments above do not mark the page dirty or set a pending
            // registration.
            txtRollupHostname.TextChanged += TxtRollupServerNameTextChanged;
            numRollupPort.ValueChanged += NumRollupPortValueChanged;
            chkEnableRollupSender.CheckedChanged += ChkEnableRollupSenderCheckedChanged;
            numRollupIntervalMinutes.ValueChanged += NumRollupIntervalMinutesValueChanged;

            lcLblRegistered.ContentVisible = true;
            chkAllowReceive.CheckedChanged += ChkAllowReceiveChanged;
            chkAllowReceive.Checked = _environmentSettings.ReceiveRollupEnabled;
            // All of the loading work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
        }

        /// <inheritdoc />
        protected override void RestrictViewByLicense()
        {
        }

        /// <summary>
        ///     Accessor for valid data.  Used to prevent save operations if there is invalid data.
        /// </summary>
        internal bool IsValid()
        {
            DataRollupSettings settings;
            // The checks short-circuit in order, so the URI check and its error dialogs run only
            // when the page is dirty, sending is checked and the hostname is non-empty. A hostname
            // of spaces passes the empty check and then fails in IsRollupServerValid with a
            // warning dialog.
            return !_dataRollupUpdated || // does not roll up server configuration
                    !chkEnableRollupSender.Checked || // no longer sending roll up data
                    string.IsNullOrEmpty(txtRollupHostname.Text) || // no valid server name
                    IsRollupServerValid(out settings); // valid data rollup uri
        }

        /// <summary>
        /// Unlocks the hostname and port for editing.
        /// </summary>
        private void BtnEditClick(object sender, EventArgs e)
        {
            // Unlocks the host and port for re-entry and disables sending and the interval until a
            // new registration succeeds. The pending flag stays false until the hostname text
            // actually changes.
            txtRollupHostname.Enabled = true;
            numRollupPort.Enabled = true;
            btnRegister.Enabled = true;
            btnUnregister.Enabled = false;
            btnEdit.Enabled = false;
            chkEnableRollupSender.Enabled = false;
            numRollupIntervalMinutes.Enabled = false;
        }

        /// <summary>
        /// Opens the help to Data Rollup
        /// </summary>
        private void BtnHelpDataRollupClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.DataRollup);
        }

        /// <summary>
        /// Invokes a register of this Protect &lt;-&gt; Data Console connection on the far end.
        /// </summary>
        private async void BtnRegisterClick(object sender, EventArgs e)
        {
            // Disabling the button before awaiting prevents a second registration from starting
            // while the first is still in flight. Each failure path in TryRegisterAsync turns it
            // back on.
            btnRegister.Enabled = false;
            await TryRegisterAsync()
                .ConfigureAwait(true); // runs on the UI thread.
        }

        /// <summary>
        /// Removes trust in the console target
        /// </summary>
        private void BtnUnregisterClick(object sender, EventArgs e)
        {
            // ResetText raises TextChanged when the box held text. That handler then marks the
            // page dirty, clears the pending flag, disables Register and shows the
            // will-be-unregistered message.
            txtRollupHostname.Enabled = true;
            numRollupPort.Enabled = true;
            txtRollupHostname.ResetText();
            btnUnregister.Enabled = false;
            btnEdit.Enabled = false;
            chkEnableRollupSender.Enabled = false;
            numRollupIntervalMinutes.Enabled = false;
            // The revocation takes effect immediately rather than on Save, and it applies to every
            // trusted console certificate, not just the current host.
            TrustedConsoleCertificate.RevokeAll();
        }

        /// <summary>
        /// Signals changes made to this page's data.
        /// </summary>
        private void ChkAllowReceiveChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            _dataRollupUpdated = true;
        }

        /// <summary>
        /// Enables or disables interval fields depending on the checkbox value.
        /// Signals changes made to this page's data.
        /// </summary>
        private void ChkEnableRollupSenderCheckedChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            // The interval control follows the send checkbox, both here and in
            // UpdateControlsAfterSuccessfulRegistration.
            numRollupIntervalMinutes.Enabled = chkEnableRollupSender.Checked;
            _dataRollupUpdated = true;
        }

        /// <summary>
        /// Evaluates if the rollup server is a valid URI
        /// </summary>
        /// <param name="settings">server to publish</param>
        /// <returns>true / false, depending on if the server is valid</returns>
        private bool IsRollupServerValid(out DataRollupSettings settings)
        {
            // Whitespace-only input is rejected here before any URI is built. Like the failure
            // below, it shows an error dialog as a side effect, so callers get user feedback as
            // well as a false result.
            if (string.IsNullOrWhiteSpace(txtRollupHostname.Text))
            {
                var error = FormResources.DataRollupImportWarning;
                STMessageBox.ShowError(this, error, PropertiesController.GetApplicationName());
                settings = null;
                return false;
            }

            // On success, settings carries the host and port for the registration request.
            if (TryBuildDataRollupUri(out settings))
            {
                return true;
            }

            STMessageBox.ShowError(this, FormResources.InvalidDataRollupUri, PropertiesController.GetApplicationName());
            return false;
        }

        /// <summary>
        /// Signals changes made to this page's data.
        /// </summary>
        private void NumRollupIntervalMinutesValueChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            _dataRollupUpdated = true;
        }

        /// <summary>
        /// Signals changes made to this page's data.
        /// </summary>
        private void NumRollupPortValueChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            _dataRollupUpdated = true;
        }

        /// <summary>
        /// Attempts to create the Data Rollup URI from the hostname and port.
        /// </summary>
        private bool TryBuildDataRollupUri(out DataRollupSettings settings)
        {
            if (string.Equals(txtRollupHostname.Text.Trim(), IPAddress.None.ToString(),
                              StringComparison.OrdinalIgnoreCase))
            {
                settings = null;
                return false;
            }

            try
            {
                // Enabled is always true here because the settings describe a registration target,
                // not the saved send flag.
                var rollupSettings = new DataRollupSettings
                {
                    Enabled = true,
                    HostName = txtRollupHostname.Text.Trim(),
                    Port = (int) numRollupPort.Value
                };
                // The built URI is discarded; the call only tests whether the host and port form a
                // valid URI. Only UriFormatException maps to false, and any other exception
                // propagates.
                STEnvironment.BuildDataRollupUri(rollupSettings);
                settings = rollupSettings;
            }
            catch (UriFormatException)
            {
                settings = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Attempts to connect to the console target
        /// </summary>
        private async Task TryRegisterAsync()
        {
            DataRollupSettings settings;
            // The validation failure has already shown its error dialog, so the only work left
            // here is re-enabling Register.
            if (!IsRollupServerValid(out settings))
            {
                btnRegister.Enabled = true;
                return;
            }

            try
            {
                // Start the web service request that will retrieve the server certificate as a background task and move on
                using (X509Certificate2 serverCert = await DataRollupController.FindTrustAsync(settings)
                    .ConfigureAwait(true)) // runs on the UI thread.
                {
                    // The page may have been canceled while the certificate request was running,
                    // so the result is dropped without prompting the user.
                    if (Canceled)
                    {
                        btnRegister.Enabled = true;
                        return;
                    }

                    // A null certificate is reported with the same no-response message as a
                    // WebException, using the host and port that were tried.
                    if (serverCert == null)
                    {
                        var error = string.Format(CultureInfo.CurrentCulture, FormResources.NoResponseFromTarget_2, settings.HostName, settings.Port);
                        Trace.Out().Warning(error);
                        STMessageBox.ShowError(this, error, FormResources.Register);
                        btnRegister.Enabled = true;
                        return;
                    }

                    // If the certificate returned successfully show a dialog with the certificate's details for the user to confirm that it is valid
                    if (AcceptCertificatePresenter.PromptForUserAcceptance(FindForm(), serverCert))
                    {
                        TrustedConsoleCertificate.Commit(serverCert);
                        UpdateControlsAfterSuccessfulRegistration();
                    }
                    else // User rejected
                    {
                        btnRegister.Enabled = true;
                    }
                }
            }
            catch (WebException ex)
            {
                // Settings cannot be null here, because an exception can only arise after
                // IsRollupServerValid has succeeded.
                btnRegister.Enabled = true;
                Trace.Out().Error(ex);
                var error = string.Format(CultureInfo.CurrentCulture,
                                          FormResources.NoResponseFromTarget_2,
                                          settings.HostName, settings.Port);
                Trace.Out().Warning(error);
                STMessageBox.ShowError(this, error, FormResources.Register);
            }
        }

        /// <summary>
        /// Signals changes made to this page's data and toggles the ability to register the console target.
        /// </summary>
        private void TxtRollupServerNameTextChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            _dataRollupUpdated = true;
            // The pending flag uses an empty check, while the Register button uses a whitespace
            // check. Text of only spaces therefore sets pending but leaves Register disabled, so
            // Save returns false until the box is cleared or given a name.
            _newRegistrationPending = !string.IsNullOrEmpty(txtRollupHostname.Text);

            // Only want to be able to register if a hostname has been entered.
            var validHostname = !string.IsNullOrWhiteSpace(txtRollupHostname.Text);
            btnRegister.Enabled = validHostname;
            if (validHostname)
            {
                // While a new hostname is being typed, the registration label is hidden rather
                // than showing stale status.
                lcLblRegistered.ContentVisible = false;
                return;
            }

            // Empty text means the next Save will store no server name, and the label says so.
            lcLblRegistered.ContentVisible = true;
            lblRegistered.ApplyInfoStyle();
            lblRegistered.Text = FormResources.TargetConsoleWillBeUnregisteredOnSave;
        }

        /// <summary>
        /// Disables the registration controls and enables them allow unregistering
        /// </summary>
        private void UpdateControlsAfterSuccessfulRegistration()
        {
            // Mirrors the registered state set by OnLoadAsync: host and port are locked,
            // Unregister and Edit are available, and sending can be toggled.
            txtRollupHostname.Enabled = false;
            numRollupPort.Enabled = false;
            btnRegister.Enabled = false;
            btnUnregister.Enabled = true;
            btnEdit.Enabled = true;
            chkEnableRollupSender.Enabled = true;
            if (chkEnableRollupSender.Checked)
            {
                numRollupIntervalMinutes.Enabled = true;
            }

            lcLblRegistered.ContentVisible = true;
            lblRegistered.ApplyInfoStyle();
            // The trusted certificate is already committed, but the hostname reaches the settings
            // only through Save, which is why the label speaks of registering on save.
            lblRegistered.Text =
                string.Format(CultureInfo.CurrentCulture, FormResources.TargetConsoleWillBeRegisteredOnSave_1, txtRollupHostname.Text.Trim());
            // Clearing the flag is what lets Save proceed. Without it, Save would keep reporting
            // that the rollup sender was not saved.
            _newRegistrationPending = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DataRollupOptions));
            grpDataRollup = new STLayoutControl();
            chkEnableRollupSender = new STCheckBox();
            btnEdit = new STSimpleButton();
            lblRegistered = new STLabel();
            chkAllowReceive = new STCheckBox();
            btnHelp = new STHelpButton();
            numRollupIntervalMinutes = new STNumericUpDown();
            numRollupPort = new STNumericUpDown();
            txtRollupHostname = new STTextBox();
            btnRegister = new STSimpleButton();
            root = new STLayoutControlGroup();
            grpReceive = new STLayoutControlGroup();
            lcChkAllowReceive = new LayoutControlItem();
            grpSend = new STLayoutControlGroup();
            lcRollupPort = new LayoutControlItem();
            lcRollupHostname = new LayoutControlItem();
            lcRollupIntervalMinutes = new LayoutControlItem();
            lcBtnRegister = new LayoutControlItem();
            lcBtnEdit = new LayoutControlItem();
            lcChkEnableRollupSender = new LayoutControlItem();
            lcLblRegistered = new LayoutControlItem();
            lcHelp = new LayoutControlItem();
            btnUnregister = new STSimpleButton();
            lcBtnUnregister = new LayoutControlItem();
            ((ISupportInitialize)grpDataRollup).BeginInit();
            grpDataRollup.SuspendLayout();
            ((ISupportInitialize)chkEnableRollupSender.Properties).BeginInit();
            ((ISupportInitialize)chkAllowReceive.Properties).BeginInit();
            ((ISupportInitialize)numRollupIntervalMinutes.Properties).BeginInit();
            ((ISupportInitialize)numRollupPort.Properties).BeginInit();
            ((ISupportInitialize)txtRollupHostname.Properties).BeginInit();
            ((ISupportInitialize)root).BeginInit();
            ((ISupportInitialize)grpReceive).BeginInit();
            ((ISupportInitialize)lcChkAllowReceive).BeginInit();
            ((ISupportInitialize)grpSend).BeginInit();
            ((ISupportInitialize)lcRollupPort).BeginInit();
            ((ISupportInitialize)lcRollupHostname).BeginInit();
            ((ISupportInitialize)lcRollupIntervalMinutes).BeginInit();
            ((ISupportInitialize)lcBtnRegister).BeginInit();
            ((ISupportInitialize)lcBtnEdit).BeginInit();
            ((ISupportInitialize)lcChkEnableRollupSender).BeginInit();
            ((ISupportInitialize)lcLblRegistered).BeginInit();
            ((ISupportInitialize)lcHelp).BeginInit();
            ((ISupportInitialize)lcBtnUnregister).BeginInit();
            SuspendLayout();

            // grpDataRollup
            grpDataRollup.AllowCustomization = false;
            grpDataRollup.Controls.Add(btnUnregister);
            grpDataRollup.Controls.Add(chkEnableRollupSender);
            grpDataRollup.Controls.Add(btnEdit);
            grpDataRollup.Controls.Add(lblRegistered);
            grpDataRollup.Controls.Add(chkAllowReceive);
            grpDataRollup.Controls.Add(btnHelp);
            grpDataRollup.Controls.Add(numRollupIntervalMinutes);
            grpDataRollup.Controls.Add(numRollupPort);
            grpDataRollup.Controls.Add(txtRollupHostname);
            grpDataRollup.Controls.Add(btnRegister);
            resources.ApplyResources(grpDataRollup, "grpDataRollup");
            grpDataRollup.Name = "grpDataRollup";
            grpDataRollup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(325, 433, 1054, 475);
            grpDataRollup.Root = root;

            // chkEnableRollupSender
            chkEnableRollupSender.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkEnableRollupSender, "chkEnableRollupSender");
            chkEnableRollupSender.Name = "chkEnableRollupSender";
            chkEnableRollupSender.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkEnableRollupSender.Properties.Caption = resources.GetString("chkEnableRollupSender.Properties.Caption");
            chkEnableRollupSender.StyleController = grpDataRollup;

            // btnEdit
            btnEdit.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnEdit, "btnEdit");
            btnEdit.Name = "btnEdit";
            btnEdit.StyleController = grpDataRollup;
            btnEdit.Click += BtnEditClick;

            // lblRegistered
            resources.ApplyResources(lblRegistered, "lblRegistered");
            lblRegistered.Name = "lblRegistered";
            lblRegistered.StyleController = grpDataRollup;

            // chkAllowReceive
            chkAllowReceive.AutoSizeInLayoutControl = true;
            chkAllowReceive.CausesValidation = false;
            resources.ApplyResources(chkAllowReceive, "chkAllowReceive");
            chkAllowReceive.Name = "chkAllowReceive";
            chkAllowReceive.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkAllowReceive.Properties.AutoWidth = true;
            chkAllowReceive.Properties.Caption = resources.GetString("chkAllowReceive.Properties.Caption");
            chkAllowReceive.StyleController = grpDataRollup;

            // btnHelp
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.AutoWidthInLayoutControl = true;
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = grpDataRollup;
            btnHelp.Click += BtnHelpDataRollupClick;

            // numRollupIntervalMinutes
            resources.ApplyResources(numRollupIntervalMinutes, "numRollupIntervalMinutes");
            numRollupIntervalMinutes.Name = "numRollupIntervalMinutes";
            numRollupIntervalMinutes.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            numRollupIntervalMinutes.Properties.IsFloatValue = false;
            numRollupIntervalMinutes.Properties.Mask.EditMask = resources.GetString("numRollupIntervalMinutes.Properties.Mask.EditMask");
            numRollupIntervalMinutes.Properties.MaxValue = new decimal(new int[] { 10080, 0, 0, 0 });
            numRollupIntervalMinutes.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            numRollupIntervalMinutes.StyleController = grpDataRollup;
            numRollupIntervalMinutes.Value = 10d;

            // numRollupPort
            resources.ApplyResources(numRollupPort, "numRollupPort");
            numRollupPort.Name = "numRollupPort";
            numRollupPort.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            numRollupPort.Properties.IsFloatValue = false;
            numRollupPort.Properties.Mask.EditMask = resources.GetString("numRollupPort.Properties.Mask.EditMask");
            numRollupPort.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("numRollupPort.Properties.Mask.UseMaskAsDisplayFormat");
            numRollupPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            numRollupPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numRollupPort.StyleController = grpDataRollup;
            numRollupPort.Value = 3121d;

            // txtRollupHostname
            resources.ApplyResources(txtRollupHostname, "txtRollupHostname");
            txtRollupHostname.MaxLength = 0;
            txtRollupHostname.Name = "txtRollupHostname";
            txtRollupHostname.StyleController = grpDataRollup;
            txtRollupHostname.UseSystemPasswordChar = false;

            // btnRegister
            btnRegister.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnRegister, "btnRegister");
            btnRegister.Name = "btnRegister";
            btnRegister.StyleController = grpDataRollup;
            btnRegister.Click += BtnRegisterClick;

            // root
            root.AppearanceGroup.FontStyleDelta = (FontStyle)resources.GetObject("root.AppearanceGroup.FontStyleDelta");
            root.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(root, "root");
            root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            root.Items.AddRange(new BaseLayoutItem[] { grpReceive, grpSend, lcHelp });
            root.Name = "Root";
            root.Size = new Size(526, 384);

            // grpReceive
            resources.ApplyResources(grpReceive, "grpReceive");
            grpReceive.Items.AddRange(new BaseLayoutItem[] { lcChkAllowReceive });
            grpReceive.Location = new Point(0, 221);
            grpReceive.Name = "grpReceive";
            grpReceive.Size = new Size(508, 123);

            // lcChkAllowReceive
            lcChkAllowReceive.Control = chkAllowReceive;
            lcChkAllowReceive.Location = new Point(0, 0);
            lcChkAllowReceive.Name = "lcChkAllowReceive";
            lcChkAllowReceive.Size = new Size(484, 77);
            lcChkAllowReceive.TextSize = new Size(0, 0);
            lcChkAllowReceive.TextVisible = false;

            // grpSend
            resources.ApplyResources(grpSend, "grpSend");
            grpSend.Items.AddRange(new BaseLayoutItem[]
            {
                lcRollupPort, lcRollupHostname, lcRollupIntervalMinutes, lcBtnRegister, lcBtnEdit,
                lcChkEnableRollupSender, lcLblRegistered, lcBtnUnregister
            });
            grpSend.Location = new Point(0, 25);
            grpSend.Name = "grpSend";
            grpSend.Size = new Size(508, 196);

            // lcRollupPort
            lcRollupPort.Control = numRollupPort;
            lcRollupPort.Location = new Point(254, 0);
            lcRollupPort.Name = "lcRollupPort";
            lcRollupPort.Size = new Size(230, 42);
            resources.ApplyResources(lcRollupPort, "lcRollupPort");
            lcRollupPort.TextAlignMode = TextAlignModeItem.AutoSize;
            lcRollupPort.TextLocation = Locations.Top;
            lcRollupPort.TextSize = new Size(90, 13);
            lcRollupPort.TextToControlDistance = 5;

            // lcRollupHostname
            lcRollupHostname.Control = txtRollupHostname;
            lcRollupHostname.Location = new Point(0, 0);
            lcRollupHostname.Name = "lcRollupHostname";
            lcRollupHostname.Size = new Size(254, 42);
            resources.ApplyResources(lcRollupHostname, "lcRollupHostname");
            lcRollupHostname.TextAlignMode = TextAlignModeItem.AutoSize;
            lcRollupHostname.TextLocation = Locations.Top;
            lcRollupHostname.TextSize = new Size(205, 13);
            lcRollupHostname.TextToControlDistance = 5;

            // lcRollupIntervalMinutes
            lcRollupIntervalMinutes.Control = numRollupIntervalMinutes;
            lcRollupIntervalMinutes.Location = new Point(0, 110);
            lcRollupIntervalMinutes.Name = "lcRollupIntervalMinutes";
            lcRollupIntervalMinutes.Size = new Size(484, 40);
            resources.ApplyResources(lcRollupIntervalMinutes, "lcRollupIntervalMinutes");
            lcRollupIntervalMinutes.TextLocation = Locations.Top;
            lcRollupIntervalMinutes.TextSize = new Size(161, 13);

            // lcBtnRegister
            lcBtnRegister.BestFitWeight = 1000;
            lcBtnRegister.ContentVertAlignment = VertAlignment.Bottom;
            lcBtnRegister.Control = btnRegister;
            resources.ApplyResources(lcBtnRegister, "lcBtnRegister");
            lcBtnRegister.Location = new Point(0, 42);
            lcBtnRegister.Name = "lcBtnRegister";
            lcBtnRegister.Size = new Size(79, 27);
            lcBtnRegister.TextAlignMode = TextAlignModeItem.AutoSize;
            lcBtnRegister.TextSize = new Size(0, 0);
            lcBtnRegister.TextToControlDistance = 0;
            lcBtnRegister.TextVisible = false;

            // lcBtnEdit
            lcBtnEdit.Control = btnEdit;
            lcBtnEdit.Location = new Point(158, 42);
            lcBtnEdit.Name = "lcBtnEdit";
            lcBtnEdit.Size = new Size(326, 27);
            lcBtnEdit.TextSize = new Size(0, 0);
            lcBtnEdit.TextVisible = false;

            // lcChkEnableRollupSender
            lcChkEnableRollupSender.Control = chkEnableRollupSender;
            lcChkEnableRollupSender.Location = new Point(0, 86);
            lcChkEnableRollupSender.Name = "lcChkEnableRollupSender";
            lcChkEnableRollupSender.Size = new Size(484, 24);
            lcChkEnableRollupSender.TextSize = new Size(0, 0);
            lcChkEnableRollupSender.TextVisible = false;

            // lcLblRegistered
            lcLblRegistered.Control = lblRegistered;
            lcLblRegistered.Location = new Point(0, 69);
            lcLblRegistered.Name = "lcLblRegistered";
            lcLblRegistered.Size = new Size(484, 17);
            lcLblRegistered.TextSize = new Size(0, 0);
            lcLblRegistered.TextVisible = false;

            // lcHelp
            lcHelp.BestFitWeight = 10;
            lcHelp.ContentHorzAlignment = HorzAlignment.Far;
            lcHelp.ContentVertAlignment = VertAlignment.Top;
            lcHelp.Control = btnHelp;
            resources.ApplyResources(lcHelp, "lcHelp");
            lcHelp.Location = new Point(0, 0);
            lcHelp.Name = "lcHelp";
            lcHelp.Size = new Size(508, 25);
            lcHelp.TextSize = new Size(0, 0);
            lcHelp.TextVisible = false;

            // btnUnregister
            btnUnregister.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnUnregister, "btnUnregister");
            btnUnregister.Name = "btnUnregister";
            btnUnregister.StyleController = grpDataRollup;
            btnUnregister.Click += BtnUnregisterClick;

            // lcBtnUnregister
            lcBtnUnregister.Control = btnUnregister;
            lcBtnUnregister.Location = new Point(79, 42);
            lcBtnUnregister.Name = "lcBtnUnregister";
            lcBtnUnregister.Size = new Size(79, 27);
            lcBtnUnregister.TextAlignMode = TextAlignModeItem.AutoSize;
            lcBtnUnregister.TextSize = new Size(0, 0);
            lcBtnUnregister.TextToControlDistance = 0;
            lcBtnUnregister.TextVisible = false;

            // DataRollupOptions
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpDataRollup);
            Name = "DataRollupOptions";
            ((ISupportInitialize)grpDataRollup).EndInit();
            grpDataRollup.ResumeLayout(false);
            ((ISupportInitialize)chkEnableRollupSender.Properties).EndInit();
            ((ISupportInitialize)chkAllowReceive.Properties).EndInit();
            ((ISupportInitialize)numRollupIntervalMinutes.Properties).EndInit();
            ((ISupportInitialize)numRollupPort.Properties).EndInit();
            ((ISupportInitialize)txtRollupHostname.Properties).EndInit();
            ((ISupportInitialize)root).EndInit();
            ((ISupportInitialize)grpReceive).EndInit();
            ((ISupportInitialize)lcChkAllowReceive).EndInit();
            ((ISupportInitialize)grpSend).EndInit();
            ((ISupportInitialize)lcRollupPort).EndInit();
            ((ISupportInitialize)lcRollupHostname).EndInit();
            ((ISupportInitialize)lcRollupIntervalMinutes).EndInit();
            ((ISupportInitialize)lcBtnRegister).EndInit();
            ((ISupportInitialize)lcBtnEdit).EndInit();
            ((ISupportInitialize)lcChkEnableRollupSender).EndInit();
            ((ISupportInitialize)lcLblRegistered).EndInit();
            ((ISupportInitialize)lcHelp).EndInit();
            ((ISupportInitialize)lcBtnUnregister).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose when it is non-null.
        /// </summary>
        private IContainer components;
        private STTextBox txtRollupHostname;
        /// <summary>
        /// The designer limits the port to 1 through 65535, with 3121 as the initial value. Save
        /// casts it to int.
        /// </summary>
        private STNumericUpDown numRollupPort;
        /// <summary>
        /// Holds the send interval in whole minutes: the designer sets IsFloatValue to false, with
        /// a range of 10 through 10080.
        /// </summary>
        private STNumericUpDown numRollupIntervalMinutes;
        private STSimpleButton btnRegister;
        private STHelpButton btnHelp;
        private STLayoutControl grpDataRollup;
        private STLayoutControlGroup root;
        private LayoutControlItem lcHelp;
        private LayoutControlItem lcRollupIntervalMinutes;
        private LayoutControlItem lcBtnRegister;
        private LayoutControlItem lcRollupPort;
        private LayoutControlItem lcRollupHostname;
        private STCheckBox chkAllowReceive;
        private STLayoutControlGroup grpReceive;
        private LayoutControlItem lcChkAllowReceive;
        private STLayoutControlGroup grpSend;
        private STLabel lblRegistered;
        /// <summary>
        /// Its ContentVisible property hides the registration label while a new hostname is typed.
        /// The label is shown again after load, after unregistering, and after a successful
        /// registration.
        /// </summary>
        private LayoutControlItem lcLblRegistered;
        private STSimpleButton btnEdit;
        private LayoutControlItem lcBtnEdit;
        private STCheckBox chkEnableRollupSender;
        private LayoutControlItem lcChkEnableRollupSender;
        /// <summary>
        /// Clears the hostname and revokes trust. It is enabled only while a console is registered.
        /// </summary>
        private STSimpleButton btnUnregister;
        private LayoutControlItem lcBtnUnregister;
    }
}
