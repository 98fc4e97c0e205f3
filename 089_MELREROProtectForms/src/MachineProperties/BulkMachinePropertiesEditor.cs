/*
 * Dialog that edits a set of properties across several managed machines at once. Each property row
 * pairs an "update" checkbox with an editor, and the checkbox both enables the editor and decides
 * whether that property is written. When the form is shown, InitializeView fills every editor from
 * the presenter's MachineDetails. A value is displayed only when all machines share it, and each
 * checkbox is pre-checked from the first machine's value. On Save, after confirmation, checked
 * values are copied onto the first machine's details and passed with a flag spec to the presenter;
 * owner and admin changes are then applied per machine, and finally the local cache is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

namespace MELRERO.Protect.Forms.MachineProperties
{
    public sealed class BulkMachinePropertiesEditor : STForm
    {
        /// <summary>
        /// Shown when the machines have no RDP port. It is also the value that leaves the RDP
        /// checkbox unchecked by default, and it matches the designer's initial spinner value.
        /// </summary>
        private const int DefaultRdpPort = 3389;
        /// <summary>
        /// Supplies the machine list, the per-machine details and the email recipients. Only the
        /// internal constructor sets it, and every Populate and Save method reads it.
        /// </summary>
        private readonly MachinePropertiesPresenter _presenter;

        private System.ComponentModel.IContainer components;
        private STTextBox txtPatchDrivePath;
        private STTextBox txtCustom3;
        private STTextBox txtCustom2;
        private STTextBox txtCustom1;
        private STSimpleButton btnSave;
        private STSimpleButton btnCancel;
        private STNumericUpDown numRdpPort;
        private Credentials.AssignCredential uxCredential;
        private STCheckBox chkCredentialUpdate;
        private STComboBox cboCriticality;
        private STLayoutControl pnlMultipleMachines;
        private STLayoutControlGroup root;
        private LayoutControlItem lcTxtPatchDrivePath;
        private LayoutControlItem lcCboCriticality;
        private LayoutControlItem lcTxtCustom1;
        private LayoutControlItem lcTxtCustom2;
        private LayoutControlItem lcChkCredentialUpdate;
        private LayoutControlItem lcUxCredential;
        private LayoutControlItem lcNumRdpPort;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnSave;
        private EmptySpaceItem emptySpaceItem3;
        private STCheckBox chkUpdateCustom3;
        private STCheckBox chkUpdateCustom2;
        private STCheckBox chkUpdateCustom1;
        private STComboBox cmbMachineOwner;
        private LayoutControlItem lcCmbMachineOwner;
        private STComboBox cmbMachineAdmin;
        private LayoutControlItem lcCmbMachineAdmin;
        private STCheckBox chkUpdateMachineOwner;
        private STCheckBox chkUpdateMachineAdmin;
        private LayoutControlItem lcChkUpdateMachineAdmin;
        private LayoutControlItem lcChkUpdateMachineOwner;
        private STLayoutControlGroup grpProperties;
        private STLayoutControlGroup grpMachines;
        private ScrollingStatusControl txtMachines;
        private LayoutControlItem lcTxtMachines;
        private STCheckBox chkUpdateAssignedGroup;
        private LayoutControlItem lcChkUpdateAssignedGroup;
        private STTextBox txtAssignedGroup;
        private LayoutControlItem lcTxtAssignedGroup;
        private STCheckBox chkUpdateCriticality;
        private LayoutControlItem lcChkUpdateCriticality;
        private STCheckBox chkUpdatePatchDrivePath;
        private LayoutControlItem lcChkUpdatePatchDrivePath;
        private STCheckBox chkUpdateRdpPort;
        private STLayoutControlGroup grpPropertiesTable;
        private LayoutControlItem lcChkUpdateCustom2;
        private LayoutControlItem lcTxtCustom3;
        private LayoutControlItem lcChkUpdateCustom1;
        private LayoutControlItem lcChkUpdateRdpPort;
        private STComboBox cmbConnectionMethod;
        private STCheckBox chkUpdateConnectionMethod;
        private LayoutControlItem lcChkUpdateCustom3;
        private LayoutControlItem lcCmbConnectionMethod;
        private LayoutControlItem lcChkUpdateConnectionMethod;
        private STHelpButton btnHelp;
        private LayoutControlItem lcBtnHelp;
        private STLinkLabel lnkHelpMeChooseConnectionMethod;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlItem lcLnkHelpMeChooseConnectionMethod;
        private STFlyoutPanel fpHelpMeChooseConnectionMethod;

        /// <summary>
        /// Builds the controls only; no presenter is assigned here.
        /// </summary>
        public BulkMachinePropertiesEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Argument.NotNull rejects a null presenter before it is stored.
        /// </summary>
        internal BulkMachinePropertiesEditor(MachinePropertiesPresenter presenter)
            : this()
        {
            Argument.NotNull(presenter, nameof(presenter));
            _presenter = presenter;
        }

        /// <summary>
        /// Runs after the form appears. It fills the editors synchronously and then calls
        /// ToggleUIWhileLoading(true), which stops the busy indicator, so a completed task is
        /// returned.
        /// </summary>
        protected override Task OnShownAsync()
        {
            InitializeView();
            // Hooked only after InitializeView, so the default port assignment in
            // PopulateDefaultRdpPort does not raise it. The handler only syncs
            // uxCredential.Enabled with chkCredentialUpdate.
            numRdpPort.ValueChanged += ValueChanged;

            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Registers the help topic, sets the help icon and fills the two fixed combos. The
        /// criticality list begins with a "None" entry carrying the -1 sentinel. The connection
        /// method list offers only IP address and FQDN.
        /// </summary>
        protected override void SetResources()
        {
            GetHelpProvider().Register(this, HelpTopicIds.BulkMachinePropertiesEditor);
            btnHelp.SetImage(SvgImages.Help);
            cboCriticality.BeginUpdate();
            cboCriticality.Items.Clear();
            // -1 is not a named MachineCriticality member; it is the same sentinel that
            // GetSelectedCriticality returns when nothing is selected.
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.None, (MachineCriticality)(-1)));
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.Critical, MachineCriticality.Critical));
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.High, MachineCriticality.High));
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.Medium, MachineCriticality.Medium));
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.Low, MachineCriticality.Low));
            cboCriticality.Items.Add(new ComboBoxItem<MachineCriticality>(FormResources.Ignore, MachineCriticality.Ignore));
            cboCriticality.EndUpdate();
            cmbConnectionMethod.BeginUpdate();
            cmbConnectionMethod.Items.Clear();
            cmbConnectionMethod.Items.Add(new ComboBoxItem<MELRERO.Data.Services.Machines.ConnectionMethod>(FormResources.IpAddress, MELRERO.Data.Services.Machines.ConnectionMethod.IpAddress));
            cmbConnectionMethod.Items.Add(new ComboBoxItem<MELRERO.Data.Services.Machines.ConnectionMethod>(FormResources.FullyQualifiedDomainName, MELRERO.Data.Services.Machines.ConnectionMethod.FQDN));
            cmbConnectionMethod.EndUpdate();
            // The flyout's more-info link opens the connection method help topic rather than the
            // form's own topic.
            fpHelpMeChooseConnectionMethod.SetMoreInfoLinkAction(() =>
            {
                HelpController.ShowHelp(HelpTopicIds.ConnectionMethod);
            });
        }

        /// <summary>
        /// The flag reads as "UI usable": true stops the busy indicator and false starts it.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
        }

        /// <summary>
        /// Shows a warning task dialog offering Save and Cancel. It returns true only when the
        /// returned button id matches Save, so dismissing the dialog any other way counts as
        /// declining.
        /// </summary>
        internal bool ConfirmSave()
        {
            var save = new TaskDialogButton(ButtonId.Save, HotKeys.SaveMultipleMachineProperties);
            TaskDialogButton result = TaskDialog.ShowStandardButtons(this,
                                                                     FormResources.Save,
                                                                     FormResources.PromptSaveMultipleMachineProperties,
                                                                     string.Empty,
                                                                     new[] { save, TaskDialogButtons.Cancel },
                                                                     TaskDialogIcon.Warning);

            return result.ButtonId == save.ButtonId;
        }

        /// <summary>
        /// SetCanceled runs on every Dispose call, before the designer components are released and
        /// whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new ShowHelpMessage(HelpIndex));
        }

        /// <summary>
        /// Declining the confirmation leaves the dialog open. Otherwise the Save button stays
        /// disabled and the wait cursor shows until SaveAsync finishes. ConfigureAwait(true)
        /// resumes on the UI thread, so disposing the using blocks and calling Close happen there.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            if (ConfirmSave())
            {
                using (new Disable(btnSave))
                using (new WaitCursor())
                {
                    // CancellationToken.None means the save cannot be cancelled from this dialog.
                    await SaveAsync(CancellationToken.None).ConfigureAwait(true);
                }
                Close();
            }
        }

        /// <summary>
        /// Each CheckedChanged handler below keeps one editor enabled only while its update
        /// checkbox is checked. The Populate methods assign both values together so they start in
        /// step.
        /// </summary>
        private void ChkUpdateAssignedGroupCheckedChanged(object sender, EventArgs e)
        {
            txtAssignedGroup.Enabled = chkUpdateAssignedGroup.Checked;
        }

        private void ChkUpdateConnectionMethodCheckedChanged(object sender, EventArgs e)
        {
            // The "help me choose" link is enabled and disabled together with the connection
            // method combo.
            cmbConnectionMethod.Enabled = lnkHelpMeChooseConnectionMethod.Enabled = chkUpdateConnectionMethod.Checked;
        }

        private void ChkUpdateCriticalityCheckedChanged(object sender, EventArgs e)
        {
            cboCriticality.Enabled = chkUpdateCriticality.Checked;
        }

        private void ChkUpdateCustom1CheckedChanged(object sender, EventArgs e)
        {
            txtCustom1.Enabled = chkUpdateCustom1.Checked;
        }

        private void ChkUpdateCustom2CheckedChanged(object sender, EventArgs e)
        {
            txtCustom2.Enabled = chkUpdateCustom2.Checked;
        }

        private void ChkUpdateCustom3CheckedChanged(object sender, EventArgs e)
        {
            txtCustom3.Enabled = chkUpdateCustom3.Checked;
        }

        private void ChkUpdateMachineAdminCheckedChanged(object sender, EventArgs e)
        {
            cmbMachineAdmin.Enabled = chkUpdateMachineAdmin.Checked;
        }

        private void ChkUpdateMachineOwnerCheckedChanged(object sender, EventArgs e)
        {
            cmbMachineOwner.Enabled = chkUpdateMachineOwner.Checked;
        }

        private void ChkUpdatePatchDrivePathCheckedChanged(object sender, EventArgs e)
        {
            txtPatchDrivePath.Enabled = chkUpdatePatchDrivePath.Checked;
        }

        private void ChkUpdateRdpPortCheckedChanged(object sender, EventArgs e)
        {
            numRdpPort.Enabled = chkUpdateRdpPort.Checked;
        }

        /// <summary>
        /// The flyout's anchor type is Manual, so its position is recomputed on every resize.
        /// </summary>
        private void FormResize(object sender, EventArgs e)
        {
            fpHelpMeChooseConnectionMethod.SetLocation();
        }

        /// <summary>
        /// Yields null when nothing is selected; SaveAsync then falls back to IpAddress.
        /// </summary>
        private ConnectionMethod? GetSelectedConnectionMethod()
        {
            ConnectionMethod? result = null;

            if (cmbConnectionMethod.SelectedIndex >= 0)
            {
                var selectedConnectionMethod = (ComboBoxItem<MELRERO.Data.Services.Machines.ConnectionMethod>)cmbConnectionMethod.SelectedItem;
                result = selectedConnectionMethod.Value;
            }

            return result;
        }

        /// <summary>
        /// Returns -1 when the combo has no selection. Otherwise it returns the selected item's
        /// value, which may itself be the -1 "None" entry.
        /// </summary>
        private MachineCriticality GetSelectedCriticality()
        {
            MachineCriticality result = (MachineCriticality)(-1);

            if (cboCriticality.SelectedIndex >= 0)
            {
                result = ((ComboBoxItem<MachineCriticality>)cboCriticality.SelectedItem).Value;
            }

            return result;
        }

        /// <summary>
        /// Configures the port spinner and lists the machine names before applying license
        /// visibility and the per-property defaults. The owner and admin combos receive the
        /// presenter's email recipients.
        /// </summary>
        private void InitializeView()
        {
            numRdpPort.ConfigureForNetworkPort();
            PopulateMachineNames();
            ToggleViewByLicense();
            PopulateDefaultCriticality();
            PopulateDefaultDrivePath();
            PopulateDefaultMachineAdminAndOwner(_presenter.EmailRecipients);
            PopulateDefaultAssignedGroup();
            PopulateDefaultCustom1();
            PopulateDefaultCustom2();
            PopulateDefaultCustom3();
            PopulateDefaultRdpPort();
            PopulateDefaultConnectionMethod();
            fpHelpMeChooseConnectionMethod.SetLocation();
        }

        private void LnkHelpMeChooseConnectionMethodClick(object sender, OpenLinkEventArgs e)
        {
            fpHelpMeChooseConnectionMethod.ShowPopup();
        }

        /// <summary>
        /// Same pattern as Custom1-3 and the drive path. Text is shown only when every machine's
        /// value equals the first one, ignoring case. The checkbox is checked when the first
        /// machine's value is non-empty, even if the others differ. Examples: "A" and "a" show "A",
        /// checked; "A" and "B" show empty, checked; null and "B" show empty, unchecked, since
        /// null?.Length &gt; 0 is false.
        /// </summary>
        private void PopulateDefaultAssignedGroup()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            string first = machineDetails.First().AssignedGroup;
            if (machineDetails.All(m => string.Equals(first, m.AssignedGroup, StringComparison.OrdinalIgnoreCase)))
            {
                txtAssignedGroup.Text = first;
            }
            chkUpdateAssignedGroup.Checked = txtAssignedGroup.Enabled = first?.Length > 0;
        }

        /// <summary>
        /// The combo is selected only when every machine shares the first method. The checkbox is
        /// checked whenever the first machine's method is not IpAddress. Example: FQDN then
        /// IpAddress leaves no selection but a checked box, so saving writes the IpAddress
        /// fallback.
        /// </summary>
        private void PopulateDefaultConnectionMethod()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            ConnectionMethod first = machineDetails.First().ConnectionMethod;
            if (machineDetails.All(m => m.ConnectionMethod == first))
            {
                cmbConnectionMethod.SelectIndexWithValue(first);
            }

            chkUpdateConnectionMethod.Checked = cmbConnectionMethod.Enabled = lnkHelpMeChooseConnectionMethod.Enabled = first != ConnectionMethod.IpAddress;
        }

        /// <summary>
        /// Criticality is a nullable short, so comparisons go through int?. The combo is selected
        /// only when all values match and are non-null. The checkbox is checked when the first
        /// value is non-null and not Ignore.
        /// </summary>
        private void PopulateDefaultCriticality()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            short? first = machineDetails.First().Criticality;
            // The first != null test keeps a shared null from being cast to MachineCriticality.
            if (machineDetails.All(m => (int?)m.Criticality == (int?)first) && first != null)
            {
                cboCriticality.SelectIndexWithValue((MachineCriticality)first);
            }

            chkUpdateCriticality.Checked = cboCriticality.Enabled = first != null && (int?)first != (int)MachineCriticality.Ignore;
        }

        private void PopulateDefaultCustom1()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            string first = machineDetails.First().Custom1;
            if (machineDetails.All(m => string.Equals(first, m.Custom1, StringComparison.OrdinalIgnoreCase)))
            {
                txtCustom1.Text = first;
            }
            chkUpdateCustom1.Checked = txtCustom1.Enabled = first?.Length > 0;
        }

        private void PopulateDefaultCustom2()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            string first = machineDetails.First().Custom2;
            if (machineDetails.All(m => string.Equals(first, m.Custom2, StringComparison.OrdinalIgnoreCase)))
            {
                txtCustom2.Text = first;
            }
            chkUpdateCustom2.Checked = txtCustom2.Enabled = first?.Length > 0;
        }

        private void PopulateDefaultCustom3()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            string first = machineDetails.First().Custom3;
            if (machineDetails.All(m => string.Equals(first, m.Custom3, StringComparison.OrdinalIgnoreCase)))
            {
                txtCustom3.Text = first;
            }
            chkUpdateCustom3.Checked = txtCustom3.Enabled = first?.Length > 0;
        }

        /// <summary>
        /// Returns at once if the path box is already disabled at this point, leaving its text and
        /// checkbox as they were.
        /// </summary>
        private void PopulateDefaultDrivePath()
        {
            if (!txtPatchDrivePath.Enabled)
            {
                return;
            }

            IReadOnlyList<ManagedMachineDetails> managedMachineDetails = _presenter.MachineDetails;
            string first = managedMachineDetails.First().DeploymentDrive;
            if (managedMachineDetails.All(m => string.Equals(first, m.DeploymentDrive, StringComparison.OrdinalIgnoreCase)))
            {
                txtPatchDrivePath.Text = first;
            }
            chkUpdatePatchDrivePath.Checked = txtPatchDrivePath.Enabled = first?.Length > 0;
        }

        /// <summary>
        /// Rebuilds both recipient combos from non-system recipients sorted with the logical
        /// comparer. Individuals go into both lists, but groups go only into the admin list. Each
        /// combo's selection follows the first machine's owner or admin id.
        /// </summary>
        private void PopulateDefaultMachineAdminAndOwner(IEnumerable<MELRERO.Data.Protect.Emails.EmailRecipient> availableRecipients)
        {
            ManagedMachineDetails first = _presenter.MachineDetails.First();
            cmbMachineOwner.BeginUpdate();
            cmbMachineAdmin.BeginUpdate();
            cmbMachineOwner.ClearItems();
            cmbMachineAdmin.ClearItems();
            // The blank leading entry lets the user choose no recipient. The save path treats a
            // selection without an int value as "remove from every machine".
            cmbMachineOwner.Add(string.Empty);
            cmbMachineAdmin.Add(string.Empty);
            IEnumerable<MELRERO.Data.Protect.Emails.EmailRecipient> availableSortedRecipients = availableRecipients.Where(r => !r.IsSystem).OrderBy(r => r.Name, LogicalStringComparer.Default);
            foreach (MELRERO.Data.Protect.Emails.EmailRecipient recipient in availableSortedRecipients)
            {
                // The same item instance is added to both combos.
                var recipientItem = new ComboBoxItem<int>(recipient.GetEmailRecipientName(), recipient.Id);
                if (!recipient.IsGroup)
                {
                    int itemIndex = cmbMachineOwner.Add(recipientItem);
                    if (first.MachineOwner?.EmailRecipientId == recipientItem.Value)
                    {
                        cmbMachineOwner.SelectedIndex = itemIndex;
                    }
                }

                {
                    int itemIndex = cmbMachineAdmin.Add(recipientItem);
                    if (first.MachineAdministrator?.EmailRecipientId == recipientItem.Value)
                    {
                        cmbMachineAdmin.SelectedIndex = itemIndex;
                    }
                }
            }

            cmbMachineOwner.EndUpdate();
            cmbMachineAdmin.EndUpdate();
            // A count above 1 means at least one recipient followed the blank entry. Both
            // checkboxes use the owner list's count, so if only groups exist both stay unchecked.
            // Each checkbox also requires every machine to share the first machine's id, with null
            // matching null.
            bool enabled = cmbMachineOwner.Items.Count > 1;
            chkUpdateMachineOwner.Checked = cmbMachineOwner.Enabled = enabled && _presenter.MachineDetails.All(m => m.MachineOwner?.EmailRecipientId == first.MachineOwner?.EmailRecipientId);
            chkUpdateMachineAdmin.Checked = cmbMachineAdmin.Enabled = enabled && _presenter.MachineDetails.All(m => m.MachineAdministrator?.EmailRecipientId == first.MachineAdministrator?.EmailRecipientId);
        }

        /// <summary>
        /// The stored port is shown when all machines agree, null included, and null displays as
        /// 3389. The box is checked only when the first port is non-null and the shown value is not
        /// 3389. Examples: all 3390 gives checked; all 3389 gives unchecked; 3390 and 3391 leave
        /// the spinner's earlier value, which then decides the check.
        /// </summary>
        private void PopulateDefaultRdpPort()
        {
            IReadOnlyList<ManagedMachineDetails> machineDetails = _presenter.MachineDetails;
            int? first = machineDetails.First().RdpPort;
            if (machineDetails.All(m => first == m.RdpPort))
            {
                numRdpPort.Value = first ?? DefaultRdpPort;
            }

            chkUpdateRdpPort.Checked = numRdpPort.Enabled = first != null && (int)numRdpPort.Value != DefaultRdpPort;
        }

        /// <summary>
        /// Lists the machine names in logical sort order, turning off the FocusSelectedRow that the
        /// designer enabled.
        /// </summary>
        private void PopulateMachineNames()
        {
            txtMachines.FocusSelectedRow = false;
            txtMachines.AddRange(_presenter.Machines.OrderBy(m => m.MachineName, LogicalStringComparer.Default).Select(m => m.MachineName));
        }

        /// <summary>
        /// Copies each checked value onto the first machine's details only, then passes that object
        /// and a spec of the checkbox flags plus the chosen credential to the presenter. Owner and
        /// admin changes are saved next, and the local cache is refreshed last so it reflects both
        /// saves.
        /// </summary>
        private async Task SaveAsync(CancellationToken cancellationToken)
        {
            ManagedMachineDetails machineDetail = _presenter.MachineDetails.First();

            #region Update Machine

            if (chkUpdatePatchDrivePath.Checked)
            {
                // Blank or whitespace text stores null, clearing the property; anything else is
                // stored trimmed.
                machineDetail.DeploymentDrive = string.IsNullOrWhiteSpace(txtPatchDrivePath.Text) ? null : txtPatchDrivePath.Text.Trim();
            }

            if (chkUpdateCriticality.Checked)
            {
                // Cast to short; "None" or no selection stores -1.
                machineDetail.Criticality = (short)GetSelectedCriticality();
            }

            if (chkUpdateAssignedGroup.Checked)
            {
                machineDetail.AssignedGroup = string.IsNullOrWhiteSpace(txtAssignedGroup.Text) ? null : txtAssignedGroup.Text.Trim();
            }

            if (chkUpdateCustom1.Checked)
            {
                machineDetail.Custom1 = string.IsNullOrWhiteSpace(txtCustom1.Text) ? null : txtCustom1.Text.Trim();
            }

            if (chkUpdateCustom2.Checked)
            {
                machineDetail.Custom2 = string.IsNullOrWhiteSpace(txtCustom2.Text) ? null : txtCustom2.Text.Trim();
            }

            if (chkUpdateCustom3.Checked)
            {
                machineDetail.Custom3 = string.IsNullOrWhiteSpace(txtCustom3.Text) ? null : txtCustom3.Text.Trim();
            }

            if (chkUpdateRdpPort.Checked)
            {
                machineDetail.RdpPort = (int)numRdpPort.Value;
            }

            if (chkUpdateConnectionMethod.Checked)
            {
                // With nothing selected, IpAddress is written.
                machineDetail.ConnectionMethod = GetSelectedConnectionMethod() ?? MELRERO.Data.Services.Machines.ConnectionMethod.IpAddress;
            }

            #endregion

            #region Save

            // The arguments are positional flags, so their order must match the constructor. The
            // credential flag and credential travel only in the spec and are never copied onto the
            // details.
            var spec = new MachinePropertyBulkUpdateSpec(chkUpdatePatchDrivePath.Checked,
                                                          chkUpdateCriticality.Checked,
                                                          chkUpdateAssignedGroup.Checked,
                                                          chkUpdateCustom1.Checked,
                                                          chkUpdateCustom2.Checked,
                                                          chkUpdateCustom3.Checked,
                                                          chkCredentialUpdate.Checked,
                                                          uxCredential.SelectedCredential,
                                                          chkUpdateRdpPort.Checked,
                                                          chkUpdateConnectionMethod.Checked);
            await _presenter.SaveAsync(machineDetail, spec, cancellationToken).ConfigureAwait(true);

            // Owner and admin assignments are stored per machine, outside the spec.
            await SaveMachineAdminAndOwnersAsync(cancellationToken).ConfigureAwait(true);

            await _presenter.UpdateLocalCacheAsync(cancellationToken).ConfigureAwait(true);

            #endregion
        }

        /// <summary>
        /// For each checked role, reads the selected recipient id. With an id, machines whose
        /// current id differs have the role removed and re-added, and matching machines are left
        /// alone. Without one, the role is removed from every machine. Example: owner 5 chosen,
        /// owners 5, 7, null gives two updates. Only when something changed are the dirty details
        /// saved, throttled by LimitRunAsync with a limit of 8.
        /// </summary>
        private async Task SaveMachineAdminAndOwnersAsync(CancellationToken cancellationToken)
        {
            bool save = false;

            if (chkUpdateMachineOwner.Checked)
            {
                int? emailRecipientId = cmbMachineOwner.GetSelectedValueAsInt32();
                bool shouldAdd = emailRecipientId.HasValue;

                foreach (ManagedMachineDetails managedMachine in _presenter.MachineDetails)
                {
                    if (shouldAdd)
                    {
                        if (managedMachine.MachineOwner?.EmailRecipientId != emailRecipientId.Value)
                        {
                            managedMachine.RemoveMachineOwner();
                            managedMachine.AddMachineOwner(emailRecipientId.Value);
                            save = true;
                        }
                    }
                    else
                    {
                        managedMachine.RemoveMachineOwner();
                        save = true;
                    }
                }
            }

            if (chkUpdateMachineAdmin.Checked)
            {
                int? emailRecipientId = cmbMachineAdmin.GetSelectedValueAsInt32();
                bool shouldAdd = emailRecipientId.HasValue;

                foreach (ManagedMachineDetails managedMachine in _presenter.MachineDetails)
                {
                    if (shouldAdd)
                    {
                        if (managedMachine.MachineAdministrator?.EmailRecipientId != emailRecipientId.Value)
                        {
                            managedMachine.RemoveMachineAdmin();
                            managedMachine.AddMachineAdmin(emailRecipientId.Value);
                            save = true;
                        }
                    }
                    else
                    {
                        managedMachine.RemoveMachineAdmin();
                        save = true;
                    }
                }
            }

            if (save)
            {
                // ConfigureAwait(false) may finish off the UI thread. The caller's
                // ConfigureAwait(true) await resumes on the UI thread afterwards.
                await _presenter.MachineDetails.Where(md => md.IsDirty)
                                               .Select(md => (Func<Task>)md.SaveAsync)
                                               .ToArray()
                                               .LimitRunAsync(8, cancellationToken)
                                               .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The connection method row is shown only when client permissions allow scan or deploy,
        /// and the RDP port row only when the branding feature allows it. Hiding a row does not
        /// change its checkbox.
        /// </summary>
        private void ToggleViewByLicense()
        {
            lcCmbConnectionMethod.SetVisibility(ClientPermissions.CanScanOrDeploy);
            lcNumRdpPort.SetVisibility(MELRERO.Branding.Features.Rdp);
        }

        /// <summary>
        /// Lets a credential change reuse the same enable-sync logic.
        /// </summary>
        private void UxCredentialSelectedCredentialChanged(object sender, Credentials.CredentialEventArgs e)
        {
            ValueChanged(sender, e);
        }

        /// <summary>
        /// Runs on credential checkbox, port and credential changes; the credential picker is
        /// enabled only while its checkbox is checked.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            uxCredential.Enabled = chkCredentialUpdate.Checked;
        }

        /// <summary>
        /// Creates the controls and places each property checkbox in column 0 and its editor in
        /// column 1 of an 11-row table, with the help link in the last row. It wires the
        /// CheckedChanged, Save, Cancel, Help, link and resize handlers, and anchors the flyout to
        /// the form. It must run before any other code touches the controls.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkMachinePropertiesEditor));
            var columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            var columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            var rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition2 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition3 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition4 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition5 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition6 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition7 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition8 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition9 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition10 = new DevExpress.XtraLayout.RowDefinition();
            var rowDefinition11 = new DevExpress.XtraLayout.RowDefinition();
            txtCustom3 = new STTextBox();
            pnlMultipleMachines = new STLayoutControl();
            btnHelp = new STHelpButton();
            lnkHelpMeChooseConnectionMethod = new STLinkLabel();
            cmbConnectionMethod = new STComboBox();
            chkUpdateConnectionMethod = new STCheckBox();
            chkUpdateRdpPort = new STCheckBox();
            chkUpdatePatchDrivePath = new STCheckBox();
            chkUpdateCriticality = new STCheckBox();
            chkUpdateAssignedGroup = new STCheckBox();
            txtMachines = new ScrollingStatusControl();
            chkUpdateMachineOwner = new STCheckBox();
            chkUpdateMachineAdmin = new STCheckBox();
            cmbMachineAdmin = new STComboBox();
            cmbMachineOwner = new STComboBox();
            chkUpdateCustom3 = new STCheckBox();
            chkUpdateCustom2 = new STCheckBox();
            chkUpdateCustom1 = new STCheckBox();
            btnSave = new STSimpleButton();
            btnCancel = new STSimpleButton();
            txtPatchDrivePath = new STTextBox();
            txtCustom2 = new STTextBox();
            txtAssignedGroup = new STTextBox();
            numRdpPort = new STNumericUpDown();
            txtCustom1 = new STTextBox();
            uxCredential = new Credentials.AssignCredential();
            chkCredentialUpdate = new STCheckBox();
            cboCriticality = new STComboBox();
            root = new STLayoutControlGroup();
            emptySpaceItem1 = new EmptySpaceItem();
            lcBtnCancel = new LayoutControlItem();
            lcBtnSave = new LayoutControlItem();
            emptySpaceItem3 = new EmptySpaceItem();
            grpProperties = new STLayoutControlGroup();
            lcUxCredential = new LayoutControlItem();
            lcChkCredentialUpdate = new LayoutControlItem();
            grpPropertiesTable = new STLayoutControlGroup();
            lcChkUpdatePatchDrivePath = new LayoutControlItem();
            lcTxtPatchDrivePath = new LayoutControlItem();
            lcChkUpdateCriticality = new LayoutControlItem();
            lcCboCriticality = new LayoutControlItem();
            lcChkUpdateMachineOwner = new LayoutControlItem();
            lcCmbMachineOwner = new LayoutControlItem();
            lcChkUpdateMachineAdmin = new LayoutControlItem();
            lcCmbMachineAdmin = new LayoutControlItem();
            lcChkUpdateAssignedGroup = new LayoutControlItem();
            lcTxtAssignedGroup = new LayoutControlItem();
            lcChkUpdateCustom1 = new LayoutControlItem();
            lcTxtCustom1 = new LayoutControlItem();
            lcChkUpdateCustom2 = new LayoutControlItem();
            lcTxtCustom2 = new LayoutControlItem();
            lcChkUpdateCustom3 = new LayoutControlItem();
            lcTxtCustom3 = new LayoutControlItem();
            lcChkUpdateRdpPort = new LayoutControlItem();
            lcNumRdpPort = new LayoutControlItem();
            lcChkUpdateConnectionMethod = new LayoutControlItem();
            lcCmbConnectionMethod = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            lcLnkHelpMeChooseConnectionMethod = new LayoutControlItem();
            grpMachines = new STLayoutControlGroup();
            lcTxtMachines = new LayoutControlItem();
            lcBtnHelp = new LayoutControlItem();
            fpHelpMeChooseConnectionMethod = new STFlyoutPanel();
            ((System.ComponentModel.ISupportInitialize)txtCustom3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlMultipleMachines).BeginInit();
            pnlMultipleMachines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lnkHelpMeChooseConnectionMethod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbConnectionMethod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateConnectionMethod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateRdpPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdatePatchDrivePath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCriticality.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateAssignedGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateMachineOwner.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateMachineAdmin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbMachineAdmin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbMachineOwner.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPatchDrivePath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCustom2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtAssignedGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRdpPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCustom1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkCredentialUpdate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboCriticality.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcUxCredential).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkCredentialUpdate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpPropertiesTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdatePatchDrivePath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtPatchDrivePath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCriticality).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcCboCriticality).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateMachineOwner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbMachineOwner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateMachineAdmin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbMachineAdmin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateAssignedGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtAssignedGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateRdpPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcNumRdpPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateConnectionMethod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbConnectionMethod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcLnkHelpMeChooseConnectionMethod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpMachines).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtMachines).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnHelp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fpHelpMeChooseConnectionMethod).BeginInit();
            SuspendLayout();
            //
            // txtCustom3
            //
            resources.ApplyResources(txtCustom3, "txtCustom3");
            txtCustom3.MaxLength = 0;
            txtCustom3.Name = "txtCustom3";
            txtCustom3.StyleController = pnlMultipleMachines;
            txtCustom3.UseSystemPasswordChar = false;
            //
            // pnlMultipleMachines
            //
            pnlMultipleMachines.AllowCustomization = false;
            pnlMultipleMachines.Controls.Add(btnHelp);
            pnlMultipleMachines.Controls.Add(lnkHelpMeChooseConnectionMethod);
            pnlMultipleMachines.Controls.Add(cmbConnectionMethod);
            pnlMultipleMachines.Controls.Add(chkUpdateConnectionMethod);
            pnlMultipleMachines.Controls.Add(chkUpdateRdpPort);
            pnlMultipleMachines.Controls.Add(chkUpdatePatchDrivePath);
            pnlMultipleMachines.Controls.Add(chkUpdateCriticality);
            pnlMultipleMachines.Controls.Add(chkUpdateAssignedGroup);
            pnlMultipleMachines.Controls.Add(txtMachines);
            pnlMultipleMachines.Controls.Add(chkUpdateMachineOwner);
            pnlMultipleMachines.Controls.Add(chkUpdateMachineAdmin);
            pnlMultipleMachines.Controls.Add(cmbMachineAdmin);
            pnlMultipleMachines.Controls.Add(cmbMachineOwner);
            pnlMultipleMachines.Controls.Add(chkUpdateCustom3);
            pnlMultipleMachines.Controls.Add(chkUpdateCustom2);
            pnlMultipleMachines.Controls.Add(chkUpdateCustom1);
            pnlMultipleMachines.Controls.Add(btnSave);
            pnlMultipleMachines.Controls.Add(btnCancel);
            pnlMultipleMachines.Controls.Add(txtCustom3);
            pnlMultipleMachines.Controls.Add(txtPatchDrivePath);
            pnlMultipleMachines.Controls.Add(txtCustom2);
            pnlMultipleMachines.Controls.Add(txtAssignedGroup);
            pnlMultipleMachines.Controls.Add(numRdpPort);
            pnlMultipleMachines.Controls.Add(txtCustom1);
            pnlMultipleMachines.Controls.Add(uxCredential);
            pnlMultipleMachines.Controls.Add(chkCredentialUpdate);
            pnlMultipleMachines.Controls.Add(cboCriticality);
            resources.ApplyResources(pnlMultipleMachines, "pnlMultipleMachines");
            pnlMultipleMachines.Name = "pnlMultipleMachines";
            pnlMultipleMachines.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1332, 260, 561, 350);
            pnlMultipleMachines.Root = root;
            //
            // btnHelp
            //
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = pnlMultipleMachines;
            btnHelp.Click += BtnHelpClick;
            //
            // lnkHelpMeChooseConnectionMethod
            //
            resources.ApplyResources(lnkHelpMeChooseConnectionMethod, "lnkHelpMeChooseConnectionMethod");
            lnkHelpMeChooseConnectionMethod.Name = "lnkHelpMeChooseConnectionMethod";
            lnkHelpMeChooseConnectionMethod.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            lnkHelpMeChooseConnectionMethod.Properties.Appearance.Options.UseBackColor = true;
            lnkHelpMeChooseConnectionMethod.Properties.BorderStyle = BorderStyles.NoBorder;
            lnkHelpMeChooseConnectionMethod.Properties.ReadOnly = true;
            lnkHelpMeChooseConnectionMethod.StyleController = pnlMultipleMachines;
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
            cmbConnectionMethod.StyleController = pnlMultipleMachines;
            //
            // chkUpdateConnectionMethod
            //
            chkUpdateConnectionMethod.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkUpdateConnectionMethod, "chkUpdateConnectionMethod");
            chkUpdateConnectionMethod.Name = "chkUpdateConnectionMethod";
            chkUpdateConnectionMethod.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateConnectionMethod.Properties.Caption = resources.GetString("chkUpdateConnectionMethod.Properties.Caption");
            chkUpdateConnectionMethod.StyleController = pnlMultipleMachines;
            chkUpdateConnectionMethod.CheckedChanged += ChkUpdateConnectionMethodCheckedChanged;
            //
            // chkUpdateRdpPort
            //
            chkUpdateRdpPort.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkUpdateRdpPort, "chkUpdateRdpPort");
            chkUpdateRdpPort.Name = "chkUpdateRdpPort";
            chkUpdateRdpPort.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateRdpPort.Properties.Caption = resources.GetString("chkUpdateRdpPort.Properties.Caption");
            chkUpdateRdpPort.StyleController = pnlMultipleMachines;
            chkUpdateRdpPort.CheckedChanged += ChkUpdateRdpPortCheckedChanged;
            //
            // chkUpdatePatchDrivePath
            //
            resources.ApplyResources(chkUpdatePatchDrivePath, "chkUpdatePatchDrivePath");
            chkUpdatePatchDrivePath.AutoSizeInLayoutControl = true;
            chkUpdatePatchDrivePath.CausesValidation = false;
            chkUpdatePatchDrivePath.Name = "chkUpdatePatchDrivePath";
            chkUpdatePatchDrivePath.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdatePatchDrivePath.Properties.AutoWidth = true;
            chkUpdatePatchDrivePath.Properties.Caption = resources.GetString("chkUpdatePatchDrivePath.Properties.Caption");
            chkUpdatePatchDrivePath.StyleController = pnlMultipleMachines;
            chkUpdatePatchDrivePath.CheckedChanged += ChkUpdatePatchDrivePathCheckedChanged;
            //
            // chkUpdateCriticality
            //
            resources.ApplyResources(chkUpdateCriticality, "chkUpdateCriticality");
            chkUpdateCriticality.AutoSizeInLayoutControl = true;
            chkUpdateCriticality.CausesValidation = false;
            chkUpdateCriticality.Name = "chkUpdateCriticality";
            chkUpdateCriticality.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateCriticality.Properties.AutoWidth = true;
            chkUpdateCriticality.Properties.Caption = resources.GetString("chkUpdateCriticality.Properties.Caption");
            chkUpdateCriticality.StyleController = pnlMultipleMachines;
            chkUpdateCriticality.CheckedChanged += ChkUpdateCriticalityCheckedChanged;
            //
            // chkUpdateAssignedGroup
            //
            chkUpdateAssignedGroup.AutoSizeInLayoutControl = true;
            chkUpdateAssignedGroup.CausesValidation = false;
            resources.ApplyResources(chkUpdateAssignedGroup, "chkUpdateAssignedGroup");
            chkUpdateAssignedGroup.Name = "chkUpdateAssignedGroup";
            chkUpdateAssignedGroup.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateAssignedGroup.Properties.AutoWidth = true;
            chkUpdateAssignedGroup.Properties.Caption = resources.GetString("chkUpdateAssignedGroup.Properties.Caption");
            chkUpdateAssignedGroup.StyleController = pnlMultipleMachines;
            chkUpdateAssignedGroup.CheckedChanged += ChkUpdateAssignedGroupCheckedChanged;
            //
            // txtMachines
            //
            txtMachines.AutoScrollToBottom = false;
            txtMachines.FocusSelectedRow = true;
            resources.ApplyResources(txtMachines, "txtMachines");
            txtMachines.Name = "txtMachines";
            //
            // chkUpdateMachineOwner
            //
            chkUpdateMachineOwner.AutoSizeInLayoutControl = true;
            chkUpdateMachineOwner.CausesValidation = false;
            resources.ApplyResources(chkUpdateMachineOwner, "chkUpdateMachineOwner");
            chkUpdateMachineOwner.Name = "chkUpdateMachineOwner";
            chkUpdateMachineOwner.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateMachineOwner.Properties.AutoWidth = true;
            chkUpdateMachineOwner.Properties.Caption = resources.GetString("chkUpdateMachineOwner.Properties.Caption");
            chkUpdateMachineOwner.StyleController = pnlMultipleMachines;
            chkUpdateMachineOwner.CheckedChanged += ChkUpdateMachineOwnerCheckedChanged;
            //
            // chkUpdateMachineAdmin
            //
            chkUpdateMachineAdmin.AutoSizeInLayoutControl = true;
            chkUpdateMachineAdmin.CausesValidation = false;
            resources.ApplyResources(chkUpdateMachineAdmin, "chkUpdateMachineAdmin");
            chkUpdateMachineAdmin.Name = "chkUpdateMachineAdmin";
            chkUpdateMachineAdmin.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateMachineAdmin.Properties.AutoWidth = true;
            chkUpdateMachineAdmin.Properties.Caption = resources.GetString("chkUpdateMachineAdmin.Properties.Caption");
            chkUpdateMachineAdmin.StyleController = pnlMultipleMachines;
            chkUpdateMachineAdmin.CheckedChanged += ChkUpdateMachineAdminCheckedChanged;
            //
            // cmbMachineAdmin
            //
            resources.ApplyResources(cmbMachineAdmin, "cmbMachineAdmin");
            cmbMachineAdmin.Name = "cmbMachineAdmin";
            cmbMachineAdmin.Properties.AllowNullInput = DefaultBoolean.False;
            cmbMachineAdmin.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbMachineAdmin.Properties.Buttons")) });
            cmbMachineAdmin.Properties.PopupFormMinSize = new System.Drawing.Size(300, 40);
            cmbMachineAdmin.Properties.PopupSizeable = true;
            cmbMachineAdmin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbMachineAdmin.StyleController = pnlMultipleMachines;
            //
            // cmbMachineOwner
            //
            resources.ApplyResources(cmbMachineOwner, "cmbMachineOwner");
            cmbMachineOwner.Name = "cmbMachineOwner";
            cmbMachineOwner.Properties.AllowNullInput = DefaultBoolean.False;
            cmbMachineOwner.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbMachineOwner.Properties.Buttons")) });
            cmbMachineOwner.Properties.PopupFormMinSize = new System.Drawing.Size(300, 40);
            cmbMachineOwner.Properties.PopupSizeable = true;
            cmbMachineOwner.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbMachineOwner.StyleController = pnlMultipleMachines;
            //
            // chkUpdateCustom3
            //
            chkUpdateCustom3.AutoSizeInLayoutControl = true;
            chkUpdateCustom3.CausesValidation = false;
            resources.ApplyResources(chkUpdateCustom3, "chkUpdateCustom3");
            chkUpdateCustom3.Name = "chkUpdateCustom3";
            chkUpdateCustom3.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateCustom3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            chkUpdateCustom3.Properties.Appearance.Options.UseBackColor = true;
            chkUpdateCustom3.Properties.AutoWidth = true;
            chkUpdateCustom3.Properties.Caption = resources.GetString("chkUpdateCustom3.Properties.Caption");
            chkUpdateCustom3.StyleController = pnlMultipleMachines;
            chkUpdateCustom3.CheckedChanged += ChkUpdateCustom3CheckedChanged;
            //
            // chkUpdateCustom2
            //
            chkUpdateCustom2.AutoSizeInLayoutControl = true;
            chkUpdateCustom2.CausesValidation = false;
            resources.ApplyResources(chkUpdateCustom2, "chkUpdateCustom2");
            chkUpdateCustom2.Name = "chkUpdateCustom2";
            chkUpdateCustom2.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateCustom2.Properties.AutoWidth = true;
            chkUpdateCustom2.Properties.Caption = resources.GetString("chkUpdateCustom2.Properties.Caption");
            chkUpdateCustom2.StyleController = pnlMultipleMachines;
            chkUpdateCustom2.CheckedChanged += ChkUpdateCustom2CheckedChanged;
            //
            // chkUpdateCustom1
            //
            chkUpdateCustom1.AutoSizeInLayoutControl = true;
            chkUpdateCustom1.CausesValidation = false;
            resources.ApplyResources(chkUpdateCustom1, "chkUpdateCustom1");
            chkUpdateCustom1.Name = "chkUpdateCustom1";
            chkUpdateCustom1.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkUpdateCustom1.Properties.AutoWidth = true;
            chkUpdateCustom1.Properties.Caption = resources.GetString("chkUpdateCustom1.Properties.Caption");
            chkUpdateCustom1.StyleController = pnlMultipleMachines;
            chkUpdateCustom1.CheckedChanged += ChkUpdateCustom1CheckedChanged;
            //
            // btnSave
            //
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.AutoWidthInLayoutControl = true;
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlMultipleMachines;
            btnSave.Click += BtnSaveClick;
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlMultipleMachines;
            btnCancel.Click += BtnCancelClick;
            //
            // txtPatchDrivePath
            //
            resources.ApplyResources(txtPatchDrivePath, "txtPatchDrivePath");
            txtPatchDrivePath.MaxLength = 0;
            txtPatchDrivePath.Name = "txtPatchDrivePath";
            txtPatchDrivePath.StyleController = pnlMultipleMachines;
            txtPatchDrivePath.UseSystemPasswordChar = false;
            //
            // txtCustom2
            //
            resources.ApplyResources(txtCustom2, "txtCustom2");
            txtCustom2.MaxLength = 0;
            txtCustom2.Name = "txtCustom2";
            txtCustom2.StyleController = pnlMultipleMachines;
            txtCustom2.UseSystemPasswordChar = false;
            //
            // txtAssignedGroup
            //
            resources.ApplyResources(txtAssignedGroup, "txtAssignedGroup");
            txtAssignedGroup.MaxLength = 0;
            txtAssignedGroup.Name = "txtAssignedGroup";
            txtAssignedGroup.StyleController = pnlMultipleMachines;
            txtAssignedGroup.UseSystemPasswordChar = false;
            //
            // numRdpPort
            //
            resources.ApplyResources(numRdpPort, "numRdpPort");
            numRdpPort.Name = "numRdpPort";
            numRdpPort.Properties.Buttons.AddRange(new[] { new EditorButton() });
            numRdpPort.Properties.IsFloatValue = false;
            numRdpPort.Properties.Mask.EditMask = resources.GetString("numRdpPort.Properties.Mask.EditMask");
            numRdpPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            numRdpPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numRdpPort.StyleController = pnlMultipleMachines;
            numRdpPort.Value = 3389D;
            //
            // txtCustom1
            //
            resources.ApplyResources(txtCustom1, "txtCustom1");
            txtCustom1.MaxLength = 0;
            txtCustom1.Name = "txtCustom1";
            txtCustom1.StyleController = pnlMultipleMachines;
            txtCustom1.UseSystemPasswordChar = false;
            //
            // uxCredential
            //
            uxCredential.AccessibleCredentialsOnly = true;
            resources.ApplyResources(uxCredential, "uxCredential");
            uxCredential.InternallyLoadCredentials = true;
            uxCredential.Name = "uxCredential";
            uxCredential.ShowClearButton = true;
            uxCredential.SelectedCredentialChanged += UxCredentialSelectedCredentialChanged;
            //
            // chkCredentialUpdate
            //
            chkCredentialUpdate.AutoSizeInLayoutControl = true;
            chkCredentialUpdate.CausesValidation = false;
            resources.ApplyResources(chkCredentialUpdate, "chkCredentialUpdate");
            chkCredentialUpdate.Name = "chkCredentialUpdate";
            chkCredentialUpdate.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkCredentialUpdate.Properties.AutoWidth = true;
            chkCredentialUpdate.Properties.Caption = resources.GetString("chkCredentialUpdate.Properties.Caption");
            chkCredentialUpdate.StyleController = pnlMultipleMachines;
            chkCredentialUpdate.CheckedChanged += ValueChanged;
            //
            // cboCriticality
            //
            resources.ApplyResources(cboCriticality, "cboCriticality");
            cboCriticality.Name = "cboCriticality";
            cboCriticality.Properties.AllowNullInput = DefaultBoolean.False;
            cboCriticality.Properties.Buttons.AddRange(new[] { new EditorButton((ButtonPredefines)resources.GetObject("cboCriticality.Properties.Buttons")) });
            cboCriticality.Properties.PopupFormMinSize = new System.Drawing.Size(426, 40);
            cboCriticality.Properties.PopupSizeable = true;
            cboCriticality.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboCriticality.StyleController = pnlMultipleMachines;
            //
            // root
            //
            resources.ApplyResources(root, "root");
            root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem1, lcBtnCancel, lcBtnSave, emptySpaceItem3, grpProperties, grpMachines, lcBtnHelp });
            root.Name = "Root";
            root.Size = new System.Drawing.Size(922, 458);
            root.TextVisible = false;
            //
            // emptySpaceItem1
            //
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 399);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(902, 12);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcBtnCancel
            //
            lcBtnCancel.Control = btnCancel;
            lcBtnCancel.Location = new System.Drawing.Point(823, 411);
            lcBtnCancel.Name = "lcBtnCancel";
            lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            lcBtnCancel.TextVisible = false;
            //
            // lcBtnSave
            //
            lcBtnSave.Control = btnSave;
            lcBtnSave.Location = new System.Drawing.Point(744, 411);
            lcBtnSave.Name = "lcBtnSave";
            lcBtnSave.Size = new System.Drawing.Size(79, 27);
            lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            lcBtnSave.TextVisible = false;
            //
            // emptySpaceItem3
            //
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(0, 411);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(744, 27);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            //
            // grpProperties
            //
            resources.ApplyResources(grpProperties, "grpProperties");
            grpProperties.Items.AddRange(new BaseLayoutItem[] { lcUxCredential, lcChkCredentialUpdate, grpPropertiesTable });
            grpProperties.Location = new System.Drawing.Point(394, 0);
            grpProperties.Name = "grpProperties";
            grpProperties.Size = new System.Drawing.Size(480, 399);
            //
            // lcUxCredential
            //
            lcUxCredential.Control = uxCredential;
            lcUxCredential.Location = new System.Drawing.Point(0, 286);
            lcUxCredential.Name = "lcUxCredential";
            lcUxCredential.Size = new System.Drawing.Size(456, 67);
            lcUxCredential.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(lcUxCredential, "lcUxCredential");
            lcUxCredential.TextLocation = Locations.Right;
            lcUxCredential.TextSize = new System.Drawing.Size(49, 13);
            //
            // lcChkCredentialUpdate
            //
            lcChkCredentialUpdate.Control = chkCredentialUpdate;
            lcChkCredentialUpdate.Location = new System.Drawing.Point(0, 262);
            lcChkCredentialUpdate.Name = "lcChkCredentialUpdate";
            lcChkCredentialUpdate.Size = new System.Drawing.Size(456, 24);
            lcChkCredentialUpdate.TextSize = new System.Drawing.Size(0, 0);
            lcChkCredentialUpdate.TextVisible = false;
            //
            // grpPropertiesTable
            //
            resources.ApplyResources(grpPropertiesTable, "grpPropertiesTable");
            grpPropertiesTable.GroupBordersVisible = false;
            grpPropertiesTable.Items.AddRange(new BaseLayoutItem[]
            {
                lcChkUpdatePatchDrivePath, lcTxtPatchDrivePath, lcChkUpdateCriticality, lcCboCriticality,
                lcChkUpdateMachineOwner, lcCmbMachineOwner, lcChkUpdateMachineAdmin, lcCmbMachineAdmin,
                lcChkUpdateAssignedGroup, lcTxtAssignedGroup, lcChkUpdateCustom1, lcTxtCustom1,
                lcChkUpdateCustom2, lcTxtCustom2, lcChkUpdateCustom3, lcTxtCustom3,
                lcChkUpdateRdpPort, lcNumRdpPort, lcChkUpdateConnectionMethod, lcCmbConnectionMethod,
                emptySpaceItem2, lcLnkHelpMeChooseConnectionMethod
            });
            grpPropertiesTable.LayoutMode = LayoutMode.Table;
            grpPropertiesTable.Location = new System.Drawing.Point(0, 0);
            grpPropertiesTable.Name = "grpPropertiesTable";
            columnDefinition1.SizeType = SizeType.AutoSize;
            columnDefinition1.Width = 202D;
            columnDefinition2.SizeType = SizeType.AutoSize;
            columnDefinition2.Width = 254D;
            grpPropertiesTable.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new[] { columnDefinition1, columnDefinition2 });
            rowDefinition1.Height = 24D;
            rowDefinition1.SizeType = SizeType.AutoSize;
            rowDefinition2.Height = 24D;
            rowDefinition2.SizeType = SizeType.AutoSize;
            rowDefinition3.Height = 24D;
            rowDefinition3.SizeType = SizeType.AutoSize;
            rowDefinition4.Height = 24D;
            rowDefinition4.SizeType = SizeType.AutoSize;
            rowDefinition5.Height = 24D;
            rowDefinition5.SizeType = SizeType.AutoSize;
            rowDefinition6.Height = 24D;
            rowDefinition6.SizeType = SizeType.AutoSize;
            rowDefinition7.Height = 24D;
            rowDefinition7.SizeType = SizeType.AutoSize;
            rowDefinition8.Height = 24D;
            rowDefinition8.SizeType = SizeType.AutoSize;
            rowDefinition9.Height = 24D;
            rowDefinition9.SizeType = SizeType.AutoSize;
            rowDefinition10.Height = 24D;
            rowDefinition10.SizeType = SizeType.AutoSize;
            rowDefinition11.Height = 22D;
            rowDefinition11.SizeType = SizeType.AutoSize;
            grpPropertiesTable.OptionsTableLayoutGroup.RowDefinitions.AddRange(new[]
            {
                rowDefinition1, rowDefinition2, rowDefinition3, rowDefinition4, rowDefinition5, rowDefinition6,
                rowDefinition7, rowDefinition8, rowDefinition9, rowDefinition10, rowDefinition11
            });
            grpPropertiesTable.Size = new System.Drawing.Size(456, 262);
            grpPropertiesTable.TextVisible = false;
            //
            // lcChkUpdatePatchDrivePath
            //
            lcChkUpdatePatchDrivePath.Control = chkUpdatePatchDrivePath;
            lcChkUpdatePatchDrivePath.Location = new System.Drawing.Point(0, 0);
            lcChkUpdatePatchDrivePath.Name = "lcChkUpdatePatchDrivePath";
            lcChkUpdatePatchDrivePath.Size = new System.Drawing.Size(202, 24);
            lcChkUpdatePatchDrivePath.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdatePatchDrivePath.TextVisible = false;
            //
            // lcTxtPatchDrivePath
            //
            lcTxtPatchDrivePath.Control = txtPatchDrivePath;
            resources.ApplyResources(lcTxtPatchDrivePath, "lcTxtPatchDrivePath");
            lcTxtPatchDrivePath.Location = new System.Drawing.Point(202, 0);
            lcTxtPatchDrivePath.Name = "lcTxtPatchDrivePath";
            lcTxtPatchDrivePath.OptionsTableLayoutItem.ColumnIndex = 1;
            lcTxtPatchDrivePath.Size = new System.Drawing.Size(254, 24);
            lcTxtPatchDrivePath.TextSize = new System.Drawing.Size(0, 0);
            lcTxtPatchDrivePath.TextVisible = false;
            //
            // lcChkUpdateCriticality
            //
            lcChkUpdateCriticality.Control = chkUpdateCriticality;
            lcChkUpdateCriticality.Location = new System.Drawing.Point(0, 24);
            lcChkUpdateCriticality.Name = "lcChkUpdateCriticality";
            lcChkUpdateCriticality.OptionsTableLayoutItem.RowIndex = 1;
            lcChkUpdateCriticality.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateCriticality.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateCriticality.TextVisible = false;
            //
            // lcCboCriticality
            //
            lcCboCriticality.Control = cboCriticality;
            resources.ApplyResources(lcCboCriticality, "lcCboCriticality");
            lcCboCriticality.Location = new System.Drawing.Point(202, 24);
            lcCboCriticality.Name = "lcCboCriticality";
            lcCboCriticality.OptionsTableLayoutItem.ColumnIndex = 1;
            lcCboCriticality.OptionsTableLayoutItem.RowIndex = 1;
            lcCboCriticality.Size = new System.Drawing.Size(254, 24);
            lcCboCriticality.TextSize = new System.Drawing.Size(0, 0);
            lcCboCriticality.TextVisible = false;
            //
            // lcChkUpdateMachineOwner
            //
            lcChkUpdateMachineOwner.Control = chkUpdateMachineOwner;
            lcChkUpdateMachineOwner.Location = new System.Drawing.Point(0, 48);
            lcChkUpdateMachineOwner.Name = "lcChkUpdateMachineOwner";
            lcChkUpdateMachineOwner.OptionsTableLayoutItem.RowIndex = 2;
            lcChkUpdateMachineOwner.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateMachineOwner.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateMachineOwner.TextVisible = false;
            //
            // lcCmbMachineOwner
            //
            lcCmbMachineOwner.ContentVertAlignment = VertAlignment.Center;
            lcCmbMachineOwner.Control = cmbMachineOwner;
            lcCmbMachineOwner.Location = new System.Drawing.Point(202, 48);
            lcCmbMachineOwner.Name = "lcCmbMachineOwner";
            lcCmbMachineOwner.OptionsTableLayoutItem.ColumnIndex = 1;
            lcCmbMachineOwner.OptionsTableLayoutItem.RowIndex = 2;
            lcCmbMachineOwner.Size = new System.Drawing.Size(254, 24);
            lcCmbMachineOwner.TextSize = new System.Drawing.Size(0, 0);
            lcCmbMachineOwner.TextVisible = false;
            //
            // lcChkUpdateMachineAdmin
            //
            lcChkUpdateMachineAdmin.Control = chkUpdateMachineAdmin;
            lcChkUpdateMachineAdmin.Location = new System.Drawing.Point(0, 72);
            lcChkUpdateMachineAdmin.Name = "lcChkUpdateMachineAdmin";
            lcChkUpdateMachineAdmin.OptionsTableLayoutItem.RowIndex = 3;
            lcChkUpdateMachineAdmin.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateMachineAdmin.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateMachineAdmin.TextVisible = false;
            //
            // lcCmbMachineAdmin
            //
            lcCmbMachineAdmin.ContentVertAlignment = VertAlignment.Center;
            lcCmbMachineAdmin.Control = cmbMachineAdmin;
            lcCmbMachineAdmin.Location = new System.Drawing.Point(202, 72);
            lcCmbMachineAdmin.Name = "lcCmbMachineAdmin";
            lcCmbMachineAdmin.OptionsTableLayoutItem.ColumnIndex = 1;
            lcCmbMachineAdmin.OptionsTableLayoutItem.RowIndex = 3;
            lcCmbMachineAdmin.Size = new System.Drawing.Size(254, 24);
            lcCmbMachineAdmin.TextSize = new System.Drawing.Size(0, 0);
            lcCmbMachineAdmin.TextVisible = false;
            //
            // lcChkUpdateAssignedGroup
            //
            lcChkUpdateAssignedGroup.Control = chkUpdateAssignedGroup;
            lcChkUpdateAssignedGroup.Location = new System.Drawing.Point(0, 96);
            lcChkUpdateAssignedGroup.Name = "lcChkUpdateAssignedGroup";
            lcChkUpdateAssignedGroup.OptionsTableLayoutItem.RowIndex = 4;
            lcChkUpdateAssignedGroup.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateAssignedGroup.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateAssignedGroup.TextVisible = false;
            //
            // lcTxtAssignedGroup
            //
            lcTxtAssignedGroup.Control = txtAssignedGroup;
            lcTxtAssignedGroup.Location = new System.Drawing.Point(202, 96);
            lcTxtAssignedGroup.Name = "lcTxtAssignedGroup";
            lcTxtAssignedGroup.OptionsTableLayoutItem.ColumnIndex = 1;
            lcTxtAssignedGroup.OptionsTableLayoutItem.RowIndex = 4;
            lcTxtAssignedGroup.Size = new System.Drawing.Size(254, 24);
            lcTxtAssignedGroup.TextSize = new System.Drawing.Size(0, 0);
            lcTxtAssignedGroup.TextVisible = false;
            //
            // lcChkUpdateCustom1
            //
            lcChkUpdateCustom1.Control = chkUpdateCustom1;
            resources.ApplyResources(lcChkUpdateCustom1, "lcChkUpdateCustom1");
            lcChkUpdateCustom1.Location = new System.Drawing.Point(0, 120);
            lcChkUpdateCustom1.Name = "lcChkUpdateCustom1";
            lcChkUpdateCustom1.OptionsTableLayoutItem.RowIndex = 5;
            lcChkUpdateCustom1.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateCustom1.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateCustom1.TextVisible = false;
            //
            // lcTxtCustom1
            //
            lcTxtCustom1.ContentVertAlignment = VertAlignment.Center;
            lcTxtCustom1.Control = txtCustom1;
            resources.ApplyResources(lcTxtCustom1, "lcTxtCustom1");
            lcTxtCustom1.Location = new System.Drawing.Point(202, 120);
            lcTxtCustom1.Name = "lcTxtCustom1";
            lcTxtCustom1.OptionsTableLayoutItem.ColumnIndex = 1;
            lcTxtCustom1.OptionsTableLayoutItem.RowIndex = 5;
            lcTxtCustom1.Size = new System.Drawing.Size(254, 24);
            lcTxtCustom1.TextSize = new System.Drawing.Size(0, 0);
            lcTxtCustom1.TextVisible = false;
            //
            // lcChkUpdateCustom2
            //
            lcChkUpdateCustom2.Control = chkUpdateCustom2;
            resources.ApplyResources(lcChkUpdateCustom2, "lcChkUpdateCustom2");
            lcChkUpdateCustom2.Location = new System.Drawing.Point(0, 144);
            lcChkUpdateCustom2.Name = "lcChkUpdateCustom2";
            lcChkUpdateCustom2.OptionsTableLayoutItem.RowIndex = 6;
            lcChkUpdateCustom2.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateCustom2.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateCustom2.TextVisible = false;
            //
            // lcTxtCustom2
            //
            lcTxtCustom2.ContentVertAlignment = VertAlignment.Center;
            lcTxtCustom2.Control = txtCustom2;
            resources.ApplyResources(lcTxtCustom2, "lcTxtCustom2");
            lcTxtCustom2.Location = new System.Drawing.Point(202, 144);
            lcTxtCustom2.Name = "lcTxtCustom2";
            lcTxtCustom2.OptionsTableLayoutItem.ColumnIndex = 1;
            lcTxtCustom2.OptionsTableLayoutItem.RowIndex = 6;
            lcTxtCustom2.Size = new System.Drawing.Size(254, 24);
            lcTxtCustom2.TextSize = new System.Drawing.Size(0, 0);
            lcTxtCustom2.TextVisible = false;
            //
            // lcChkUpdateCustom3
            //
            lcChkUpdateCustom3.Control = chkUpdateCustom3;
            resources.ApplyResources(lcChkUpdateCustom3, "lcChkUpdateCustom3");
            lcChkUpdateCustom3.Location = new System.Drawing.Point(0, 168);
            lcChkUpdateCustom3.Name = "lcChkUpdateCustom3";
            lcChkUpdateCustom3.OptionsTableLayoutItem.RowIndex = 7;
            lcChkUpdateCustom3.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateCustom3.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateCustom3.TextVisible = false;
            //
            // lcTxtCustom3
            //
            lcTxtCustom3.ContentVertAlignment = VertAlignment.Center;
            lcTxtCustom3.Control = txtCustom3;
            resources.ApplyResources(lcTxtCustom3, "lcTxtCustom3");
            lcTxtCustom3.Location = new System.Drawing.Point(202, 168);
            lcTxtCustom3.Name = "lcTxtCustom3";
            lcTxtCustom3.OptionsTableLayoutItem.ColumnIndex = 1;
            lcTxtCustom3.OptionsTableLayoutItem.RowIndex = 7;
            lcTxtCustom3.Size = new System.Drawing.Size(254, 24);
            lcTxtCustom3.TextSize = new System.Drawing.Size(0, 0);
            lcTxtCustom3.TextVisible = false;
            //
            // lcChkUpdateRdpPort
            //
            lcChkUpdateRdpPort.Control = chkUpdateRdpPort;
            lcChkUpdateRdpPort.Location = new System.Drawing.Point(0, 192);
            lcChkUpdateRdpPort.Name = "lcChkUpdateRdpPort";
            lcChkUpdateRdpPort.OptionsTableLayoutItem.RowIndex = 8;
            lcChkUpdateRdpPort.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateRdpPort.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateRdpPort.TextVisible = false;
            //
            // lcNumRdpPort
            //
            lcNumRdpPort.Control = numRdpPort;
            resources.ApplyResources(lcNumRdpPort, "lcNumRdpPort");
            lcNumRdpPort.Location = new System.Drawing.Point(202, 192);
            lcNumRdpPort.Name = "lcNumRdpPort";
            lcNumRdpPort.OptionsTableLayoutItem.ColumnIndex = 1;
            lcNumRdpPort.OptionsTableLayoutItem.RowIndex = 8;
            lcNumRdpPort.Size = new System.Drawing.Size(254, 24);
            lcNumRdpPort.TextSize = new System.Drawing.Size(0, 0);
            lcNumRdpPort.TextVisible = false;
            //
            // lcChkUpdateConnectionMethod
            //
            lcChkUpdateConnectionMethod.Control = chkUpdateConnectionMethod;
            lcChkUpdateConnectionMethod.Location = new System.Drawing.Point(0, 216);
            lcChkUpdateConnectionMethod.Name = "lcChkUpdateConnectionMethod";
            lcChkUpdateConnectionMethod.OptionsTableLayoutItem.RowIndex = 9;
            lcChkUpdateConnectionMethod.Size = new System.Drawing.Size(202, 24);
            lcChkUpdateConnectionMethod.TextSize = new System.Drawing.Size(0, 0);
            lcChkUpdateConnectionMethod.TextVisible = false;
            //
            // lcCmbConnectionMethod
            //
            lcCmbConnectionMethod.Control = cmbConnectionMethod;
            lcCmbConnectionMethod.Location = new System.Drawing.Point(202, 216);
            lcCmbConnectionMethod.Name = "lcCmbConnectionMethod";
            lcCmbConnectionMethod.OptionsTableLayoutItem.ColumnIndex = 1;
            lcCmbConnectionMethod.OptionsTableLayoutItem.RowIndex = 9;
            lcCmbConnectionMethod.Size = new System.Drawing.Size(254, 24);
            lcCmbConnectionMethod.TextSize = new System.Drawing.Size(0, 0);
            lcCmbConnectionMethod.TextVisible = false;
            //
            // emptySpaceItem2
            //
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 240);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.OptionsTableLayoutItem.RowIndex = 10;
            emptySpaceItem2.Size = new System.Drawing.Size(202, 22);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            //
            // lcLnkHelpMeChooseConnectionMethod
            //
            lcLnkHelpMeChooseConnectionMethod.Control = lnkHelpMeChooseConnectionMethod;
            lcLnkHelpMeChooseConnectionMethod.Location = new System.Drawing.Point(202, 240);
            lcLnkHelpMeChooseConnectionMethod.Name = "lcLnkHelpMeChooseConnectionMethod";
            lcLnkHelpMeChooseConnectionMethod.OptionsTableLayoutItem.ColumnIndex = 1;
            lcLnkHelpMeChooseConnectionMethod.OptionsTableLayoutItem.RowIndex = 10;
            lcLnkHelpMeChooseConnectionMethod.Size = new System.Drawing.Size(254, 22);
            lcLnkHelpMeChooseConnectionMethod.TextSize = new System.Drawing.Size(0, 0);
            lcLnkHelpMeChooseConnectionMethod.TextVisible = false;
            //
            // grpMachines
            //
            resources.ApplyResources(grpMachines, "grpMachines");
            grpMachines.Items.AddRange(new BaseLayoutItem[] { lcTxtMachines });
            grpMachines.Location = new System.Drawing.Point(0, 0);
            grpMachines.Name = "grpMachines";
            grpMachines.Size = new System.Drawing.Size(394, 399);
            //
            // lcTxtMachines
            //
            lcTxtMachines.Control = txtMachines;
            lcTxtMachines.Location = new System.Drawing.Point(0, 0);
            lcTxtMachines.Name = "lcTxtMachines";
            lcTxtMachines.Size = new System.Drawing.Size(370, 353);
            lcTxtMachines.TextSize = new System.Drawing.Size(0, 0);
            lcTxtMachines.TextVisible = false;
            //
            // lcBtnHelp
            //
            lcBtnHelp.ContentHorzAlignment = HorzAlignment.Far;
            lcBtnHelp.ContentVertAlignment = VertAlignment.Top;
            lcBtnHelp.Control = btnHelp;
            lcBtnHelp.Location = new System.Drawing.Point(874, 0);
            lcBtnHelp.Name = "lcBtnHelp";
            lcBtnHelp.Size = new System.Drawing.Size(28, 399);
            lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            lcBtnHelp.TextVisible = false;
            //
            // fpHelpMeChooseConnectionMethod
            //
            fpHelpMeChooseConnectionMethod.Appearance.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            fpHelpMeChooseConnectionMethod.Appearance.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            fpHelpMeChooseConnectionMethod.Appearance.Options.UseBackColor = true;
            fpHelpMeChooseConnectionMethod.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(fpHelpMeChooseConnectionMethod, "fpHelpMeChooseConnectionMethod");
            fpHelpMeChooseConnectionMethod.Name = "fpHelpMeChooseConnectionMethod";
            fpHelpMeChooseConnectionMethod.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Manual;
            fpHelpMeChooseConnectionMethod.OptionsBeakPanel.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            fpHelpMeChooseConnectionMethod.OwnerControl = this;
            //
            // BulkMachinePropertiesEditor
            //
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(fpHelpMeChooseConnectionMethod);
            Controls.Add(pnlMultipleMachines);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BulkMachinePropertiesEditor";
            ShowInTaskbar = false;
            Resize += FormResize;
            ((System.ComponentModel.ISupportInitialize)txtCustom3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlMultipleMachines).EndInit();
            pnlMultipleMachines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lnkHelpMeChooseConnectionMethod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbConnectionMethod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateConnectionMethod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateRdpPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdatePatchDrivePath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCriticality.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateAssignedGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateMachineOwner.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateMachineAdmin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbMachineAdmin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbMachineOwner.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkUpdateCustom1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPatchDrivePath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCustom2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtAssignedGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRdpPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCustom1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkCredentialUpdate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboCriticality.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)root).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcUxCredential).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkCredentialUpdate).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpPropertiesTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdatePatchDrivePath).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtPatchDrivePath).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCriticality).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcCboCriticality).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateMachineOwner).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbMachineOwner).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateMachineAdmin).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbMachineAdmin).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateAssignedGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtAssignedGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom1).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom1).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom2).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom2).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateCustom3).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtCustom3).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateRdpPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcNumRdpPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcChkUpdateConnectionMethod).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcCmbConnectionMethod).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcLnkHelpMeChooseConnectionMethod).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpMachines).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcTxtMachines).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcBtnHelp).EndInit();
            ((System.ComponentModel.ISupportInitialize)fpHelpMeChooseConnectionMethod).EndInit();
            ResumeLayout(false);
        }
    }
}
