/*
 * A WinForms user control that turns application control on or off for a policy and picks the
 * configuration and version assigned to it. SetPolicyAsync loads a policy into the controls: it
 * fills the "previously assigned" group from the stored previous version, sets the checkbox and
 * loads the configuration and version lists. SaveAcSettings writes the selection back onto the
 * policy and publishes a telemetry message. The checkbox handler, the chooser events and the
 * editor dialogs all end in UpdateConfigurationListAsync, which refetches both lists and rebinds
 * the chooser through the shared list fields.
 */
using DevExpress.XtraLayout;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    public sealed class EditACSettings : STUserControl
    {
        /// <summary>
        /// Configurations from the latest refresh; null until the first refresh, and read by the
        /// checkbox handler to decide whether any configuration exists.
        /// </summary>
        private IReadOnlyList<ConfigurationListItem> _configurationList;
        /// <summary>
        /// Set to true by SetPolicyAsync when the loaded policy already had a configuration;
        /// unchecking the box then asks for confirmation.
        /// </summary>
        private bool _policyOriginallyHasAC;
        /// <summary>
        /// Versions of the displayed configuration; cleared at the start of every refresh and left
        /// null when no configurations exist.
        /// </summary>
        private IReadOnlyList<ACConfigurationVersionListItem> _versionList;

        private IContainer components;
        private STCheckBox chkEnableAc;
        private STLayoutControl pnlEditACSettings;
        private STLayoutControlGroup stLayoutControlGroup1;
        private LayoutControlItem lcChkEnableAc;
        private ACConfigurationChooser uxAcConfigChooser;
        private LayoutControlItem lcUxAcConfigChooser;
        private STLabel lblPreviousVersionInfo;
        private STLabel lblPreviousConfigName;
        private STLabel lblPreviousVersionLabel;
        private STLabel lblPreviousConfigLabel;
        private LayoutControlItem lcLblPreviousConfigLabel;
        private LayoutControlItem lcLblPreviousVersionLabel;
        private LayoutControlItem lcLblPreviousConfigName;
        private LayoutControlItem lcLblPreviousVersionInfo;
        private EmptySpaceItem emptySpaceItem1;
        private STLayoutControlGroup lcgPreviouslyAssigned;

        public EditACSettings()
        {
            InitializeComponent();

            // Every chooser action handled here ends by refetching the lists, so the chooser
            // reflects the latest saved data.
            uxAcConfigChooser.EditClicked += uxAcConfigChooser_EditClicked;
            uxAcConfigChooser.NewClicked += uxAcConfigChooser_NewClicked;
            uxAcConfigChooser.ViewClicked += UxAcConfigChooser_ViewClicked;
            uxAcConfigChooser.SelectedConfigurationChanged += uxAcConfigChooserSelectedConfigurationChanged;
        }
        protected override void SetResources()
        {
            // Keeps the chooser usable only while application control is enabled.
            uxAcConfigChooser.Enabled = chkEnableAc.Checked;
        }
        /// <summary>
        /// With the box checked and a pinned version (not AlwaysUseLatest), an unchanged
        /// configuration and version keep the stored previous id, and any change makes the
        /// currently assigned version the previous one. Example: a policy pinned to version 7 gets
        /// version 9 chosen, so previous becomes 7; saving again with 9 keeps 7. Otherwise previous
        /// is cleared to null.
        /// </summary>
        internal void SaveAcSettings(Policy policy)
        {
            var acEnabled = chkEnableAc.Checked;
            var acConfiguration = uxAcConfigChooser.SelectedConfiguration;

            int? previousAcConfigVersionId = null;
            if (acEnabled && !uxAcConfigChooser.AlwaysUseLatest)
            {
                if (policy.AppControlConfigurationId == acConfiguration?.Uid &&
                    policy.AppControlConfigurationVersionId == uxAcConfigChooser.AcConfigurationVersionId)
                {
                    previousAcConfigVersionId = policy.PreviousACConfigurationVersionId;
                }
                else
                {
                    previousAcConfigVersionId = policy.AppControlConfigurationVersionId;
                }
            }

            policy.PreviousACConfigurationVersionId = previousAcConfigVersionId;
            // Unchecking clears both the configuration id and the version id, whatever the chooser
            // still shows.
            policy.AppControlConfigurationId = acEnabled ? acConfiguration?.Uid : null;
            policy.AppControlConfigurationVersionId = acEnabled ? uxAcConfigChooser.AcConfigurationVersionId : (int?)null;
            // This flag comes from the version id being null, not from the chooser's
            // AlwaysUseLatest property.
            var useLatest = uxAcConfigChooser.AcConfigurationVersionId == null ? "true" : "false";
            // The policy Uid and configuration name are sent as case-insensitive hash codes, not
            // as raw text; the configuration entry is an empty string when nothing is selected.
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Performance, "policy.ac", new Dictionary<string, string>
            {
                {"enabled", acEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture)},
                {"policy", StringComparer.OrdinalIgnoreCase.GetHashCode(policy.Uid).ToString(System.Globalization.CultureInfo.InvariantCulture)},
                {"configuration", acConfiguration != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(acConfiguration.Name).ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty},
                {"useLatest", useLatest}
            }));
        }
        internal async Task SetPolicyAsync(Policy policy)
        {
            //show assigned configuration, if any
            bool shouldShowPrevious = false;
            // The previous group is shown only when both the stored version and its configuration
            // are found; otherwise it stays hidden.
            if (policy.PreviousACConfigurationVersionId != null)
            {
                //show previous configuration and version info
                var lastAssignedVersion =
                    await AppControlConfigurationController.FindConfigurationVersionByIdAsync(
                        policy.PreviousACConfigurationVersionId.Value).ConfigureAwait(true);
                if (lastAssignedVersion != null)
                {
                    // The configuration is looked up together with the version id taken from the
                    // found version.
                    var config =
                        await AppControlConfigurationController.FindConfigurationByIdAsync(
                                lastAssignedVersion.ACConfigurationId, lastAssignedVersion.Id)
                            .ConfigureAwait(true);
                    if (config != null)
                    {
                        lblPreviousConfigName.Text = config.Name;
                        lblPreviousVersionInfo.Text =
                            new ACConfigurationVersionListItem(lastAssignedVersion).StandardVersionDisplay;

                        shouldShowPrevious = true;
                    }
                }
            }

            lcgPreviouslyAssigned.SetVisibility(shouldShowPrevious);

            // The handler is detached while Checked is set from code, so loading a policy shows no
            // prompts; it is attached again after the lists load.
            chkEnableAc.CheckedChanged -= stChkBxEnableAC_CheckedChanged;
            if (policy?.AppControlConfigurationId != null)
            {
                _policyOriginallyHasAC = true;
                chkEnableAc.Checked = true;
                // Passing the assigned ids makes the chooser preselect the policy's configuration
                // and version.
                await UpdateConfigurationListAsync(policy.AppControlConfigurationId, policy.AppControlConfigurationVersionId).ConfigureAwait(true);
            }
            else
            {
                chkEnableAc.Checked = false;
                await UpdateConfigurationListAsync().ConfigureAwait(true);
            }
            chkEnableAc.CheckedChanged += stChkBxEnableAC_CheckedChanged;
        }
        /// <summary>
        /// Does nothing when no configuration is selected. After the editor closes, the lists are
        /// refetched with the same configuration and version selected, so edits show up.
        /// </summary>
        private async Task EditConfigurationAsync()
        {
            var currentConfiguration = uxAcConfigChooser.SelectedConfiguration;
            if (currentConfiguration != null)
            {
                using (var editor = new ACConfigurationEditor())
                {
                    var presenter = new ACConfigurationEditorPresenter(editor);
                    await presenter.EditConfigurationAsync(this, currentConfiguration).ConfigureAwait(true);
                }
                await UpdateConfigurationListAsync(currentConfiguration.Uid, uxAcConfigChooser.AcConfigurationVersionId).ConfigureAwait(true);
            }
        }
        /// <summary>
        /// Returns true only when the editor returns a new id. The new configuration is then
        /// selected with no version (null).
        /// </summary>
        private async Task<bool> ShowACConfigurationEditorAsync()
        {
            Guid? newEntityId;
            using (var editor = new ACConfigurationEditor())
            {
                var presenter = new ACConfigurationEditorPresenter(editor);
                newEntityId = presenter.NewConfiguration(this);
            }
            if (newEntityId != null)
            {
                await UpdateConfigurationListAsync(newEntityId, null).ConfigureAwait(true);
            }
            return newEntityId != null;
        }

        /// <summary>
        /// The handler detaches itself so that reverting Checked below does not run it again.
        /// Checking with no configurations asks to create one, and declining or cancelling the
        /// editor unchecks the box. Unchecking on a policy that had application control asks for
        /// confirmation, and No checks the box again.
        /// </summary>
        private async void stChkBxEnableAC_CheckedChanged(object sender, EventArgs e)
        {
            chkEnableAc.CheckedChanged -= stChkBxEnableAC_CheckedChanged;
            if (chkEnableAc.Checked)
            {
                if (_configurationList == null || _configurationList.Count == 0)
                {
                    //none exist, can't enable AC
                    var dialogResult =
                        STMessageBox.ShowContinueQuestion(this, FormResources.ACMustCreateNewConfiguration,
                            FormResources.ApplicationControlDialogTitle);
                    if (dialogResult == DialogResult.Yes)
                    {
                        //new configuration
                        var created = await ShowACConfigurationEditorAsync().ConfigureAwait(true);
                        if (!created)
                        {
                            chkEnableAc.Checked = false;
                        }
                    }
                    else
                    {
                        chkEnableAc.Checked = false;
                    }
                }
            }
            else
            {
                //disable AC
                if (_policyOriginallyHasAC)
                {
                    var result = STMessageBox.ShowContinueQuestion(this, FormResources.ACWarningRemovingAC,
                        FormResources.ApplicationControlDialogTitle);

                    if (result == DialogResult.No)
                    {
                        chkEnableAc.Checked = true;
                    }
                }
            }

            // Uses the final state after any revert above.
            uxAcConfigChooser.Enabled = chkEnableAc.Checked;
            chkEnableAc.CheckedChanged += stChkBxEnableAC_CheckedChanged;
        }
        private Task UpdateConfigurationListAsync()
        {
            return UpdateConfigurationListAsync(null, null);
        }
        /// <summary>
        /// Refetches every configuration, then loads versions for the requested configuration, or
        /// for the first one when none is requested. Example: a null id with configurations A and B
        /// loads A's versions, but the chooser still receives null as the selection. With an empty
        /// list, versions stay null.
        /// </summary>
        private async Task UpdateConfigurationListAsync(Guid? selectedConfigurationId, int? selectedVersionId)
        {
            _versionList = null;
            var lst = await AppControlConfigurationController.FindConfigurationsAsync().ConfigureAwait(true);
            _configurationList = lst;
            if (_configurationList.Count > 0)
            {
                var displayConfigurationId = _configurationList[0].Configuration.Uid;
                if (selectedConfigurationId != null)
                {
                    displayConfigurationId = selectedConfigurationId.Value;
                }
                var versionList = await AppControlConfigurationController.FindAllVersionsByConfigurationIdAsync(displayConfigurationId).ConfigureAwait(true);
                _versionList = versionList;
            }
            uxAcConfigChooser.Bind(_configurationList, selectedConfigurationId, _versionList, selectedVersionId);
        }

        private async void uxAcConfigChooser_EditClicked(object sender, EventArgs e)
        {
            await EditConfigurationAsync().ConfigureAwait(true);
        }
        private async void uxAcConfigChooser_NewClicked(object sender, EventArgs e)
        {
            await ShowACConfigurationEditorAsync().ConfigureAwait(true);
        }
        private async void UxAcConfigChooser_ViewClicked(object sender, EventArgs e)
        {
            await ViewConfigurationAsync().ConfigureAwait(true);
        }
        private async void uxAcConfigChooserSelectedConfigurationChanged(object sender, EventArgs e)
        {
            var configuration = uxAcConfigChooser.SelectedConfiguration;
            // Choosing another configuration resets the version selection to null.
            await UpdateConfigurationListAsync(configuration.Uid, null).ConfigureAwait(true);
        }
        private async Task ViewConfigurationAsync()
        {
            var currentConfiguration = uxAcConfigChooser.SelectedConfiguration;
            // A null version id becomes 0 for both the viewer and the later refresh.
            var currentVersionId = uxAcConfigChooser.AcConfigurationVersionId ?? 0;
            if (currentConfiguration != null)
            {
                using (var editor = new ACConfigurationEditor())
                {
                    var presenter = new ACConfigurationEditorPresenter(editor);
                    await presenter.ViewConfigurationAsync(this,currentConfiguration, currentVersionId).ConfigureAwait(true);
                }
                await UpdateConfigurationListAsync(currentConfiguration.Uid, currentVersionId).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Releases designer components before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The checkbox handler is attached here, so it is active from
        /// construction onward.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(EditACSettings));
            chkEnableAc = new STCheckBox();
            pnlEditACSettings = new STLayoutControl();
            lblPreviousVersionInfo = new STLabel();
            lblPreviousConfigName = new STLabel();
            lblPreviousVersionLabel = new STLabel();
            lblPreviousConfigLabel = new STLabel();
            uxAcConfigChooser = new ACConfigurationChooser();
            stLayoutControlGroup1 = new STLayoutControlGroup();
            lcChkEnableAc = new LayoutControlItem();
            lcUxAcConfigChooser = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcgPreviouslyAssigned = new STLayoutControlGroup();
            lcLblPreviousConfigLabel = new LayoutControlItem();
            lcLblPreviousVersionLabel = new LayoutControlItem();
            lcLblPreviousConfigName = new LayoutControlItem();
            lcLblPreviousVersionInfo = new LayoutControlItem();
            ((ISupportInitialize)chkEnableAc.Properties).BeginInit();
            ((ISupportInitialize)pnlEditACSettings).BeginInit();
            pnlEditACSettings.SuspendLayout();
            ((ISupportInitialize)stLayoutControlGroup1).BeginInit();
            ((ISupportInitialize)lcChkEnableAc).BeginInit();
            ((ISupportInitialize)lcUxAcConfigChooser).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcgPreviouslyAssigned).BeginInit();
            ((ISupportInitialize)lcLblPreviousConfigLabel).BeginInit();
            ((ISupportInitialize)lcLblPreviousVersionLabel).BeginInit();
            ((ISupportInitialize)lcLblPreviousConfigName).BeginInit();
            ((ISupportInitialize)lcLblPreviousVersionInfo).BeginInit();
            SuspendLayout();
            // 
            // chkEnableAc
            // 
            chkEnableAc.AutoSizeInLayoutControl = true;
            chkEnableAc.CausesValidation = false;
            resources.ApplyResources(chkEnableAc, "chkEnableAc");
            chkEnableAc.Name = "chkEnableAc";
            chkEnableAc.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkEnableAc.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            chkEnableAc.Properties.Appearance.Options.UseBackColor = true;
            chkEnableAc.Properties.AutoWidth = true;
            chkEnableAc.Properties.Caption = resources.GetString("chkEnableAc.Properties.Caption");
            chkEnableAc.StyleController = pnlEditACSettings;
            chkEnableAc.CheckedChanged += stChkBxEnableAC_CheckedChanged;
            // 
            // pnlEditACSettings
            // 
            pnlEditACSettings.AllowCustomization = false;
            pnlEditACSettings.Controls.Add(lblPreviousVersionInfo);
            pnlEditACSettings.Controls.Add(lblPreviousConfigName);
            pnlEditACSettings.Controls.Add(lblPreviousVersionLabel);
            pnlEditACSettings.Controls.Add(lblPreviousConfigLabel);
            pnlEditACSettings.Controls.Add(uxAcConfigChooser);
            pnlEditACSettings.Controls.Add(chkEnableAc);
            resources.ApplyResources(pnlEditACSettings, "pnlEditACSettings");
            pnlEditACSettings.Name = "pnlEditACSettings";
            pnlEditACSettings.Root = stLayoutControlGroup1;
            // 
            // lblPreviousVersionInfo
            // 
            resources.ApplyResources(lblPreviousVersionInfo, "lblPreviousVersionInfo");
            lblPreviousVersionInfo.Name = "lblPreviousVersionInfo";
            lblPreviousVersionInfo.StyleController = pnlEditACSettings;
            // 
            // lblPreviousConfigName
            // 
            resources.ApplyResources(lblPreviousConfigName, "lblPreviousConfigName");
            lblPreviousConfigName.Name = "lblPreviousConfigName";
            lblPreviousConfigName.StyleController = pnlEditACSettings;
            // 
            // lblPreviousVersionLabel
            // 
            lblPreviousVersionLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lblPreviousVersionLabel.Appearance.FontStyleDelta");
            lblPreviousVersionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblPreviousVersionLabel, "lblPreviousVersionLabel");
            lblPreviousVersionLabel.Name = "lblPreviousVersionLabel";
            lblPreviousVersionLabel.StyleController = pnlEditACSettings;
            // 
            // lblPreviousConfigLabel
            // 
            lblPreviousConfigLabel.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lblPreviousConfigLabel.Appearance.FontStyleDelta");
            lblPreviousConfigLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblPreviousConfigLabel, "lblPreviousConfigLabel");
            lblPreviousConfigLabel.Name = "lblPreviousConfigLabel";
            lblPreviousConfigLabel.StyleController = pnlEditACSettings;
            // 
            // uxAcConfigChooser
            // 
            resources.ApplyResources(uxAcConfigChooser, "uxAcConfigChooser");
            uxAcConfigChooser.Name = "uxAcConfigChooser";
            // 
            // stLayoutControlGroup1
            // 
            resources.ApplyResources(stLayoutControlGroup1, "stLayoutControlGroup1");
            stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            stLayoutControlGroup1.GroupBordersVisible = false;
            stLayoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { lcChkEnableAc, lcUxAcConfigChooser, emptySpaceItem1, lcgPreviouslyAssigned });
            stLayoutControlGroup1.Name = "stLayoutControlGroup1";
            stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            stLayoutControlGroup1.Size = new System.Drawing.Size(669, 289);
            stLayoutControlGroup1.TextVisible = false;
            // 
            // lcChkEnableAc
            // 
            lcChkEnableAc.Control = chkEnableAc;
            resources.ApplyResources(lcChkEnableAc, "lcChkEnableAc");
            lcChkEnableAc.Location = new System.Drawing.Point(0, 0);
            lcChkEnableAc.Name = "lcChkEnableAc";
            lcChkEnableAc.Size = new System.Drawing.Size(669, 24);
            lcChkEnableAc.TextSize = new System.Drawing.Size(0, 0);
            lcChkEnableAc.TextVisible = false;
            // 
            // lcUxAcConfigChooser
            // 
            lcUxAcConfigChooser.Control = uxAcConfigChooser;
            resources.ApplyResources(lcUxAcConfigChooser, "lcUxAcConfigChooser");
            lcUxAcConfigChooser.Location = new System.Drawing.Point(0, 24);
            lcUxAcConfigChooser.Name = "lcUxAcConfigChooser";
            lcUxAcConfigChooser.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 15);
            lcUxAcConfigChooser.ShowInCustomizationForm = false;
            lcUxAcConfigChooser.Size = new System.Drawing.Size(669, 145);
            lcUxAcConfigChooser.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 5, 0);
            lcUxAcConfigChooser.TextSize = new System.Drawing.Size(0, 0);
            lcUxAcConfigChooser.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 210);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(669, 79);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgPreviouslyAssigned
            // 
            resources.ApplyResources(lcgPreviouslyAssigned, "lcgPreviouslyAssigned");
            lcgPreviouslyAssigned.GroupBordersVisible = false;
            lcgPreviouslyAssigned.Items.AddRange(new BaseLayoutItem[] { lcLblPreviousConfigLabel, lcLblPreviousVersionLabel, lcLblPreviousConfigName, lcLblPreviousVersionInfo });
            lcgPreviouslyAssigned.Location = new System.Drawing.Point(0, 169);
            lcgPreviouslyAssigned.Name = "lcgPreviouslyAssigned";
            lcgPreviouslyAssigned.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 5, 0);
            lcgPreviouslyAssigned.Size = new System.Drawing.Size(669, 41);
            lcgPreviouslyAssigned.TextVisible = false;
            // 
            // lcLblPreviousConfigLabel
            // 
            lcLblPreviousConfigLabel.Control = lblPreviousConfigLabel;
            resources.ApplyResources(lcLblPreviousConfigLabel, "lcLblPreviousConfigLabel");
            lcLblPreviousConfigLabel.Location = new System.Drawing.Point(0, 0);
            lcLblPreviousConfigLabel.Name = "lcLblPreviousConfigLabel";
            lcLblPreviousConfigLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(18, 5, 5, 5);
            lcLblPreviousConfigLabel.Size = new System.Drawing.Size(218, 23);
            lcLblPreviousConfigLabel.TextSize = new System.Drawing.Size(0, 0);
            lcLblPreviousConfigLabel.TextVisible = false;
            // 
            // lcLblPreviousVersionLabel
            // 
            lcLblPreviousVersionLabel.Control = lblPreviousVersionLabel;
            resources.ApplyResources(lcLblPreviousVersionLabel, "lcLblPreviousVersionLabel");
            lcLblPreviousVersionLabel.Location = new System.Drawing.Point(0, 23);
            lcLblPreviousVersionLabel.Name = "lcLblPreviousVersionLabel";
            lcLblPreviousVersionLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 5);
            lcLblPreviousVersionLabel.Size = new System.Drawing.Size(218, 18);
            lcLblPreviousVersionLabel.TextSize = new System.Drawing.Size(0, 0);
            lcLblPreviousVersionLabel.TextVisible = false;
            // 
            // lcLblPreviousConfigName
            // 
            lcLblPreviousConfigName.Control = lblPreviousConfigName;
            resources.ApplyResources(lcLblPreviousConfigName, "lcLblPreviousConfigName");
            lcLblPreviousConfigName.Location = new System.Drawing.Point(218, 0);
            lcLblPreviousConfigName.Name = "lcLblPreviousConfigName";
            lcLblPreviousConfigName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            lcLblPreviousConfigName.Size = new System.Drawing.Size(451, 23);
            lcLblPreviousConfigName.TextSize = new System.Drawing.Size(0, 0);
            lcLblPreviousConfigName.TextVisible = false;
            // 
            // lcLblPreviousVersionInfo
            // 
            lcLblPreviousVersionInfo.Control = lblPreviousVersionInfo;
            resources.ApplyResources(lcLblPreviousVersionInfo, "lcLblPreviousVersionInfo");
            lcLblPreviousVersionInfo.Location = new System.Drawing.Point(218, 23);
            lcLblPreviousVersionInfo.Name = "lcLblPreviousVersionInfo";
            lcLblPreviousVersionInfo.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 5);
            lcLblPreviousVersionInfo.Size = new System.Drawing.Size(451, 18);
            lcLblPreviousVersionInfo.TextSize = new System.Drawing.Size(0, 0);
            lcLblPreviousVersionInfo.TextVisible = false;
            // 
            // EditACSettings
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlEditACSettings);
            Name = "EditACSettings";
            ((ISupportInitialize)chkEnableAc.Properties).EndInit();
            ((ISupportInitialize)pnlEditACSettings).EndInit();
            pnlEditACSettings.ResumeLayout(false);
            ((ISupportInitialize)stLayoutControlGroup1).EndInit();
            ((ISupportInitialize)lcChkEnableAc).EndInit();
            ((ISupportInitialize)lcUxAcConfigChooser).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcgPreviouslyAssigned).EndInit();
            ((ISupportInitialize)lcLblPreviousConfigLabel).EndInit();
            ((ISupportInitialize)lcLblPreviousVersionLabel).EndInit();
            ((ISupportInitialize)lcLblPreviousConfigName).EndInit();
            ((ISupportInitialize)lcLblPreviousVersionInfo).EndInit();
            ResumeLayout(false);
        }
    }
}
