/*
 * Shows a modal dialog for editing one managed machine: general fields, scheduler and RDP ports,
 * connection method, assigned credential, email owner, administrator and report recipients, plus a
 * chart of recent patch scan results. The internal constructor stores the machine and its details
 * object. ShowEditor records the global scheduler port default and then opens the dialog, so that
 * value is already set when OnLoadAsync runs. OnLoadAsync starts three lookups at once, adjusts
 * the layout to the client's permissions, waits for all three, and then fills the controls. Saving
 * copies the control values back into the same details object, persists it, updates the credential
 * usage and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.Reports;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using Machine = MELRERO.UI.Controllers.Machines.Machine;

namespace MELRERO.Protect.Forms.MachineProperties
{
    /// <summary>
    /// Allows editing the properties of a machine
    /// </summary>
    internal sealed class MachinePropertiesEditor : STForm
    {
        /// <summary>
        /// The standard RDP port, shown when the machine details carry no RdpPort of their own.
        /// </summary>
        private const int DefaultRdpPort = 3389;
        private readonly ICredentialController _credentialController;
        private readonly Machine _machine;
        private readonly ManagedMachineDetails _machineDetails;
        /// <summary>
        /// Set only by ShowEditor. It is shown as the global port and seeds the custom port box
        /// when the machine has no port of its own. It stays 0 if the dialog is opened any other
        /// way.
        /// </summary>
        private int _schedulerPortDefault;
        private STLabel lblMachineName;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STLabel lblMachineDomain;
        private STRadioButton rbSchedulerPortCustom;
        private STRadioButton rbSchedulerPortGlobal;
        private STTextBox txtAsset;
        private STTextBox txtCustomerName;
        private STTextBox txtGenDescription;
        private STLabel txtLastPatchScan;
        private STTextBox txtDriveLetter;
        private STTextBox txtLocation;
        private ReportConfiguration emailOptions;
        private ChartControl patchTrend;
        private STNumericUpDown numSchCustom;
        private STLabel lblSchDefault;
        private STNumericUpDown numRdpPort;
        private AssignCredential uxCredential;
        private STComboBox cmbMachineOwner;
        private STComboBox cmbMachineAdmin;
        private STComboBox cboCriticality;
        private STTabControl navMachineProperties;
        private XtraTabPage tpGeneral;
        private XtraTabPage tpEmail;
        private XtraTabPage tpStatistics;
        private STLayoutControl pnlGeneral;
        private STLayoutControlGroup grpGeneral;
        private LayoutControlItem lcTxtLastPatchScan;
        private LayoutControlItem lcTxtGenDescription;
        private LayoutControlItem lcTxtLocation;
        private LayoutControlItem lcTxtCustomerName;
        private LayoutControlItem lcCboCriticality;
        private LayoutControlItem lcTxtAsset;
        private LayoutControlItem lcTxtDriveLetter;
        private LayoutControlItem lcNumRdpPort;
        private LayoutControlItem lcUxCredential;
        private STLayoutControlGroup gpSchedulerPort;
        private LayoutControlItem lcNumSchCustom;
        private LayoutControlItem lcLblSchDefault;
        private LayoutControlItem lcRbSchedulerPortCustom;
        private LayoutControlItem lcRbSchedulerPortGlobal;
        private STLayoutControl pnlMachineProperties;
        private STLayoutControlGroup layoutControlGroup3;
        private LayoutControlItem lcMachineName;
        private LayoutControlItem lcDomain;
        private LayoutControlItem lcNavMachineProperties;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnSave;
        private EmptySpaceItem emptySpaceItem3;
        private STLayoutControl pnlEmail;
        private STLayoutControlGroup grpEmail;
        private LayoutControlItem lcMachineOwner;
        private LayoutControlItem lcMachineAdmin;
        private LayoutControlItem lcEmailOptions;
        private STTextBox txtCustom1;
        private LayoutControlItem lcTxtCustom1;
        private STTextBox txtCustom3;
        private STTextBox txtCustom2;
        private LayoutControlItem lcTxtCustom2;
        private LayoutControlItem lcTxtCustom3;
        private EmptySpaceItem emptySpaceItem1;
        private STTextBox txtAssignedGroup;
        private LayoutControlItem lcTxtAssignedGroup;
        private STComboBox cmbConnectionMethod;
        private LayoutControlItem lcCmbConnectionMethod;
        private STHelpButton btnHelp;
        private LayoutControlItem lcBtnHelp;
        private STLinkLabel lnkHelpMeChooseConnectionMethod;
        private LayoutControlItem lcLnkHelpMeChooseConnectionMethod;
        private STFlyoutPanel fpHelpMeChooseConnectionMethod;

        /// <summary>
        /// Chains to the private constructor so the controls exist and handlers are wired before
        /// the machine, details and credential controller are stored.
        /// </summary>
        internal MachinePropertiesEditor(Machine machine, ManagedMachineDetails details)
            : this()
        {
            _machine = machine;
            _machineDetails = details;
            _credentialController = CredentialController.Create();
        }

        /// <summary>
        /// Builds the controls and wires the buttons. Both radio buttons share one handler, so
        /// either change re-evaluates which port control is enabled.
        /// </summary>
        private MachinePropertiesEditor()
        {
            InitializeComponent();
            btnCancel.Click += BtnCloseClick;
            btnSave.Click += BtnSaveClick;
            rbSchedulerPortCustom.CheckedChanged += OptSchedulePortCheckedChanged;
            rbSchedulerPortGlobal.CheckedChanged += OptSchedulePortCheckedChanged;
        }

        /// <summary>
        /// Overrides the form's async load. Data for three areas is fetched concurrently while
        /// permission-based layout changes run, and controls are filled only after every fetch has
        /// finished.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            pnlEmail.BackColor = pnlGeneral.BackColor = STPanel.DefaultPanelColor;

            // The credential usage is keyed by the current user's certificate, the
            // machine-credential usage type and the machine's ManagedMachineId.
            var key = CredentialUsageKey.Create(_credentialController.UserCertificateManagerAdapter.GetCurrent(), UserCredentialUsageType.MachineCredentials, _machine.ManagedMachineId);
            // The tasks start here but are not awaited until after the layout work below, so that
            // work overlaps the fetches.
            var findCredUsageAsync = _credentialController.FindAsync(key, CancellationToken.None);
            var findRecipientsAsync = RecipientController.FindEmailRecipientsAsync();
            var findStatsAsync = ChartController.FindTenRecentPatchScanResultsAsync(_machine);

            // Canceled is set from Dispose, so a dialog closed during loading stops before
            // touching its controls. It is checked again after the await.
            if (Canceled)
                return;

            // Without deploy permission, the scheduler port group and all its items are disabled
            // and hidden, and the email tab is removed.
            if (! ClientPermissions.CanDeploy)
            {
                gpSchedulerPort.Enabled = false;
                gpSchedulerPort.SetVisibility(false);
                rbSchedulerPortGlobal.Enabled = false;
                rbSchedulerPortCustom.Enabled = false;
                lcRbSchedulerPortCustom.SetVisibility(false);
                lcRbSchedulerPortGlobal.SetVisibility(false);
                numSchCustom.Enabled = false;
                lcNumSchCustom.SetVisibility(false);
                lblSchDefault.Enabled = false;
                lcLblSchDefault.SetVisibility(false);
                navMachineProperties.RemovePage(tpEmail);
            }
            // The RDP port row is shown only when the branding enables the RDP feature.
            lcNumRdpPort.SetVisibility(Branding.Features.Rdp);
            btnCancel.Enabled = true;

            if (!ClientPermissions.CanScan)
            {
                lcTxtLastPatchScan.SetVisibility(false);
                lcTxtDriveLetter.SetVisibility(false);
            }

            // The connection method row needs either scan or deploy permission.
            lcCmbConnectionMethod.SetVisibility(ClientPermissions.CanScanOrDeploy);

            emailOptions.BindOwner(_machineDetails);
            // ConfigureAwait(true) resumes on the UI thread, which the control updates below
            // require.
            await Task.WhenAll(findRecipientsAsync, findCredUsageAsync, findStatsAsync).ConfigureAwait(true);

            if (Canceled)
                return;

            // The recipients list feeds both the report configuration and the owner and
            // administrator combos. The credential is selected last and awaited so that load
            // completes only after it is set.
            LoadEmailSettingsInternal(findRecipientsAsync.Result);
            UpdateViewFromManagedMachinesEntity(findRecipientsAsync.Result);
            Display(findStatsAsync.Result, patchTrend);
            await SelectCredentialAsync(findCredUsageAsync.Result).ConfigureAwait(true);
        }

        /// <summary>
        /// Enables the main panel once the form is shown.
        /// </summary>
        protected override Task OnShownAsync()
        {
            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }


        /// <summary>
        /// Fills the fixed combo items and resource-based captions. The combos must be populated
        /// before SelectIndexWithValue in UpdateViewFromManagedMachinesEntity can match a stored
        /// value.
        /// </summary>
        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            
            // The group caption embeds the branded company name into a localized format string.
            gpSchedulerPort.Text = String.Format(CultureInfo.CurrentCulture, FormResources.SchedulerPort_1, Branding.Branded.CopyrightCompanyName);
            numRdpPort.ConfigureForNetworkPort();
            GetHelpProvider().Register(this, 404);

            // The Unknown criticality is listed under the "None" caption. A machine saved with no
            // selection gets Unknown.
            cboCriticality.BeginUpdate();
            cboCriticality.ClearItems();
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.None, MachineCriticality.Unknown));
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.Critical, MachineCriticality.Critical));
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.High, MachineCriticality.High));
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.Medium, MachineCriticality.Medium));
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.Low, MachineCriticality.Low));
            cboCriticality.Add(new ComboBoxItem<MachineCriticality>(FormResources.Ignore, MachineCriticality.Ignore));
            cboCriticality.EndUpdate();

            cmbConnectionMethod.BeginUpdate();
            cmbConnectionMethod.Items.Clear();
            cmbConnectionMethod.Items.Add(new ComboBoxItem<ConnectionMethod>(FormResources.IpAddress, ConnectionMethod.IpAddress));
            cmbConnectionMethod.Items.Add(new ComboBoxItem<ConnectionMethod>(FormResources.FullyQualifiedDomainName, ConnectionMethod.FullyQualifiedDomainName));
            cmbConnectionMethod.EndUpdate();
            // The flyout's more-info link opens its own help topic, separate from the one
            // registered for the form.
            fpHelpMeChooseConnectionMethod.SetMoreInfoLinkAction(() => HelpController.ShowHelp(431));
        }

        protected override void ToggleUIWhileLoading(bool enabled)
        {
            pnlMachineProperties.Enabled = enabled;
        }

        /// <summary>
        /// The default must be stored before ShowDialog, because loading reads it during the
        /// dialog's display.
        /// </summary>
        internal void ShowEditor(IWin32Window owner, int schedulerPortDefault)
        {
            _schedulerPortDefault = schedulerPortDefault;

            ShowDialog(owner);
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new ShowHelpMessage(HelpIndex));
        }

        /// <summary>
        /// Close runs only after the machine save and the credential usage update have both
        /// completed.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            await SaveManageMachineAsync(CancellationToken.None).ConfigureAwait(true);
            Close();
        }

        private void ContactsReceived(IList<EmailRecipient> result)
        {
            emailOptions.SetRecipients(result);
        }

        /// <summary>
        /// The email tab is shown for every machine that is not a Linux machine.
        /// </summary>
        private bool DetermineIfEmailTabShouldBeVisible()
        {
            return _machine.IsLinuxMachine() == false;
        }

        /// <summary>
        /// Redraws the chart from the model. The title depends on how many points the first series
        /// has: 0 gives the no-scans text, 1 gives the first-result text, and for example 7 gives
        /// the trend text formatted with 7. The model must contain at least three series, because
        /// indexes 0 to 2 are styled unconditionally.
        /// </summary>
        private static void Display(ChartModel model, ChartControl control)
        {
            control.BeginInit();

            control.ResetToDefault();

            string titleText;
            switch (model.Series[0].Count)
            {
                case 0:
                    titleText = FormResources.NoPatchScansForThisMachine;
                    break;
                case 1:
                    titleText = FormResources.FirstPatchScanResult;
                    break;
                default:
                    titleText = String.Format(CultureInfo.CurrentCulture, FormResources.ChartPatchTrend_1, model.Series[0].Count);
                    break;
            }
            control.Titles[0].Text = titleText;

            foreach (var stPoints in model.Series)
            {
                // Each model series becomes a line series with a qualitative argument scale, so
                // point labels act as categories rather than being parsed as dates or numbers.
                var series = ChartExtensions.CreateDefaultSeries(String.Empty, ViewType.Line);
                foreach (var stPoint in stPoints)
                {
                    series.Points.Add(new SeriesPoint(stPoint.Label, new[] { stPoint.YValue }));
                }
                series.ArgumentScaleType = ScaleType.Qualitative;
                control.Series.Add(series);
            }

            // The series position fixes its meaning: 0 is installed patches, 1 is missing patches
            // and 2 is missing product levels. Each gets its own legend text and colour.
            control.Series[0].LegendText = FormResources.PatchesInstalled;
            control.Series[0].View.Color = STUserLookAndFeel.PatchBreakDownFoundPatch;

            control.Series[1].LegendText = FormResources.MissingPatches;
            control.Series[1].View.Color = STUserLookAndFeel.PatchBreakDownMissingPatch;

            control.Series[2].LegendText = FormResources.MissingProductLevels;
            control.Series[2].View.Color = STUserLookAndFeel.PatchBreakDownMissingProductLevel;
            control.EndInit();
        }

        /// <summary>
        /// Keeps the connection-method flyout anchored when the form is resized.
        /// </summary>
        private void FormResize(object sender, EventArgs e)
        {
            fpHelpMeChooseConnectionMethod.SetLocation();
        }

        private void LnkHelpMeChooseConnectionMethodClick(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            fpHelpMeChooseConnectionMethod.ShowPopup();
        }

        /// <summary>
        /// Binds the recipients together with the Windows report list and hides the control's own
        /// close button.
        /// </summary>
        private void LoadEmailSettingsInternal(IList<EmailRecipient> details)
        {
            emailOptions.Bind(details, ReportPresenter.GetWindowsReports());
            emailOptions.HideCloseButton();
         }

        /// <summary>
        /// Rebuilds the owner and administrator combos while keeping the current selections. Index
        /// 0 is always a blank entry, so SelectedIndex &gt; 0 means a real recipient is chosen and
        /// its id is kept. With no current choice, the ids stored in the machine details are used
        /// instead. For example, after a new contact is added, an owner with id 12 is reselected at
        /// whatever index it now has.
        /// </summary>
        private void LoadMachineOwnerAdmin(IEnumerable<EmailRecipient> availableRecipients)
        {
            cmbMachineOwner.BeginUpdate();
            cmbMachineAdmin.BeginUpdate();
            // Every item after the blank entry is assumed to be a ComboBoxItem<int> holding a
            // recipient id.
            var machineAdminId = cmbMachineAdmin.SelectedIndex > 0 ? ((ComboBoxItem<int>)cmbMachineAdmin.Items[cmbMachineAdmin.SelectedIndex]).Value : 0;
            var machineOwnerId = cmbMachineOwner.SelectedIndex > 0 ? ((ComboBoxItem<int>)cmbMachineOwner.Items[cmbMachineOwner.SelectedIndex]).Value : 0;
            cmbMachineOwner.ClearItems();
            cmbMachineAdmin.ClearItems();
            cmbMachineOwner.Add(String.Empty);
            cmbMachineAdmin.Add(String.Empty);
            // System recipients are skipped, and names are sorted with a logical comparer so that
            // numbered names order naturally.
            foreach (var emailRecipient in availableRecipients.Where(r => r.IsSystem == false).OrderBy(r => r.Name, LogicalStringComparer.Default))
            {
                var item = new ComboBoxItem<int>(Map.GetEmailRecipientName(emailRecipient), emailRecipient.Id);
                int added;
                // Groups can only be administrators. Individual recipients go into both combos.
                if (! emailRecipient.IsGroup)
                {
                    added = cmbMachineOwner.Add(item);
                    if (machineOwnerId > 0 && item.Value == machineOwnerId)
                    {
                        cmbMachineOwner.SelectedIndex = added;
                    }
                    else if (machineOwnerId == 0 && _machineDetails.MachineOwner != null && _machineDetails.MachineOwner.EmailRecipientId == item.Value)
                    {
                        cmbMachineOwner.SelectedIndex = added;
                    }
                }
                added = cmbMachineAdmin.Add(item);
                if (machineAdminId > 0 && item.Value == machineAdminId)
                {
                    cmbMachineAdmin.SelectedIndex = added;
                }
                else if (machineAdminId == 0 && _machineDetails.MachineAdministrator != null && _machineDetails.MachineAdministrator.EmailRecipientId == item.Value)
                {
                    cmbMachineAdmin.SelectedIndex = added;
                }
            }

            cmbMachineOwner.EndUpdate();
            cmbMachineAdmin.EndUpdate();
            // Both combos are disabled when they hold nothing but the blank entry.
            cmbMachineAdmin.Enabled = cmbMachineOwner.Enabled = cmbMachineOwner.Items.Count > 1;
        }

        /// <summary>
        /// Exactly one of the global label and the custom number box is enabled, matching the
        /// checked radio button.
        /// </summary>
        private void OptSchedulePortCheckedChanged(object sender, EventArgs e)
        {
            lblSchDefault.Enabled = rbSchedulerPortGlobal.Checked;
            numSchCustom.Enabled = rbSchedulerPortCustom.Checked;
        }

        /// <summary>
        /// A newly created contact changes the recipient set, so both the report recipients and the
        /// owner and administrator combos are rebuilt. Nothing happens if creation returns null.
        /// </summary>
        private async void ReportConfigOnNewContactClick(object sender, EventArgs e)
        {
            var ec = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (ec != null)
            {
                ContactsReceived(ec);
                LoadMachineOwnerAdmin(ec);
            }
        }

        /// <summary>
        /// Editing a contact refreshes only the report recipients. The owner and administrator
        /// combos are not rebuilt here.
        /// </summary>
        private async void ReportConfigOnPropertiesClick(object sender, EventArgs e)
        {
            var ecs = await RecipientPresenter.EditPropertiesAsync(this, emailOptions.SelectedContact).ConfigureAwait(true);
            if (ecs != null)
            {
                ContactsReceived(ecs);
            }
        }

        /// <summary>
        /// Writes control values into the shared details object, saves it, then updates the
        /// credential usage. Criticality falls back to Unknown and connection method to IpAddress
        /// when nothing is selected.
        /// </summary>
        private async Task SaveManageMachineAsync(CancellationToken cancellationToken)
        {
            var criticality = cboCriticality.GetSelectedComboBoxItemValue<MachineCriticality>() ?? MachineCriticality.Unknown;
            var connMethod = cmbConnectionMethod.GetSelectedComboBoxItemValue<ConnectionMethod>() ?? ConnectionMethod.IpAddress;
            // Optional fields are trimmed, and blank or whitespace-only text is stored as null.
            // Asset tags, customer, description and location are stored exactly as typed.
            _machineDetails.AssignedGroup = String.IsNullOrWhiteSpace(txtAssignedGroup.Text) ? null : txtAssignedGroup.Text.Trim();
            _machineDetails.AssetTags = txtAsset.Text;
            _machineDetails.Criticality = (Int16)criticality;
            _machineDetails.Customer = txtCustomerName.Text;
            _machineDetails.Custom1 = String.IsNullOrWhiteSpace(txtCustom1.Text) ? null : txtCustom1.Text.Trim();
            _machineDetails.Custom2 = String.IsNullOrWhiteSpace(txtCustom2.Text) ? null : txtCustom2.Text.Trim();
            _machineDetails.Custom3 = String.IsNullOrWhiteSpace(txtCustom3.Text) ? null : txtCustom3.Text.Trim();
            _machineDetails.Description = txtGenDescription.Text;
            _machineDetails.DeploymentDrive = String.IsNullOrWhiteSpace(txtDriveLetter.Text) ? null : txtDriveLetter.Text.Trim();
            _machineDetails.Location = txtLocation.Text;
            // The RDP port is always written, even when its row is hidden by branding.
            _machineDetails.RdpPort = (Int32)numRdpPort.Value;
            _machineDetails.ConnectionMethod = connMethod;
            // A selected administrator replaces any existing one through remove-then-add. The
            // blank entry yields null, which removes an existing administrator.
            var machineAdmin = cmbMachineAdmin.GetSelectedValueAsInt32();
            if (machineAdmin != null)
            {

                _machineDetails.RemoveMachineAdmin();
                _machineDetails.AddMachineAdmin(machineAdmin.Value);
            }
            else
            {
                if (_machineDetails.MachineAdministrator != null)
                    _machineDetails.RemoveMachineAdmin();
            }

            // The owner follows the same replace-or-remove rule as the administrator.
            var machineOwner = cmbMachineOwner.GetSelectedValueAsInt32();
            if (machineOwner != null)
            {

                _machineDetails.RemoveMachineOwner();
                _machineDetails.AddMachineOwner(machineOwner.Value);
            }
            else
            {
                if (_machineDetails.MachineOwner != null)
                    _machineDetails.RemoveMachineOwner();
            }
            // Null means the machine uses the global scheduler port. Otherwise the custom value,
            // limited to 1 to 65535, is stored.
            _machineDetails.SchedulerPort = rbSchedulerPortGlobal.Checked ? null : (Int32?)numSchCustom.Value;
            // The machine record is saved before the credential usage is changed. If the save
            // throws, the usage is left as it was.
            await _machineDetails.SaveAsync().ConfigureAwait(true);
        
            await UpdateCredentialUsagesAsync(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Fills the credential picker and selects the credential found during load.
        /// </summary>
        private Task SelectCredentialAsync(EnvelopedCmsUserCredential credential)
        {
            return uxCredential.SetCredentialsAndSelectAsync(credential, CancellationToken.None);
        }

        /// <summary>
        /// Shows the latest patch scan date, or the no-scans text when the machine is null or has
        /// no date.
        /// </summary>
        private void SetLastPatchScanDate()
        {
            txtLastPatchScan.Text = _machine?.LatestPatchScanDate.HasValue == true ? _machine.LatestPatchScanDate.Value.ToGeneralDateString() : FormResources.NoScans;
        }

        /// <summary>
        /// A cleared credential removes the current user's machine-credential usage for this
        /// machine. Otherwise a usage linking the credential's Uid to the user's subject key
        /// identifier is added or replaced, with the access type derived from the credential for
        /// that user. Here the key uses the details' Id.
        /// </summary>
        private async Task UpdateCredentialUsagesAsync(CancellationToken cancellationToken)
        {
            var user = _credentialController.UserCertificateManagerAdapter.GetCurrent();
            var selectedCredential = uxCredential.SelectedCredential;
            if (selectedCredential == null)
            {
                var key = CredentialUsageKey.Create(user, UserCredentialUsageType.MachineCredentials, _machineDetails.Id);
                await _credentialController.RemoveUsageAsync(key, cancellationToken).ConfigureAwait(true);
            }
            else
            {
                var usage = UserCredentialUsage.Create(selectedCredential.Uid, user.SubjectKeyIdentifier, UserCredentialUsageType.MachineCredentials, _machineDetails.Id);
                await _credentialController.AddOrReplaceUsageAsync(usage, selectedCredential.ToAccessType(user), cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Copies the details into the controls. It must run after SetResources has filled the
        /// combos and after _schedulerPortDefault has been set.
        /// </summary>
        private void UpdateViewFromManagedMachinesEntity(IList<EmailRecipient> emailDetails)
        {
            tpEmail.PageVisible = DetermineIfEmailTabShouldBeVisible();
            rbSchedulerPortGlobal.Checked = true;
            lblSchDefault.Text = _schedulerPortDefault.ToString(CultureInfo.CurrentCulture);
            lblMachineName.Text = _machineDetails.Name;
            lblMachineDomain.Text = _machineDetails.Domain;
            SetLastPatchScanDate();
            // The radio buttons follow whether the machine has its own scheduler port. Their
            // CheckedChanged handler then sets which port control is enabled.
            rbSchedulerPortGlobal.Checked = !_machineDetails.SchedulerPort.HasValue;
            rbSchedulerPortCustom.Checked = !rbSchedulerPortGlobal.Checked;
            txtLocation.Text = _machineDetails.Location;
            txtGenDescription.Text = _machineDetails.Description;
            txtAsset.Text = _machineDetails.AssetTags;
            txtCustomerName.Text = _machineDetails.Customer;
            txtAssignedGroup.Text = _machineDetails.AssignedGroup;
            txtCustom1.Text = _machineDetails.Custom1;
            txtCustom2.Text = _machineDetails.Custom2;
            txtCustom3.Text = _machineDetails.Custom3;
            // For example, with no machine port and a default of 5120, the global option is
            // checked and the disabled custom box shows 5120 ready for editing.
            numSchCustom.Value = _machineDetails.SchedulerPort ?? _schedulerPortDefault;
            txtDriveLetter.Text = _machineDetails.DeploymentDrive;
            // Falls back to the standard RDP port when none is stored.
            numRdpPort.Value = _machineDetails.RdpPort ?? DefaultRdpPort;
            // With no stored criticality, no item is selected here, so saving without a choice
            // stores Unknown.
            if (_machineDetails.Criticality.HasValue)
            {
                cboCriticality.SelectIndexWithValue((MachineCriticality) _machineDetails.Criticality.Value);
            }
            cmbConnectionMethod.SelectIndexWithValue(_machineDetails.ConnectionMethod);
            // Owner and administrator are loaded last. With no current combo selection, the ids
            // come from the details.
            LoadMachineOwnerAdmin(emailDetails);
        }

        /// <summary>
        /// SetCanceled runs before base disposal so any pending load continuation sees Canceled and
        /// returns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a root group holding the name, domain, help button, tab control and
        /// buttons, and the general, email and statistics tabs. Port boxes accept 1 to 65535. Save
        /// is the AcceptButton, Cancel is the CancelButton returning DialogResult.Cancel, and
        /// Resize repositions the flyout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MachinePropertiesEditor));
            lblMachineName = new STLabel();
            pnlMachineProperties = new STLayoutControl();
            btnHelp = new STHelpButton();
            btnSave = new STSimpleButton();
            btnCancel = new STSimpleButton();
            lblMachineDomain = new STLabel();
            navMachineProperties = new STTabControl();
            tpGeneral = new XtraTabPage();
            pnlGeneral = new STLayoutControl();
            lnkHelpMeChooseConnectionMethod = new STLinkLabel();
            cmbConnectionMethod = new STComboBox();
            txtCustom3 = new STTextBox();
            txtCustom2 = new STTextBox();
            numSchCustom = new STNumericUpDown();
            rbSchedulerPortCustom = new STRadioButton();
            lblSchDefault = new STLabel();
            rbSchedulerPortGlobal = new STRadioButton();
            txtLastPatchScan = new STLabel();
            txtAsset = new STTextBox();
            txtDriveLetter = new STTextBox();
            uxCredential = new AssignCredential();
            numRdpPort = new STNumericUpDown();
            txtGenDescription = new STTextBox();
            txtCustomerName = new STTextBox();
            txtLocation = new STTextBox();
            cboCriticality = new STComboBox();
            txtCustom1 = new STTextBox();
            txtAssignedGroup = new STTextBox();
            grpGeneral = new STLayoutControlGroup();
            lcTxtLastPatchScan = new LayoutControlItem();
            lcTxtGenDescription = new LayoutControlItem();
            lcTxtLocation = new LayoutControlItem();
            lcTxtCustomerName = new LayoutControlItem();
            lcCboCriticality = new LayoutControlItem();
            lcTxtAsset = new LayoutControlItem();
            lcTxtDriveLetter = new LayoutControlItem();
            lcNumRdpPort = new LayoutControlItem();
            lcUxCredential = new LayoutControlItem();
            lcTxtCustom1 = new LayoutControlItem();
            lcTxtCustom2 = new LayoutControlItem();
            lcTxtCustom3 = new LayoutControlItem();
            lcTxtAssignedGroup = new LayoutControlItem();
            gpSchedulerPort = new STLayoutControlGroup();
            lcNumSchCustom = new LayoutControlItem();
            lcLblSchDefault = new LayoutControlItem();
            lcRbSchedulerPortCustom = new LayoutControlItem();
            lcRbSchedulerPortGlobal = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcCmbConnectionMethod = new LayoutControlItem();
            lcLnkHelpMeChooseConnectionMethod = new LayoutControlItem();
            tpEmail = new XtraTabPage();
            pnlEmail = new STLayoutControl();
            emailOptions = new ReportConfiguration();
            cmbMachineOwner = new STComboBox();
            cmbMachineAdmin = new STComboBox();
            grpEmail = new STLayoutControlGroup();
            lcMachineOwner = new LayoutControlItem();
            lcMachineAdmin = new LayoutControlItem();
            lcEmailOptions = new LayoutControlItem();
            tpStatistics = new XtraTabPage();
            patchTrend = new ChartControl();
            layoutControlGroup3 = new STLayoutControlGroup();
            lcMachineName = new LayoutControlItem();
            lcNavMachineProperties = new LayoutControlItem();
            lcBtnCancel = new LayoutControlItem();
            lcBtnSave = new LayoutControlItem();
            emptySpaceItem3 = new EmptySpaceItem();
            lcBtnHelp = new LayoutControlItem();
            lcDomain = new LayoutControlItem();
            fpHelpMeChooseConnectionMethod = new STFlyoutPanel();
            ((ISupportInitialize)pnlMachineProperties).BeginInit();
            pnlMachineProperties.SuspendLayout();
            ((ISupportInitialize)navMachineProperties).BeginInit();
            navMachineProperties.SuspendLayout();
            tpGeneral.SuspendLayout();
            ((ISupportInitialize)pnlGeneral).BeginInit();
            pnlGeneral.SuspendLayout();
            ((ISupportInitialize)lnkHelpMeChooseConnectionMethod.Properties).BeginInit();
            ((ISupportInitialize)cmbConnectionMethod.Properties).BeginInit();
            ((ISupportInitialize)txtCustom3.Properties).BeginInit();
            ((ISupportInitialize)txtCustom2.Properties).BeginInit();
            ((ISupportInitialize)numSchCustom.Properties).BeginInit();
            ((ISupportInitialize)rbSchedulerPortCustom.Properties).BeginInit();
            ((ISupportInitialize)rbSchedulerPortGlobal.Properties).BeginInit();
            ((ISupportInitialize)txtAsset.Properties).BeginInit();
            ((ISupportInitialize)txtDriveLetter.Properties).BeginInit();
            ((ISupportInitialize)numRdpPort.Properties).BeginInit();
            ((ISupportInitialize)txtGenDescription.Properties).BeginInit();
            ((ISupportInitialize)txtCustomerName.Properties).BeginInit();
            ((ISupportInitialize)txtLocation.Properties).BeginInit();
            ((ISupportInitialize)cboCriticality.Properties).BeginInit();
            ((ISupportInitialize)txtCustom1.Properties).BeginInit();
            ((ISupportInitialize)txtAssignedGroup.Properties).BeginInit();
            ((ISupportInitialize)grpGeneral).BeginInit();
            ((ISupportInitialize)lcTxtLastPatchScan).BeginInit();
            ((ISupportInitialize)lcTxtGenDescription).BeginInit();
            ((ISupportInitialize)lcTxtLocation).BeginInit();
            ((ISupportInitialize)lcTxtCustomerName).BeginInit();
            ((ISupportInitialize)lcCboCriticality).BeginInit();
            ((ISupportInitialize)lcTxtAsset).BeginInit();
            ((ISupportInitialize)lcTxtDriveLetter).BeginInit();
            ((ISupportInitialize)lcNumRdpPort).BeginInit();
            ((ISupportInitialize)lcUxCredential).BeginInit();
            ((ISupportInitialize)lcTxtCustom1).BeginInit();
            ((ISupportInitialize)lcTxtCustom2).BeginInit();
            ((ISupportInitialize)lcTxtCustom3).BeginInit();
            ((ISupportInitialize)lcTxtAssignedGroup).BeginInit();
            ((ISupportInitialize)gpSchedulerPort).BeginInit();
            ((ISupportInitialize)lcNumSchCustom).BeginInit();
            ((ISupportInitialize)lcLblSchDefault).BeginInit();
            ((ISupportInitialize)lcRbSchedulerPortCustom).BeginInit();
            ((ISupportInitialize)lcRbSchedulerPortGlobal).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcCmbConnectionMethod).BeginInit();
            ((ISupportInitialize)lcLnkHelpMeChooseConnectionMethod).BeginInit();
            tpEmail.SuspendLayout();
            ((ISupportInitialize)pnlEmail).BeginInit();
            pnlEmail.SuspendLayout();
            ((ISupportInitialize)cmbMachineOwner.Properties).BeginInit();
            ((ISupportInitialize)cmbMachineAdmin.Properties).BeginInit();
            ((ISupportInitialize)grpEmail).BeginInit();
            ((ISupportInitialize)lcMachineOwner).BeginInit();
            ((ISupportInitialize)lcMachineAdmin).BeginInit();
            ((ISupportInitialize)lcEmailOptions).BeginInit();
            tpStatistics.SuspendLayout();
            ((ISupportInitialize)patchTrend).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)lcMachineName).BeginInit();
            ((ISupportInitialize)lcNavMachineProperties).BeginInit();
            ((ISupportInitialize)lcBtnCancel).BeginInit();
            ((ISupportInitialize)lcBtnSave).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)lcBtnHelp).BeginInit();
            ((ISupportInitialize)lcDomain).BeginInit();
            ((ISupportInitialize)fpHelpMeChooseConnectionMethod).BeginInit();
            SuspendLayout();
            // 
            // lblMachineName
            // 
            resources.ApplyResources(lblMachineName, "lblMachineName");
            lblMachineName.Name = "lblMachineName";
            lblMachineName.StyleController = pnlMachineProperties;
            // 
            // pnlMachineProperties
            // 
            pnlMachineProperties.AllowCustomization = false;
            pnlMachineProperties.AutoSizeMode = AutoSizeMode.GrowOnly;
            pnlMachineProperties.Controls.Add(btnHelp);
            pnlMachineProperties.Controls.Add(btnSave);
            pnlMachineProperties.Controls.Add(btnCancel);
            pnlMachineProperties.Controls.Add(lblMachineDomain);
            pnlMachineProperties.Controls.Add(navMachineProperties);
            pnlMachineProperties.Controls.Add(lblMachineName);
            resources.ApplyResources(pnlMachineProperties, "pnlMachineProperties");
            pnlMachineProperties.Name = "pnlMachineProperties";
            pnlMachineProperties.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1250, 441, 250, 350);
            pnlMachineProperties.Root = layoutControlGroup3;
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = pnlMachineProperties;
            btnHelp.Click += BtnHelpClick;
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.AutoWidthInLayoutControl = true;
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlMachineProperties;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlMachineProperties;
            // 
            // lblMachineDomain
            // 
            resources.ApplyResources(lblMachineDomain, "lblMachineDomain");
            lblMachineDomain.Name = "lblMachineDomain";
            lblMachineDomain.StyleController = pnlMachineProperties;
            // 
            // navMachineProperties
            // 
            resources.ApplyResources(navMachineProperties, "navMachineProperties");
            navMachineProperties.Name = "navMachineProperties";
            navMachineProperties.SelectedTabPage = tpGeneral;
            navMachineProperties.TabPages.AddRange(new[] { tpGeneral, tpEmail, tpStatistics });
            // 
            // tpGeneral
            // 
            tpGeneral.Controls.Add(pnlGeneral);
            tpGeneral.Name = "tpGeneral";
            resources.ApplyResources(tpGeneral, "tpGeneral");
            // 
            // pnlGeneral
            // 
            pnlGeneral.AllowCustomization = false;
            pnlGeneral.Controls.Add(lnkHelpMeChooseConnectionMethod);
            pnlGeneral.Controls.Add(cmbConnectionMethod);
            pnlGeneral.Controls.Add(txtCustom3);
            pnlGeneral.Controls.Add(txtCustom2);
            pnlGeneral.Controls.Add(numSchCustom);
            pnlGeneral.Controls.Add(rbSchedulerPortCustom);
            pnlGeneral.Controls.Add(lblSchDefault);
            pnlGeneral.Controls.Add(rbSchedulerPortGlobal);
            pnlGeneral.Controls.Add(txtLastPatchScan);
            pnlGeneral.Controls.Add(txtAsset);
            pnlGeneral.Controls.Add(txtDriveLetter);
            pnlGeneral.Controls.Add(uxCredential);
            pnlGeneral.Controls.Add(numRdpPort);
            pnlGeneral.Controls.Add(txtGenDescription);
            pnlGeneral.Controls.Add(txtCustomerName);
            pnlGeneral.Controls.Add(txtLocation);
            pnlGeneral.Controls.Add(cboCriticality);
            pnlGeneral.Controls.Add(txtCustom1);
            pnlGeneral.Controls.Add(txtAssignedGroup);
            resources.ApplyResources(pnlGeneral, "pnlGeneral");
            pnlGeneral.Name = "pnlGeneral";
            pnlGeneral.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(357, 67, 624, 522);
            pnlGeneral.Root = grpGeneral;
            // 
            // lnkHelpMeChooseConnectionMethod
            // 
            resources.ApplyResources(lnkHelpMeChooseConnectionMethod, "lnkHelpMeChooseConnectionMethod");
            lnkHelpMeChooseConnectionMethod.Name = "lnkHelpMeChooseConnectionMethod";
            lnkHelpMeChooseConnectionMethod.Properties.Appearance.BackColor = Color.Transparent;
            lnkHelpMeChooseConnectionMethod.Properties.Appearance.Options.UseBackColor = true;
            lnkHelpMeChooseConnectionMethod.Properties.BorderStyle = BorderStyles.NoBorder;
            lnkHelpMeChooseConnectionMethod.Properties.ReadOnly = true;
            lnkHelpMeChooseConnectionMethod.StyleController = pnlGeneral;
            lnkHelpMeChooseConnectionMethod.OpenLink += LnkHelpMeChooseConnectionMethodClick;
            // 
            // cmbConnectionMethod
            // 
            resources.ApplyResources(cmbConnectionMethod, "cmbConnectionMethod");
            cmbConnectionMethod.Name = "cmbConnectionMethod";
            cmbConnectionMethod.Properties.AllowNullInput = DefaultBoolean.False;
            cmbConnectionMethod.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbConnectionMethod.Properties.Buttons")) });
            cmbConnectionMethod.Properties.PopupSizeable = true;
            cmbConnectionMethod.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbConnectionMethod.StyleController = pnlGeneral;
            // 
            // txtCustom3
            // 
            resources.ApplyResources(txtCustom3, "txtCustom3");
            txtCustom3.MaxLength = 255;
            txtCustom3.Name = "txtCustom3";
            txtCustom3.Properties.MaxLength = 255;
            txtCustom3.StyleController = pnlGeneral;
            txtCustom3.UseSystemPasswordChar = false;
            // 
            // txtCustom2
            // 
            resources.ApplyResources(txtCustom2, "txtCustom2");
            txtCustom2.MaxLength = 255;
            txtCustom2.Name = "txtCustom2";
            txtCustom2.Properties.MaxLength = 255;
            txtCustom2.StyleController = pnlGeneral;
            txtCustom2.UseSystemPasswordChar = false;
            // 
            // numSchCustom
            // 
            resources.ApplyResources(numSchCustom, "numSchCustom");
            numSchCustom.Name = "numSchCustom";
            numSchCustom.Properties.Buttons.AddRange(new[] { new EditorButton() });
            numSchCustom.Properties.IsFloatValue = false;
            numSchCustom.Properties.Mask.EditMask = resources.GetString("numSchCustom.Properties.Mask.EditMask");
            numSchCustom.Properties.MaxValue = 65535;
            numSchCustom.Properties.MinValue = 1;
            numSchCustom.StyleController = pnlGeneral;
            numSchCustom.Value = 5120D;
            // 
            // rbSchedulerPortCustom
            // 
            resources.ApplyResources(rbSchedulerPortCustom, "rbSchedulerPortCustom");
            rbSchedulerPortCustom.AutoSizeInLayoutControl = true;
            rbSchedulerPortCustom.CausesValidation = false;
            rbSchedulerPortCustom.Name = "rbSchedulerPortCustom";
            rbSchedulerPortCustom.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbSchedulerPortCustom.Properties.Caption = resources.GetString("rbSchedulerPortCustom.Properties.Caption");
            rbSchedulerPortCustom.Properties.CheckStyle = CheckStyles.Default;
            rbSchedulerPortCustom.StyleController = pnlGeneral;
            // 
            // lblSchDefault
            // 
            resources.ApplyResources(lblSchDefault, "lblSchDefault");
            lblSchDefault.Name = "lblSchDefault";
            lblSchDefault.StyleController = pnlGeneral;
            // 
            // rbSchedulerPortGlobal
            // 
            resources.ApplyResources(rbSchedulerPortGlobal, "rbSchedulerPortGlobal");
            rbSchedulerPortGlobal.AutoSizeInLayoutControl = true;
            rbSchedulerPortGlobal.CausesValidation = false;
            rbSchedulerPortGlobal.Name = "rbSchedulerPortGlobal";
            rbSchedulerPortGlobal.Properties.AccessibleRole = AccessibleRole.RadioButton;
            rbSchedulerPortGlobal.Properties.Caption = resources.GetString("rbSchedulerPortGlobal.Properties.Caption");
            rbSchedulerPortGlobal.Properties.CheckStyle = CheckStyles.Default;
            rbSchedulerPortGlobal.StyleController = pnlGeneral;
            // 
            // txtLastPatchScan
            // 
            resources.ApplyResources(txtLastPatchScan, "txtLastPatchScan");
            txtLastPatchScan.Name = "txtLastPatchScan";
            txtLastPatchScan.StyleController = pnlGeneral;
            // 
            // txtAsset
            // 
            resources.ApplyResources(txtAsset, "txtAsset");
            txtAsset.MaxLength = 0;
            txtAsset.Name = "txtAsset";
            txtAsset.StyleController = pnlGeneral;
            txtAsset.UseSystemPasswordChar = false;
            // 
            // txtDriveLetter
            // 
            resources.ApplyResources(txtDriveLetter, "txtDriveLetter");
            txtDriveLetter.MaxLength = 0;
            txtDriveLetter.Name = "txtDriveLetter";
            txtDriveLetter.StyleController = pnlGeneral;
            txtDriveLetter.UseSystemPasswordChar = false;
            // 
            // uxCredential
            // 
            uxCredential.AccessibleCredentialsOnly = true;
            resources.ApplyResources(uxCredential, "uxCredential");
            uxCredential.Name = "uxCredential";
            uxCredential.ShowClearButton = true;
            // 
            // numRdpPort
            // 
            resources.ApplyResources(numRdpPort, "numRdpPort");
            numRdpPort.Name = "numRdpPort";
            numRdpPort.Properties.Buttons.AddRange(new[] { new EditorButton() });
            numRdpPort.Properties.IsFloatValue = false;
            numRdpPort.Properties.Mask.EditMask = resources.GetString("numRdpPort.Properties.Mask.EditMask");
            numRdpPort.Properties.MaxValue = 65535;
            numRdpPort.Properties.MinValue = 1;
            numRdpPort.StyleController = pnlGeneral;
            numRdpPort.Value = 3389D;
            // 
            // txtGenDescription
            // 
            resources.ApplyResources(txtGenDescription, "txtGenDescription");
            txtGenDescription.MaxLength = 0;
            txtGenDescription.Name = "txtGenDescription";
            txtGenDescription.StyleController = pnlGeneral;
            txtGenDescription.UseSystemPasswordChar = false;
            // 
            // txtCustomerName
            // 
            resources.ApplyResources(txtCustomerName, "txtCustomerName");
            txtCustomerName.MaxLength = 0;
            txtCustomerName.Name = "txtCustomerName";
            txtCustomerName.StyleController = pnlGeneral;
            txtCustomerName.UseSystemPasswordChar = false;
            // 
            // txtLocation
            // 
            resources.ApplyResources(txtLocation, "txtLocation");
            txtLocation.MaxLength = 255;
            txtLocation.Name = "txtLocation";
            txtLocation.Properties.MaxLength = 255;
            txtLocation.StyleController = pnlGeneral;
            txtLocation.UseSystemPasswordChar = false;
            // 
            // cboCriticality
            // 
            resources.ApplyResources(cboCriticality, "cboCriticality");
            cboCriticality.Name = "cboCriticality";
            cboCriticality.Properties.AllowNullInput = DefaultBoolean.False;
            cboCriticality.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cboCriticality.Properties.Buttons")) });
            cboCriticality.Properties.PopupFormMinSize = new Size(300, 40);
            cboCriticality.Properties.PopupSizeable = true;
            cboCriticality.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboCriticality.StyleController = pnlGeneral;
            // 
            // txtCustom1
            // 
            resources.ApplyResources(txtCustom1, "txtCustom1");
            txtCustom1.MaxLength = 255;
            txtCustom1.Name = "txtCustom1";
            txtCustom1.Properties.MaxLength = 255;
            txtCustom1.StyleController = pnlGeneral;
            txtCustom1.UseSystemPasswordChar = false;
            // 
            // txtAssignedGroup
            // 
            resources.ApplyResources(txtAssignedGroup, "txtAssignedGroup");
            txtAssignedGroup.MaxLength = 255;
            txtAssignedGroup.Name = "txtAssignedGroup";
            txtAssignedGroup.Properties.MaxLength = 255;
            txtAssignedGroup.StyleController = pnlGeneral;
            txtAssignedGroup.UseSystemPasswordChar = false;
            // 
            // grpGeneral
            // 
            resources.ApplyResources(grpGeneral, "grpGeneral");
            grpGeneral.EnableIndentsWithoutBorders = DefaultBoolean.True;
            grpGeneral.GroupBordersVisible = false;
            grpGeneral.Items.AddRange(new BaseLayoutItem[] { lcTxtLastPatchScan, lcTxtGenDescription, lcTxtLocation, lcTxtCustomerName, lcCboCriticality, lcTxtAsset, lcTxtDriveLetter, lcNumRdpPort, lcUxCredential, lcTxtCustom1, lcTxtCustom2, lcTxtCustom3, lcTxtAssignedGroup, gpSchedulerPort, emptySpaceItem1, lcCmbConnectionMethod, lcLnkHelpMeChooseConnectionMethod });
            grpGeneral.Name = "grpGeneral";
            grpGeneral.Size = new Size(855, 503);
            grpGeneral.TextVisible = false;
            // 
            // lcTxtLastPatchScan
            // 
            lcTxtLastPatchScan.Control = txtLastPatchScan;
            lcTxtLastPatchScan.Location = new Point(0, 0);
            lcTxtLastPatchScan.Name = "lcTxtLastPatchScan";
            lcTxtLastPatchScan.Size = new Size(835, 17);
            resources.ApplyResources(lcTxtLastPatchScan, "lcTxtLastPatchScan");
            lcTxtLastPatchScan.TextSize = new Size(119, 13);
            // 
            // lcTxtGenDescription
            // 
            lcTxtGenDescription.Control = txtGenDescription;
            lcTxtGenDescription.Location = new Point(0, 17);
            lcTxtGenDescription.Name = "lcTxtGenDescription";
            lcTxtGenDescription.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtGenDescription, "lcTxtGenDescription");
            lcTxtGenDescription.TextSize = new Size(119, 13);
            // 
            // lcTxtLocation
            // 
            lcTxtLocation.Control = txtLocation;
            lcTxtLocation.Location = new Point(0, 41);
            lcTxtLocation.Name = "lcTxtLocation";
            lcTxtLocation.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtLocation, "lcTxtLocation");
            lcTxtLocation.TextSize = new Size(119, 13);
            // 
            // lcTxtCustomerName
            // 
            lcTxtCustomerName.Control = txtCustomerName;
            lcTxtCustomerName.Location = new Point(0, 65);
            lcTxtCustomerName.Name = "lcTxtCustomerName";
            lcTxtCustomerName.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtCustomerName, "lcTxtCustomerName");
            lcTxtCustomerName.TextSize = new Size(119, 13);
            // 
            // lcCboCriticality
            // 
            lcCboCriticality.Control = cboCriticality;
            lcCboCriticality.Location = new Point(0, 89);
            lcCboCriticality.Name = "lcCboCriticality";
            lcCboCriticality.Size = new Size(835, 24);
            resources.ApplyResources(lcCboCriticality, "lcCboCriticality");
            lcCboCriticality.TextSize = new Size(119, 13);
            // 
            // lcTxtAsset
            // 
            lcTxtAsset.Control = txtAsset;
            lcTxtAsset.Location = new Point(0, 113);
            lcTxtAsset.Name = "lcTxtAsset";
            lcTxtAsset.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtAsset, "lcTxtAsset");
            lcTxtAsset.TextSize = new Size(119, 13);
            // 
            // lcTxtDriveLetter
            // 
            lcTxtDriveLetter.Control = txtDriveLetter;
            lcTxtDriveLetter.Location = new Point(0, 137);
            lcTxtDriveLetter.Name = "lcTxtDriveLetter";
            lcTxtDriveLetter.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtDriveLetter, "lcTxtDriveLetter");
            lcTxtDriveLetter.TextSize = new Size(119, 13);
            // 
            // lcNumRdpPort
            // 
            lcNumRdpPort.Control = numRdpPort;
            lcNumRdpPort.Location = new Point(0, 257);
            lcNumRdpPort.Name = "lcNumRdpPort";
            lcNumRdpPort.Size = new Size(835, 24);
            resources.ApplyResources(lcNumRdpPort, "lcNumRdpPort");
            lcNumRdpPort.TextSize = new Size(119, 13);
            // 
            // lcUxCredential
            // 
            lcUxCredential.Control = uxCredential;
            lcUxCredential.Location = new Point(0, 305);
            lcUxCredential.Name = "lcUxCredential";
            lcUxCredential.Size = new Size(835, 94);
            lcUxCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            resources.ApplyResources(lcUxCredential, "lcUxCredential");
            lcUxCredential.TextLocation = DevExpress.Utils.Locations.Right;
            lcUxCredential.TextSize = new Size(119, 13);
            // 
            // lcTxtCustom1
            // 
            lcTxtCustom1.Control = txtCustom1;
            lcTxtCustom1.Location = new Point(0, 185);
            lcTxtCustom1.Name = "lcTxtCustom1";
            lcTxtCustom1.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtCustom1, "lcTxtCustom1");
            lcTxtCustom1.TextSize = new Size(119, 13);
            // 
            // lcTxtCustom2
            // 
            lcTxtCustom2.Control = txtCustom2;
            lcTxtCustom2.Location = new Point(0, 209);
            lcTxtCustom2.Name = "lcTxtCustom2";
            lcTxtCustom2.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtCustom2, "lcTxtCustom2");
            lcTxtCustom2.TextSize = new Size(119, 13);
            // 
            // lcTxtCustom3
            // 
            lcTxtCustom3.Control = txtCustom3;
            lcTxtCustom3.Location = new Point(0, 233);
            lcTxtCustom3.Name = "lcTxtCustom3";
            lcTxtCustom3.Size = new Size(835, 24);
            resources.ApplyResources(lcTxtCustom3, "lcTxtCustom3");
            lcTxtCustom3.TextSize = new Size(119, 13);
            // 
            // lcTxtAssignedGroup
            // 
            lcTxtAssignedGroup.Control = txtAssignedGroup;
            resources.ApplyResources(lcTxtAssignedGroup, "lcTxtAssignedGroup");
            lcTxtAssignedGroup.Location = new Point(0, 161);
            lcTxtAssignedGroup.Name = "lcTxtAssignedGroup";
            lcTxtAssignedGroup.Size = new Size(835, 24);
            lcTxtAssignedGroup.TextSize = new Size(119, 13);
            // 
            // gpSchedulerPort
            // 
            resources.ApplyResources(gpSchedulerPort, "gpSchedulerPort");
            gpSchedulerPort.Items.AddRange(new BaseLayoutItem[] { lcNumSchCustom, lcLblSchDefault, lcRbSchedulerPortCustom, lcRbSchedulerPortGlobal });
            gpSchedulerPort.Location = new Point(0, 409);
            gpSchedulerPort.Name = "gpSchedulerPort";
            gpSchedulerPort.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpSchedulerPort.Size = new Size(835, 74);
            // 
            // lcNumSchCustom
            // 
            lcNumSchCustom.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcNumSchCustom.Control = numSchCustom;
            lcNumSchCustom.Location = new Point(63, 24);
            lcNumSchCustom.Name = "lcNumSchCustom";
            lcNumSchCustom.Size = new Size(768, 24);
            lcNumSchCustom.TextSize = new Size(0, 0);
            lcNumSchCustom.TextVisible = false;
            // 
            // lcLblSchDefault
            // 
            lcLblSchDefault.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcLblSchDefault.Control = lblSchDefault;
            resources.ApplyResources(lcLblSchDefault, "lcLblSchDefault");
            lcLblSchDefault.Location = new Point(96, 0);
            lcLblSchDefault.Name = "lcLblSchDefault";
            lcLblSchDefault.Size = new Size(735, 24);
            lcLblSchDefault.TextSize = new Size(0, 0);
            lcLblSchDefault.TextVisible = false;
            // 
            // lcRbSchedulerPortCustom
            // 
            lcRbSchedulerPortCustom.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbSchedulerPortCustom.Control = rbSchedulerPortCustom;
            lcRbSchedulerPortCustom.Location = new Point(0, 24);
            lcRbSchedulerPortCustom.Name = "lcRbSchedulerPortCustom";
            lcRbSchedulerPortCustom.Size = new Size(63, 24);
            lcRbSchedulerPortCustom.TextSize = new Size(0, 0);
            lcRbSchedulerPortCustom.TextVisible = false;
            // 
            // lcRbSchedulerPortGlobal
            // 
            lcRbSchedulerPortGlobal.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcRbSchedulerPortGlobal.Control = rbSchedulerPortGlobal;
            lcRbSchedulerPortGlobal.Location = new Point(0, 0);
            lcRbSchedulerPortGlobal.Name = "lcRbSchedulerPortGlobal";
            lcRbSchedulerPortGlobal.Size = new Size(96, 24);
            lcRbSchedulerPortGlobal.TextSize = new Size(0, 0);
            lcRbSchedulerPortGlobal.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 399);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(835, 10);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcCmbConnectionMethod
            // 
            lcCmbConnectionMethod.Control = cmbConnectionMethod;
            lcCmbConnectionMethod.Location = new Point(0, 281);
            lcCmbConnectionMethod.Name = "lcCmbConnectionMethod";
            lcCmbConnectionMethod.Size = new Size(417, 24);
            resources.ApplyResources(lcCmbConnectionMethod, "lcCmbConnectionMethod");
            lcCmbConnectionMethod.TextSize = new Size(119, 13);
            // 
            // lcLnkHelpMeChooseConnectionMethod
            // 
            lcLnkHelpMeChooseConnectionMethod.Control = lnkHelpMeChooseConnectionMethod;
            lcLnkHelpMeChooseConnectionMethod.Location = new Point(417, 281);
            lcLnkHelpMeChooseConnectionMethod.Name = "lcLnkHelpMeChooseConnectionMethod";
            lcLnkHelpMeChooseConnectionMethod.Size = new Size(418, 24);
            lcLnkHelpMeChooseConnectionMethod.TextSize = new Size(0, 0);
            lcLnkHelpMeChooseConnectionMethod.TextVisible = false;
            // 
            // tpEmail
            // 
            tpEmail.Controls.Add(pnlEmail);
            tpEmail.Name = "tpEmail";
            resources.ApplyResources(tpEmail, "tpEmail");
            // 
            // pnlEmail
            // 
            pnlEmail.AllowCustomization = false;
            pnlEmail.Controls.Add(emailOptions);
            pnlEmail.Controls.Add(cmbMachineOwner);
            pnlEmail.Controls.Add(cmbMachineAdmin);
            resources.ApplyResources(pnlEmail, "pnlEmail");
            pnlEmail.Name = "pnlEmail";
            pnlEmail.Root = grpEmail;
            // 
            // emailOptions
            // 
            resources.ApplyResources(emailOptions, "emailOptions");
            emailOptions.Name = "emailOptions";
            emailOptions.NewContactClick += ReportConfigOnNewContactClick;
            emailOptions.PropertiesClick += ReportConfigOnPropertiesClick;
            // 
            // cmbMachineOwner
            // 
            resources.ApplyResources(cmbMachineOwner, "cmbMachineOwner");
            cmbMachineOwner.Name = "cmbMachineOwner";
            cmbMachineOwner.Properties.AllowNullInput = DefaultBoolean.False;
            cmbMachineOwner.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbMachineOwner.Properties.Buttons")) });
            cmbMachineOwner.Properties.PopupFormMinSize = new Size(300, 40);
            cmbMachineOwner.Properties.PopupSizeable = true;
            cmbMachineOwner.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbMachineOwner.StyleController = pnlEmail;
            // 
            // cmbMachineAdmin
            // 
            resources.ApplyResources(cmbMachineAdmin, "cmbMachineAdmin");
            cmbMachineAdmin.Name = "cmbMachineAdmin";
            cmbMachineAdmin.Properties.AllowNullInput = DefaultBoolean.False;
            cmbMachineAdmin.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbMachineAdmin.Properties.Buttons")) });
            cmbMachineAdmin.Properties.PopupFormMinSize = new Size(300, 40);
            cmbMachineAdmin.Properties.PopupSizeable = true;
            cmbMachineAdmin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbMachineAdmin.StyleController = pnlEmail;
            // 
            // grpEmail
            // 
            resources.ApplyResources(grpEmail, "grpEmail");
            grpEmail.EnableIndentsWithoutBorders = DefaultBoolean.True;
            grpEmail.GroupBordersVisible = false;
            grpEmail.Items.AddRange(new BaseLayoutItem[] { lcMachineOwner, lcMachineAdmin, lcEmailOptions });
            grpEmail.Name = "grpEmail";
            grpEmail.Size = new Size(855, 503);
            grpEmail.TextVisible = false;
            // 
            // lcMachineOwner
            // 
            lcMachineOwner.Control = cmbMachineOwner;
            lcMachineOwner.Location = new Point(0, 0);
            lcMachineOwner.Name = "lcMachineOwner";
            lcMachineOwner.Size = new Size(383, 24);
            resources.ApplyResources(lcMachineOwner, "lcMachineOwner");
            lcMachineOwner.TextSize = new Size(76, 13);
            // 
            // lcMachineAdmin
            // 
            lcMachineAdmin.Control = cmbMachineAdmin;
            lcMachineAdmin.Location = new Point(383, 0);
            lcMachineAdmin.Name = "lcMachineAdmin";
            lcMachineAdmin.Size = new Size(452, 24);
            resources.ApplyResources(lcMachineAdmin, "lcMachineAdmin");
            lcMachineAdmin.TextSize = new Size(76, 13);
            // 
            // lcEmailOptions
            // 
            lcEmailOptions.Control = emailOptions;
            lcEmailOptions.Location = new Point(0, 24);
            lcEmailOptions.Name = "lcEmailOptions";
            lcEmailOptions.Size = new Size(835, 459);
            lcEmailOptions.TextSize = new Size(0, 0);
            lcEmailOptions.TextVisible = false;
            // 
            // tpStatistics
            // 
            tpStatistics.Controls.Add(patchTrend);
            tpStatistics.Name = "tpStatistics";
            resources.ApplyResources(tpStatistics, "tpStatistics");
            // 
            // patchTrend
            // 
            resources.ApplyResources(patchTrend, "patchTrend");
            patchTrend.Legend.Name = "Default Legend";
            patchTrend.Name = "patchTrend";
            patchTrend.SeriesSerializable = new Series[0];
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] { lcMachineName, lcNavMachineProperties, lcBtnCancel, lcBtnSave, emptySpaceItem3, lcBtnHelp, lcDomain });
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.Size = new Size(881, 613);
            layoutControlGroup3.TextVisible = false;
            // 
            // lcMachineName
            // 
            lcMachineName.Control = lblMachineName;
            lcMachineName.Location = new Point(0, 0);
            lcMachineName.Name = "lcMachineName";
            lcMachineName.Size = new Size(833, 17);
            resources.ApplyResources(lcMachineName, "lcMachineName");
            lcMachineName.TextSize = new Size(39, 13);
            // 
            // lcNavMachineProperties
            // 
            lcNavMachineProperties.Control = navMachineProperties;
            lcNavMachineProperties.Location = new Point(0, 34);
            lcNavMachineProperties.Name = "lcNavMachineProperties";
            lcNavMachineProperties.Size = new Size(861, 532);
            lcNavMachineProperties.TextSize = new Size(0, 0);
            lcNavMachineProperties.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            lcBtnCancel.Control = btnCancel;
            lcBtnCancel.Location = new Point(782, 566);
            lcBtnCancel.Name = "lcBtnCancel";
            lcBtnCancel.Size = new Size(79, 27);
            lcBtnCancel.TextSize = new Size(0, 0);
            lcBtnCancel.TextVisible = false;
            // 
            // lcBtnSave
            // 
            lcBtnSave.Control = btnSave;
            lcBtnSave.Location = new Point(703, 566);
            lcBtnSave.Name = "lcBtnSave";
            lcBtnSave.Size = new Size(79, 27);
            lcBtnSave.TextSize = new Size(0, 0);
            lcBtnSave.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new Point(0, 566);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(703, 27);
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // lcBtnHelp
            // 
            lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcBtnHelp.Control = btnHelp;
            lcBtnHelp.Location = new Point(833, 0);
            lcBtnHelp.Name = "lcBtnHelp";
            lcBtnHelp.Size = new Size(28, 34);
            lcBtnHelp.TextSize = new Size(0, 0);
            lcBtnHelp.TextVisible = false;
            // 
            // lcDomain
            // 
            lcDomain.Control = lblMachineDomain;
            lcDomain.Location = new Point(0, 17);
            lcDomain.Name = "lcDomain";
            lcDomain.Size = new Size(833, 17);
            resources.ApplyResources(lcDomain, "lcDomain");
            lcDomain.TextSize = new Size(39, 13);
            // 
            // fpHelpMeChooseConnectionMethod
            // 
            fpHelpMeChooseConnectionMethod.Appearance.BackColor = Color.FromArgb(40, 40, 40);
            fpHelpMeChooseConnectionMethod.Appearance.ForeColor = Color.FromArgb(240, 240, 240);
            fpHelpMeChooseConnectionMethod.Appearance.Options.UseBackColor = true;
            fpHelpMeChooseConnectionMethod.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(fpHelpMeChooseConnectionMethod, "fpHelpMeChooseConnectionMethod");
            fpHelpMeChooseConnectionMethod.Name = "fpHelpMeChooseConnectionMethod";
            fpHelpMeChooseConnectionMethod.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.TopRight;
            fpHelpMeChooseConnectionMethod.OptionsBeakPanel.BackColor = Color.FromArgb(40, 40, 40);
            fpHelpMeChooseConnectionMethod.OwnerControl = this;
            // 
            // MachinePropertiesEditor
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            CancelButton = btnCancel;
            Controls.Add(fpHelpMeChooseConnectionMethod);
            Controls.Add(pnlMachineProperties);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = "MachinePropertiesEditor";
            ShowInTaskbar = false;
            Resize += FormResize;
            ((ISupportInitialize)pnlMachineProperties).EndInit();
            pnlMachineProperties.ResumeLayout(false);
            ((ISupportInitialize)navMachineProperties).EndInit();
            navMachineProperties.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            ((ISupportInitialize)pnlGeneral).EndInit();
            pnlGeneral.ResumeLayout(false);
            ((ISupportInitialize)lnkHelpMeChooseConnectionMethod.Properties).EndInit();
            ((ISupportInitialize)cmbConnectionMethod.Properties).EndInit();
            ((ISupportInitialize)txtCustom3.Properties).EndInit();
            ((ISupportInitialize)txtCustom2.Properties).EndInit();
            ((ISupportInitialize)numSchCustom.Properties).EndInit();
            ((ISupportInitialize)rbSchedulerPortCustom.Properties).EndInit();
            ((ISupportInitialize)rbSchedulerPortGlobal.Properties).EndInit();
            ((ISupportInitialize)txtAsset.Properties).EndInit();
            ((ISupportInitialize)txtDriveLetter.Properties).EndInit();
            ((ISupportInitialize)numRdpPort.Properties).EndInit();
            ((ISupportInitialize)txtGenDescription.Properties).EndInit();
            ((ISupportInitialize)txtCustomerName.Properties).EndInit();
            ((ISupportInitialize)txtLocation.Properties).EndInit();
            ((ISupportInitialize)cboCriticality.Properties).EndInit();
            ((ISupportInitialize)txtCustom1.Properties).EndInit();
            ((ISupportInitialize)txtAssignedGroup.Properties).EndInit();
            ((ISupportInitialize)grpGeneral).EndInit();
            ((ISupportInitialize)lcTxtLastPatchScan).EndInit();
            ((ISupportInitialize)lcTxtGenDescription).EndInit();
            ((ISupportInitialize)lcTxtLocation).EndInit();
            ((ISupportInitialize)lcTxtCustomerName).EndInit();
            ((ISupportInitialize)lcCboCriticality).EndInit();
            ((ISupportInitialize)lcTxtAsset).EndInit();
            ((ISupportInitialize)lcTxtDriveLetter).EndInit();
            ((ISupportInitialize)lcNumRdpPort).EndInit();
            ((ISupportInitialize)lcUxCredential).EndInit();
            ((ISupportInitialize)lcTxtCustom1).EndInit();
            ((ISupportInitialize)lcTxtCustom2).EndInit();
            ((ISupportInitialize)lcTxtCustom3).EndInit();
            ((ISupportInitialize)lcTxtAssignedGroup).EndInit();
            ((ISupportInitialize)gpSchedulerPort).EndInit();
            ((ISupportInitialize)lcNumSchCustom).EndInit();
            ((ISupportInitialize)lcLblSchDefault).EndInit();
            ((ISupportInitialize)lcRbSchedulerPortCustom).EndInit();
            ((ISupportInitialize)lcRbSchedulerPortGlobal).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcCmbConnectionMethod).EndInit();
            ((ISupportInitialize)lcLnkHelpMeChooseConnectionMethod).EndInit();
            tpEmail.ResumeLayout(false);
            ((ISupportInitialize)pnlEmail).EndInit();
            pnlEmail.ResumeLayout(false);
            ((ISupportInitialize)cmbMachineOwner.Properties).EndInit();
            ((ISupportInitialize)cmbMachineAdmin.Properties).EndInit();
            ((ISupportInitialize)grpEmail).EndInit();
            ((ISupportInitialize)lcMachineOwner).EndInit();
            ((ISupportInitialize)lcMachineAdmin).EndInit();
            ((ISupportInitialize)lcEmailOptions).EndInit();
            tpStatistics.ResumeLayout(false);
            ((ISupportInitialize)patchTrend).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)lcMachineName).EndInit();
            ((ISupportInitialize)lcNavMachineProperties).EndInit();
            ((ISupportInitialize)lcBtnCancel).EndInit();
            ((ISupportInitialize)lcBtnSave).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)lcBtnHelp).EndInit();
            ((ISupportInitialize)lcDomain).EndInit();
            ((ISupportInitialize)fpHelpMeChooseConnectionMethod).EndInit();
            ResumeLayout(false);
        }
    }
}
