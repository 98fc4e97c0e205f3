/*
 * Edits a single file or signature rule: its path, arguments, policy choice and option checkboxes,
 * plus an optional metadata tab and, for signature rules, a hash and version read from the chosen
 * file. Callers set the public properties before showing the form, and the Load handler runs
 * SetControls, which copies the backing fields into the controls and applies the visibility flags,
 * so most inputs only take effect if set before Load. Checkbox handlers copy values back into the
 * fields that the public getters return. Pressing OK runs ValidateAll; when the form then closes
 * with OK, the Commit event can keep it open by returning false. Browsing and picking more than
 * one file closes the dialog with OK at once, leaving the paths in FileNames.
 */
namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab.ViewInfo;

    using AM;
    using AM.Utilities;
    using AM.Controls;
    using AM.Dialogs.Helper_Classes;
    using AM.Utilities;

    using ValroTro.Aom.Generic;

    using Resources = AM.Dialogs.DialogResources;

    public partial class CustomCommandLineDlg : XtraForm
    {
        /// <summary>
        /// Trimmed text of the arguments box; it is copied into the box on Load only when it is
        /// non-empty.
        /// </summary>
        private string _strArguments = string.Empty;
        /// <summary>
        /// Compared, as its string value, against each group behaviour's SID in
        /// NotifyToAddAdminGroup.
        /// </summary>
        private readonly SecurityIdentifier BuiltinAdminsSID =
            new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
        /// <summary>
        /// Fixed at construction; it makes the path box read-only with click-to-browse and shows
        /// the hash group.
        /// </summary>
        private readonly bool m_ruleIsSignatureFile;
        private bool _ApplyToChildProcesses = false;
        /// <summary>
        /// Last single file picked in the browse dialog; used as the fallback path when populating
        /// metadata from the box text fails.
        /// </summary>
        private string _browsedForFileName = null;
        private bool _ChangeOwnership = false;
        /// <summary>
        /// Write-only input that SetControls puts into the path box when it is non-empty.
        /// </summary>
        private string _strInputFilename = null;
        /// <summary>
        /// Starts empty, so NotifyToAddAdminGroup shows nothing until a caller supplies policies;
        /// it is indexed by SelectedPolicyIndex, so its order must match the names given to
        /// PolicyNames.
        /// </summary>
        private ReadOnlyCollection<URMPolicy> _urmPolicies = new ReadOnlyCollection<URMPolicy>(new URMPolicy[] { });
        private bool allowMultiSelect = true;
        /// <summary>
        /// Inverse of checkApplyPolicyToCommonDialogs: true means that box is unchecked.
        /// </summary>
        private bool m_applyStandardUserToBrowseDlg = true;
        /// <summary>
        /// Set only by the AllowUntrustedOwner setter and read once in SetControls, so the checkbox
        /// stays hidden unless that setter runs before Load.
        /// </summary>
        private bool m_displayAllowUntrustedOwner;

        private bool m_displayReplaceWithEnvironmentVariableCheck;
        private bool m_displayUseRegularExpression;
        private bool m_displayUseRegularExpressionArgs;
        /// <summary>
        /// Defaults to true and is pushed into the checkbox in SetControls.
        /// </summary>
        private bool m_replaceWithEnvironmentVariables = true;
        /// <summary>
        /// Holds either the browse results or, after ValidateData, the single trimmed path.
        /// </summary>
        private readonly List<string> fileNames = new List<string>();
        private string filter = string.Empty;

        /// <summary>
        /// If rule is null, the title and icon keep their designer values and the rule is not
        /// treated as a signature.
        /// </summary>
        public CustomCommandLineDlg(bool isEdit, RuleItem rule)
        {
            this.InitializeComponent();

            if (rule != null)
            {
                this.InitDialogText(isEdit, rule);
            }

            this.m_ruleIsSignatureFile = rule is SignatureFile;
            if (this.m_ruleIsSignatureFile)
            {
                // Typing is disabled, so a click on the box opens the file browser through
                // editSignature_Click instead.
                this.editFile.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                this.editFile.Click += this.editSignature_Click;
            }

            // The hash and rescan group only appears for signature rules.
            this.lcLayoutControlGroupFileHash.SetVisibility(this.m_ruleIsSignatureFile);

            // Rescan stays disabled until the Hash setter receives a non-empty value.
            this.buttonRescan.Enabled = false;

            // These handlers are removed again in CustomCommandLineDlg_Disposed.
            this.Disposed += this.CustomCommandLineDlg_Disposed;
            this.fileMetadata.PopulateEditorMetadata += this.fileMetadata_PopulateEditorMetadata;
            this.fileMetadata.VerifyCertificate += this.fileMetadata_VerifyCertificate;

            this.checkUseRegExpr.CheckedChanged += this.checkUseRegExpr_CheckedChanged;
            this.HelpRequested += this.CustomCommandLineDlg_HelpRequested;
        }

        /// <summary>
        /// Raised from OnClosing only when DialogResult is OK; returning false cancels the close.
        /// </summary>
        public event CommitDel Commit;

        public bool AllowMultiSelect
        {
            get
            {
                return this.allowMultiSelect;
            }

            set
            {
                this.allowMultiSelect = value;
            }
        }

        /// <summary>
        /// The setter also decides whether the checkbox is shown, taken from FeatureVisibility, but
        /// that choice is applied only in SetControls on Load.
        /// </summary>
        public bool AllowUntrustedOwner
        {
            get
            {
                return this.checkAllowUntrustedOwner.Checked;
            }

            set
            {
                this.m_displayAllowUntrustedOwner = FeatureVisibility.TrustedOwnershipEnabled;
                this.checkAllowUntrustedOwner.Checked = value;
            }
        }

        public bool ApplyStandardUserToBrowseDlg
        {
            get
            {
                return this.m_applyStandardUserToBrowseDlg;
            }

            set
            {
                this.m_applyStandardUserToBrowseDlg = value;
            }
        }

        /// <summary>
        /// Copied into its checkbox on Load and kept in step by
        /// ApplyToChildrenCheckEdit_CheckedChanged.
        /// </summary>
        public bool ApplyToChildProcesses
        {
            get
            {
                return this._ApplyToChildProcesses;
            }

            set
            {
                this._ApplyToChildProcesses = value;
            }
        }

        public string Arguments
        {
            get
            {
                return this._strArguments;
            }

            set
            {
                this._strArguments = value;
            }
        }

        /// <summary>
        /// Copied into its checkbox on Load; the CheckedChanged handler updates it and re-evaluates
        /// the admin-membership warning.
        /// </summary>
        public bool ChangeOwnership
        {
            get
            {
                return this._ChangeOwnership;
            }

            set
            {
                this._ChangeOwnership = value;
            }
        }

        public string Description
        {
            get
            {
                return this.editDescription.Text;
            }

            set
            {
                this.editDescription.Text = value;
            }
        }

        public bool DisplayReplaceWithEnvironmentVariableCheck
        {
            get
            {
                return this.m_displayReplaceWithEnvironmentVariableCheck;
            }

            set
            {
                this.m_displayReplaceWithEnvironmentVariableCheck = value;
            }
        }

        public bool DisplayUseRegularExpression
        {
            get
            {
                return this.m_displayUseRegularExpression;
            }

            set
            {
                this.m_displayUseRegularExpression = value;
            }
        }

        public bool DisplayUseRegularExpressionArgs
        {
            get
            {
                return this.m_displayUseRegularExpressionArgs;
            }

            set
            {
                this.m_displayUseRegularExpressionArgs = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers see every later change made by browsing or validation.
        /// </summary>
        public List<string> FileNames { get => this.fileNames; }

        public string Filter
        {
            get
            {
                return this.filter;
            }

            set
            {
                this.filter = value;
            }
        }

        /// <summary>
        /// Setting an empty value also disables Rescan; any non-empty value enables it.
        /// </summary>
        public string Hash
        {
            get
            {
                return this.editHash.Text;
            }

            set
            {
                this.editHash.Text = value;
                this.buttonRescan.Enabled = !string.IsNullOrEmpty(this.editHash.Text);
            }
        }

        public string InputFilename
        {
            set
            {
                this._strInputFilename = value;
            }
        }

        /// <summary>
        /// The setter also shows or hides the checkbox according to
        /// FeatureVisibility.TrustedOwnershipEnabled.
        /// </summary>
        public bool MakeAccessible
        {
            get
            {
                return this.checkMakeAccessible.Checked;
            }

            set
            {
                this.lcCheckMakeAccessible.SetVisibility(FeatureVisibility.TrustedOwnershipEnabled);
                this.checkMakeAccessible.Checked = value;
            }
        }

        /// <summary>
        /// The metadata tab is hidden by the designer, so it appears only after a caller assigns
        /// Metadata; ValidateAll checks the metadata editor only while this is non-null.
        /// </summary>
        public FileMetadata Metadata
        {
            get
            {
                return this.fileMetadata.FileMetadata;
            }

            set
            {
                this.fileMetadata.FileMetadata = value;
                this.lcTabMetadata.SetVisibility(true);
            }
        }

        /// <summary>
        /// Replaces all combo items; the order must match URMPolicies because the selected index is
        /// used on both.
        /// </summary>
        public List<String> PolicyNames
        {
            set
            {
                this.comboPolicy.Properties.Items.Clear();
                this.comboPolicy.Properties.Items.AddRange(value);
            }
        }

        public PopulateMetadataDel PopulateMetadata { get; set; }

        public bool ReplaceWithEnvironmentVariables
        {
            get
            {
                return this.m_replaceWithEnvironmentVariables;
            }

            set
            {
                this.m_replaceWithEnvironmentVariables = value;
            }
        }

        /// <summary>
        /// Used both as the combo selection and as the index into URMPolicies in
        /// NotifyToAddAdminGroup.
        /// </summary>
        public int SelectedPolicyIndex
        {
            get
            {
                return this.comboPolicy.SelectedIndex;
            }

            set
            {
                this.comboPolicy.SelectedIndex = value;
            }
        }

        public ReadOnlyCollection<URMPolicy> URMPolicies
        {
            get
            {
                return this._urmPolicies;
            }

            set
            {
                this._urmPolicies = value;
            }
        }

        public bool UseRegularExpression
        {
            get
            {
                return this.checkUseRegExpr.Checked;
            }

            set
            {
                this.checkUseRegExpr.Checked = value;
            }
        }

        public bool UseRegularExpressionArgs
        {
            get
            {
                return this.checkUseRegExprArgs.Checked;
            }

            set
            {
                this.checkUseRegExprArgs.Checked = value;
            }
        }

        /// <summary>
        /// Algorithm passed to SignatureGeneratorHelpers.CalculateHash by ScanHash.
        /// </summary>
        public SignatureAlgorithm HashAlgorithm { get; set; } = SignatureAlgorithm.SHA1;

        /// <summary>
        /// Passed to HelpController.ShowHelp for F1 and for the tab header help button.
        /// </summary>
        public int HelpId { get; set; } = 600;

        public VerifyCertificateDel VerifyCertificate { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Public wrapper over the private event invoked by ValidateData for each file name; a
        /// handler returns StringValidationError.NotSet to accept a name.
        /// </summary>
        public event ValidationHandler ValidationRoutine
        {
            add
            {
                this.validationRoutine += value;
            }

            remove
            {
                this.validationRoutine -= value;
            }
        }

        private event ValidationHandler validationRoutine;

        public void SelectMetadataTab()
        {
            this.fileMetadata.SelectGeneralTab();
            this.lcTabControl.SelectedTabPage = this.lcTabMetadata;
        }

        /// <summary>
        /// Switches the outer tab first, then the editor's version tab; SelectMetadataTab does the
        /// same in the opposite order.
        /// </summary>
        public void SelectMetadataVersionTab()
        {
            this.lcTabControl.SelectedTabPage = this.lcTabMetadata;
            this.fileMetadata.SelectVersionTab();
        }

        /// <summary>
        /// The base call runs first so Closing subscribers run before Commit; the |= keeps any
        /// cancellation they already set.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if ((this.DialogResult == DialogResult.OK) && (this.Commit != null))
            {
                e.Cancel |= (!this.Commit());
            }
        }

        /// <summary>
        /// Focuses the path box once the form is visible, since that is the field filled first.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.editFile.Focus();
        }

        private void ApplyToChildrenCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this._ApplyToChildProcesses = this.checkApplyToChildProcesses.Checked;
        }

        private void ArgumentsTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            string arguments = this.editArguments.Text;
            // The trimmed text is written back only while the box is not being typed in, so the
            // box and Arguments stay equal without removing spaces the user is still typing.
            this.Arguments = arguments.Trim();
            if (!this.editArguments.ContainsFocus)
            {
                this.editArguments.Text = this.Arguments;
            }
        }

        private void BrowseBtn_Click(object sender, ButtonPressedEventArgs e)
        {
            this.BrowseForFileOrSignature();
        }

        /// <summary>
        /// With multi-select and more than one file chosen, the dialog closes with OK straight
        /// away, so ValidateAll does not run but OnClosing still raises Commit.
        /// </summary>
        private void BrowseForFileOrSignature()
        {
            using (OpenFileDialog openDlg = new OpenFileDialog())
            {
                openDlg.Filter = this.filter;
                openDlg.Multiselect = this.allowMultiSelect;
                if (openDlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.fileNames.Clear();
                    foreach (string str in openDlg.FileNames)
                    {
                        this.fileNames.Add(str);
                    }

                    if (this.fileNames.Count > 1)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                    else
                    {
                        // One file: remember it for the metadata fallback, show it, clear old
                        // errors, then compute its hash from the box text.
                        this._browsedForFileName = this.fileNames[0];
                        this.editFile.Text = this.fileNames[0];
                        this.errorProvider.ClearErrors();

                        // Scan hash
                        this.ScanHash();
                    }
                }
            }
        }

        private void browserStdRightsCB_CheckedChanged(object sender, EventArgs e)
        {
            // Stored inverted: checking the box sets ApplyStandardUserToBrowseDlg to false.
            this.ApplyStandardUserToBrowseDlg = !this.checkApplyPolicyToCommonDialogs.Checked;
        }

        /// <summary>
        /// Clearing Hash first also disables Rescan until ScanHash writes a new value; Refresh
        /// paints the empty box before the blocking sleep.
        /// </summary>
        private void ButtonRescanClick(object sender, EventArgs e)
        {
            this.Hash = string.Empty;
            this.editHash.Refresh();

            Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // This is purely just a work-around to actually see the hash reset
                // (especially since the scan is so quick)
                Thread.Sleep(400);

                this.ScanHash();
            }
            finally
            {
                // Restored in finally so the wait cursor does not remain if hashing throws.
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        private void changeOwnershipCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The field is updated before the warning check because NotifyToAddAdminGroup reads
            // the field, not the checkbox.
            this._ChangeOwnership = this.checkChangeOwnership.Checked;
            this.NotifyToAddAdminGroup();
        }

        private void checkUseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            this.ConfigureFileEditNullValuePrompt();
        }

        /// <summary>
        /// A different policy can differ in type and group actions, so the admin-membership warning
        /// is recomputed.
        /// </summary>
        private void comboPolicy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.NotifyToAddAdminGroup();
        }

        private void ConfigureFileEditNullValuePrompt()
        {
            // Shows a regular-expression sample or a plain-path sample as the empty-box prompt,
            // following checkUseRegExpr.
            this.editFile.Properties.NullValuePrompt = this.checkUseRegExpr.Checked ? Resources.URMFileEditRegExSample : Resources.URMFileEditRegularSample;
        }

        /// <summary>
        /// Unhooks the metadata editor callbacks, disposes the editor, then removes this handler
        /// itself.
        /// </summary>
        private void CustomCommandLineDlg_Disposed(object sender, EventArgs e)
        {
            this.fileMetadata.PopulateEditorMetadata -= this.fileMetadata_PopulateEditorMetadata;
            this.fileMetadata.VerifyCertificate -= this.fileMetadata_VerifyCertificate;
            this.fileMetadata.Dispose();
            this.Disposed -= this.CustomCommandLineDlg_Disposed;
        }

        private void CustomCommandLineDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(this.HelpId);
            hlpevent.Handled = true;
        }

        private void CustomCommandLineDlg_Load(object sender, EventArgs e)
        {
            // SetControls runs first so the checkboxes hold their initial values before the
            // binding below is created.
            this.SetControls();

            // Update the editability of allow untrusted owner according to the taking ownership setting
            this.checkAllowUntrustedOwner.DataBindings.Add("Enabled", this.checkMakeAccessible, "Checked");
        }

        private void editSignature_Click(object sender, EventArgs e)
        {
            this.BrowseForFileOrSignature();
        }

        /// <summary>
        /// Does nothing without a PopulateMetadata callback; here the last argument is false, while
        /// tab selection passes true.
        /// </summary>
        private void fileMetadata_PopulateEditorMetadata()
        {
            if (this.PopulateMetadata == null)
            {
                return;
            }

            this.PopulateMetadata(this, this.editFile.Text, this.Metadata, false);
        }

        private void fileMetadata_VerifyCertificate()
        {
            if (this.VerifyCertificate == null)
            {
                return;
            }

            this.VerifyCertificate(this, this.editFile.Text, this.Metadata);
        }

        /// <summary>
        /// New file rule: title only, then return. New signature rule: title, signature icon and
        /// signature wording for MakeAccessible. Edit: title formatted with the rule path and new
        /// OK text. Other RuleItem types keep the designer title.
        /// </summary>
        private void InitDialogText(bool isEdit, RuleItem rule)
        {
            File file = rule as File;
            SignatureFile signature = rule as SignatureFile;
            if (!isEdit)
            {
                if (file != null)
                {
                    this.Text = Resources.SelectURMFile;
                    return;
                }

                if (signature != null)
                {
                    this.Text = Resources.SelectURMSignature;
                    this.Icon = Resources.Active_signature_16;
                    this.checkMakeAccessible.Text = Resources.MakeSignatureAccessible;
                }
            }
            else
            {
                if (file != null)
                {
                    this.Text = string.Format(CultureInfo.CurrentCulture, Resources.EditURMFile, file.Path);
                }
                else if (signature != null)
                {
                    this.Text = string.Format(CultureInfo.CurrentCulture, Resources.EditURMSignature, signature.Path);
                    this.Icon = Resources.Active_signature_16;
                    this.checkMakeAccessible.Text = Resources.MakeSignatureAccessible;
                }

                this.OKBtn.Text = Resources.OKButtonText;
            }
        }

        private void lcTabControl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            // The tab header's custom button raises the same help request as F1.
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        /// <summary>
        /// Hides the warning, then shows it only when policies exist, change ownership is on, the
        /// selected policy is UserDefined and none of its group actions adds the Administrators
        /// SID. Example: actions [Remove Administrators] show the warning; [Add Administrators]
        /// hide it.
        /// </summary>
        private void NotifyToAddAdminGroup()
        {
            this.lcLabelEnsureAdminMembership.ContentVisible = false;

            if (0 < this._urmPolicies.Count)
            {
                // Check if change ownership has been configured
                if (this._ChangeOwnership)
                {
                    // Group behaviour behaves on a policy type specific basis
                    if (URMPolicyType.UserDefined == this._urmPolicies[this.SelectedPolicyIndex].PolicyType)
                    {
                        bool shouldSetGroupBehaviourToAdmin = true;    // Check if there is admin behaviour, otherwise set

                        // Check if there is a setting that will add the administrators group
                        foreach (URMGroupBehaviour groupBehaviour in this._urmPolicies[this.SelectedPolicyIndex].GroupMembershipActions.ArrayView)
                        {
                            // The SID strings are compared case-insensitively; a match only counts
                            // when its action is Add.
                            if (groupBehaviour.SID.Equals(this.BuiltinAdminsSID.Value, StringComparison.CurrentCultureIgnoreCase) == true)
                            {
                                if (groupBehaviour.Action == URMGroupAction.Add)
                                {
                                    shouldSetGroupBehaviourToAdmin = false;
                                    break;
                                }
                            }
                        }

                        this.lcLabelEnsureAdminMembership.ContentVisible = shouldSetGroupBehaviourToAdmin;
                    }
                }
            }
        }

        /// <summary>
        /// DialogResult is set only when validation passes; setting it closes the modal form, which
        /// leads to OnClosing and Commit.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (this.ValidateAll())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void replaceEnvVarsCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The field is what the public getter returns, so it has to follow the checkbox.
            this.m_replaceWithEnvironmentVariables = this.checkReplaceEnvVariables.Checked;
        }

        /// <summary>
        /// Hash and Version are cleared first, so a missing file or an empty hash leaves both
        /// empty; Version is only set together with a hash. The path comes from the box text, so
        /// callers set that first.
        /// </summary>
        private void ScanHash()
        {
            this.Hash = string.Empty;
            this.Version = string.Empty;

            string fileName = this.editFile.Text;
            if (!System.IO.File.Exists(fileName))
            {
                return;
            }

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(fileName);
            string fileVersion = info.FileVersion;

            string hash = SignatureGeneratorHelpers.CalculateHash(fileName, this.HashAlgorithm);
            if (string.IsNullOrEmpty(hash))
            {
                return;
            }

            this.Hash = hash;
            this.Version = fileVersion;
        }

        private void SetControls()
        {
            // Visibility flags are applied here, which is why the Display* properties and the
            // AllowUntrustedOwner setter must be used before Load.
            this.lcCheckReplaceEnvVariables.SetVisibility(this.m_displayReplaceWithEnvironmentVariableCheck);
            this.lcCheckUseRegExpr.SetVisibility(this.m_displayUseRegularExpression);
            this.lcCheckAllowUntrustedOwner.SetVisibility(this.m_displayAllowUntrustedOwner);
            this.lcCheckMakeAccessible.SetVisibility(FeatureVisibility.TrustedOwnershipEnabled);
            this.lcCheckUseRegExprArgs.SetVisibility(this.m_displayUseRegularExpressionArgs);

            this.lcLabelEnsureAdminMembership.ContentVisible = false;

            this.checkReplaceEnvVariables.Checked = this.m_replaceWithEnvironmentVariables;

            // Empty inputs leave the designer or earlier text in the boxes.
            if (string.IsNullOrEmpty(this._strInputFilename) == false)
            {
                this.editFile.Text = this._strInputFilename;
            }

            if (string.IsNullOrEmpty(this._strArguments) == false)
            {
                this.editArguments.Text = this._strArguments;
            }

            this.checkApplyToChildProcesses.Checked = this._ApplyToChildProcesses;
            this.checkChangeOwnership.Checked = this._ChangeOwnership;
            // Inverted, matching browserStdRightsCB_CheckedChanged.
            this.checkApplyPolicyToCommonDialogs.Checked = !this.ApplyStandardUserToBrowseDlg;

            // Sets the path prompt for the initial regular-expression state, since CheckedChanged
            // may not fire if the value is unchanged.
            this.ConfigureFileEditNullValuePrompt();

            this.SetResources();
        }

        private void SetResources()
        {
            // Index 0 is the single custom header button created in the designer.
            this.lcTabControl.CustomHeaderButtons[0].Image = Resources.Active_help_16;
        }

        /// <summary>
        /// Populates the metadata only while it still equals a freshly made default instance,
        /// compared by XML, so edits are never overwritten. It tries the box text first and falls
        /// back to the last browsed file if that fails.
        /// </summary>
        private void tabControlitem_SelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e)
        {
            if (e.Page == this.lcTabMetadata)
            {
                if (this.Metadata.Xml == FileMetadata.ManufactureInstance().Xml)
                {
                    PopulateMetadataDel populateDel = this.PopulateMetadata;
                    if (populateDel != null)
                    {
                        if (!populateDel(this, this.editFile.Text, this.Metadata, true))
                        {
                            if (!string.IsNullOrEmpty(this._browsedForFileName))
                            {
                                populateDel(this, this._browsedForFileName, this.Metadata, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both checks always run, because &amp;= does not short-circuit, so errors appear on both
        /// tabs. The metadata tab is selected only when the properties were valid but the metadata
        /// was not, so property errors keep their tab.
        /// </summary>
        private bool ValidateAll()
        {
            bool isValid = true;

            isValid &= this.ValidateData();

            if (this.Metadata != null)
            {
                bool oldValid = isValid;
                isValid &= this.fileMetadata.ValidateAll();
                if (oldValid && (!isValid))
                {
                    this.lcTabControl.SelectedTabPage = this.lcTabMetadata;
                }
            }

            return (isValid);
        }

        /// <summary>
        /// Trims the path back into the box. An empty path goes straight to the validation routine,
        /// which decides the error; a non-empty path becomes the only entry in fileNames and is
        /// checked by the validators in plain mode or by RegularExpressionInterop in regex mode.
        /// Arguments are checked only as a regular expression, and only when that option is on.
        /// </summary>
        private bool ValidateData()
        {
            bool isValid = true;

            this.errorProvider.ClearErrors();

            string fileName = this.editFile.Text;
            fileName = fileName.Trim();
            this.editFile.Text = fileName;
            if (string.IsNullOrEmpty(fileName))
            {
                StringValidationError error;
                error = this.validationRoutine(fileName, -1);
                if (error != StringValidationError.NotSet)
                {
                    string strError = StringValidationErrorText.GetError(error);
                    isValid = false;
                    this.errorProvider.SetError(this.editFile, strError);
                    this.lcTabControl.SelectedTabPage = this.lcTabProperties;
                }
            }
            else
            {
                // Either branch leaves exactly one entry, so names from an earlier multi-file
                // browse are dropped.
                if (this.fileNames.Count == 0)
                {
                    this.fileNames.Add(fileName);
                }
                else
                {
                    this.fileNames.Clear();
                    this.fileNames.Add(fileName);
                }

                // Validate file names
                if (!this.UseRegularExpression)
                {
                    if (this.validationRoutine != null)
                    {
                        foreach (string multiFileName in this.fileNames)
                        {
                            StringValidationError error;
                            error = this.validationRoutine(multiFileName, -1);
                            if (error != StringValidationError.NotSet)
                            {
                                string strError = StringValidationErrorText.GetError(error);
                                isValid = false;
                                this.errorProvider.SetError(this.editFile, strError);
                                // Each failing name overwrites the error text on the same box, so
                                // only the last message stays visible.
                                this.lcTabControl.SelectedTabPage = this.lcTabProperties;
                            }
                        }
                    }
                }
                else
                {
                    string strErrorNode;
                    // A regex failure sets the error but, unlike the branches above, does not
                    // switch tabs.
                    if (!RegularExpressionInterop.ValidateRegularExpressionString(this.editFile.Text, AM.Utilities.RegularExpressionInterop.NodeType.FilePath, out strErrorNode))
                    {
                        this.errorProvider.SetError(this.editFile, strErrorNode);
                        isValid = false;
                    }
                }

                string strErrorNodeArg = string.Empty;
                // The && skips the regex check entirely when the argument option is off, so plain
                // arguments are never validated here.
                if (this.UseRegularExpressionArgs && !RegularExpressionInterop.ValidateRegularExpressionString(this.editArguments.Text, out strErrorNodeArg))
                {
                    this.errorProvider.SetError(this.editArguments, strErrorNodeArg);
                    isValid = false;
                }
            }

            return isValid;
        }
    }
}
