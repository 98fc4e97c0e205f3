/*
 * Collects one or more file paths plus arguments, a description, option flags and metadata for a
 * caller that sets properties before showing the form and reads them back afterwards. Load copies
 * the preset values into the editors; tab pages and option checkboxes hidden in the designer only
 * appear once their matching property setter has run. Browsing fills FileNames, and picking
 * several files closes the form at once with OK. Closing with OK runs ValidateAll and then the
 * Commit event, and either one failing keeps the form open. The F1 key and the tab header button
 * both open help for HelpId.
 */
using AM.Controls;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AM.Dialogs
{
    public partial class AddFileDialog : XtraForm
    {
        /// <summary>
        /// Chosen at construction; SetDialogText uses it to switch the title and OK button text to
        /// their edit-mode strings.
        /// </summary>
        private readonly bool _isEdit;
        /// <summary>
        /// The last single file picked in the browse dialog, kept as a second path to try when
        /// populating metadata from the typed text fails.
        /// </summary>
        private string _browsedForFileName;
        /// <summary>
        /// Preset path from InputFilename, copied into the file name editor on Load.
        /// </summary>
        private string _strInputFilename;
        private SupportedSelfElevationItemCollection _supportedSelfElevationItems;
        /// <summary>
        /// When set, the browse dialog's FileOk step runs the self-elevation check before the
        /// dialog is allowed to accept.
        /// </summary>
        private bool _validateOpenFileDialog;

        public AddFileDialog(bool isEdit)
        {
            InitializeComponent();

            _isEdit = isEdit;

            // Defaults: multi-select on, environment variable replacement on, and an empty title
            // and filter, so the browse dialog gets an empty Filter unless the caller sets one.
            FileNames = new List<string>();
            Title = string.Empty;
            Filter = string.Empty;

            AllowMultiSelect = true;
            ReplaceWithEnvironmentVariables = true;
            
            // The Disposed handler unhooks the metadata editor events hooked below and disposes
            // that editor.
            Disposed += AddFileDialog_Disposed;

            fileMetadata.PopulateEditorMetadata += fileMetadata_PopulateEditorMetadata;
            fileMetadata.VerifyCertificate += fileMetadata_VerifyCertificate;

            HelpRequested += AddFileDialog_HelpRequested;
        }

        #region Properties

        /// <summary>
        /// Passed to HelpController.ShowHelp by both help paths.
        /// </summary>
        public int HelpId { get; set; } = 600;

        #endregion

        #region Delegates

        /// <summary>
        /// Raised only on an OK close after validation has passed; returning false keeps the form
        /// open.
        /// </summary>
        public event CommitDel Commit;
        /// <summary>
        /// The public events forward to private backing events so ValidateFilenameControl and
        /// SelfElevation_FileOk can test them for null and call them directly.
        /// </summary>
        public event SelfElevationValidationHandler SelfElevationValidationRoutine
        {
            add => _selfElevationValidationRoutine += value;
            remove => _selfElevationValidationRoutine -= value;
        }
        public event ValidationHandler ValidationRoutine
        {
            add => _validationRoutine += value;
            remove => _validationRoutine -= value;
        }

        private event SelfElevationValidationHandler _selfElevationValidationRoutine;

        private event ValidationHandler _validationRoutine;

        #endregion

        #region Public Properties

        public AccessTimes AccessTimes
        {
            get => accessTimesControl.AccessTimes;
            // Setting this also reveals the access times tab, which is hidden by default; reading
            // it or setting AccessTimesEnabled does not.
            set
            {
                lcTabPageAccessTimes.SetVisibility(true);
                accessTimesControl.AccessTimes = value;
            }
        }

        public bool AccessTimesEnabled
        {
            get => accessTimesControl.AccessTimesEnabled;
            set => accessTimesControl.AccessTimesEnabled = value;
        }

        public bool AllowMultiSelect { get; set; }

        public bool AllowUntrustedOwner
        {
            // Only the setter reveals the checkbox and the shared options label, so a caller that
            // never assigns it leaves the option hidden.
            get => checkAllowNonTrustedOwner.Checked;
            set
            {
                lcCheckAllowNonTrustedOwner.SetVisibility(true);
                lcLabelOptions.SetVisibility(true);
                checkAllowNonTrustedOwner.Checked = value;
            }
        }

        public bool SilentDeny
        {
            get => checkSilentDeny.Checked;
            set
            {
                // Besides revealing the option, the setter moves its layout item to the same
                // location as the untrusted-owner item.
                lcCheckSilentDeny.SetVisibility(true);
                lcLabelOptions.SetVisibility(true);
                lcCheckSilentDeny.Location = lcCheckAllowNonTrustedOwner.Location;
                checkSilentDeny.Checked = value;
            }
        }

        public bool IgnoreEventFiltering
        {
            get => checkIgnoreAuditEventFiltering.Checked;
            set
            {
                // As with the other options, assigning the value is what makes the checkbox and
                // the options label visible.
                lcCheckIgnoreAuditEventFiltering.SetVisibility(true);
                lcLabelOptions.SetVisibility(true);
                checkIgnoreAuditEventFiltering.Checked = value;
            }
        }

        public bool ApplicationLimitsEnabled
        {
            get => applicationLimitsControl.ApplicationLimitsEnabled;
            set => applicationLimitsControl.ApplicationLimitsEnabled = value;
        }

        public int ApplicationLimitsMaxInstances
        {
            get => applicationLimitsControl.ApplicationLimitsMaxInstances;
            // Setting the instance count reveals the application limits tab;
            // ApplicationLimitsEnabled alone does not.
            set
            {
                lcTabPageApplicationLimits.SetVisibility(true);
                applicationLimitsControl.ApplicationLimitsMaxInstances = value;
            }
        }

        /// <summary>
        /// Kept in step with the arguments editor, trimmed, on every edit; Load writes it into the
        /// editor only when it is non-empty.
        /// </summary>
        public string Arguments { get; set; }

        public string Description
        {
            get => editDescription.Text;
            set => editDescription.Text = value;
        }

        public FileMetadata FileMetadata
        {
            get => fileMetadata.FileMetadata;
            set => fileMetadata.FileMetadata = value;
        }

        public List<string> FileNames { get; }

        public string FileNamesString
        {
            get
            {
                // Joins the names with ", ", e.g. ["a.exe", "b.exe"] gives "a.exe, b.exe"; an
                // empty list gives an empty string, and a leading empty name adds neither text nor
                // a separator.
                string fileNames = string.Empty;
                FileNames.ForEach(name =>
                {
                    if (!string.IsNullOrEmpty(fileNames))
                        fileNames += ", ";
                    fileNames += name;
                });
                return fileNames;
            }
        }

        public string Filter { get; set; }

        public string InputFilename
        {
            // Write-only: replaces the whole FileNames list with this single path.
            set
            {
                _strInputFilename = value;
                FileNames.Clear();
                FileNames.Add(_strInputFilename);
            }
        }

        /// <summary>
        /// Called with a final argument of false from the metadata editor's populate request and
        /// true from the tab switch.
        /// </summary>
        public PopulateMetadataDel PopulateMetadata { get; set; }

        public bool ReplaceWithEnvironmentVariables { get; set; }

        public SupportedSelfElevationItemCollection SupportedSelfElevationItems
        {
            get => _supportedSelfElevationItems;
            set => _supportedSelfElevationItems = value;
        }

        public string Title { get; set; }

        public bool UseRegularExpression
        {
            get => checkUseRegExpr.Checked;
            set => checkUseRegExpr.Checked = value;
        }

        public bool UseRegularExpressionArgs
        {
            get => checkUseRegExprArgs.Checked;
            set => checkUseRegExprArgs.Checked = value;
        }

        public bool ValidateOpenFileDialog
        {
            get => _validateOpenFileDialog;
            set => _validateOpenFileDialog = value;
        }

        public VerifyCertificateDel VerifyCertificate { get; set; }

        public bool VerifyOptionAvailable
        {
            get => fileMetadata.VerifyOptionAvailable;
            set => fileMetadata.VerifyOptionAvailable = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Hides the label, editor and regex checkbox for arguments; Arguments keeps whatever value
        /// it already holds.
        /// </summary>
        public void HideArgumentControls()
        {
            lcArgumentsLabel.SetVisibility(false);
            lcEditArguments.SetVisibility(false);
            lcCheckUseRegExprArgs.SetVisibility(false);
        }

        public void SelectAccessTimesTab()
        {
            lcTabControl.SelectedTabPage = lcTabPageAccessTimes;
        }

        public void SelectApplicationLimitsTab()
        {
            lcTabControl.SelectedTabPage = lcTabPageApplicationLimits;
        }

        public void SelectMetadataTab()
        {
            // The inner metadata tab is chosen before the outer page is shown.
            fileMetadata.SelectGeneralTab();
            lcTabControl.SelectedTabPage = lcTabPageMetadata;
        }

        public void SelectMetadataVersionTab()
        {
            fileMetadata.SelectVersionTab();
            lcTabControl.SelectedTabPage = lcTabPageMetadata;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Only an OK result is checked, so Cancel or Escape closes without validation. Commit runs
        /// only after ValidateAll passes, and its false result is OR-ed into Cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult == DialogResult.OK)
            {
                e.Cancel = !ValidateAll();
                if (e.Cancel)
                    return;
                if (Commit != null)
                    e.Cancel |= !Commit();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape sets a Cancel result and returns true so the key goes no further; OnClosing
            // then skips validation because the result is not OK.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Event Handlers

        private void AddFileDialog_Disposed(object sender, EventArgs e)
        {
            fileMetadata.PopulateEditorMetadata -= fileMetadata_PopulateEditorMetadata;
            fileMetadata.VerifyCertificate -= fileMetadata_VerifyCertificate;
            fileMetadata.Dispose();
        }

        private void AddFileDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(HelpId);
            hlpevent.Handled = true;
        }

        private void AddFileDialog_Load(object sender, EventArgs e)
        {
            // Pushes the preset property values into their controls before the form is shown.
            replaceEnvVarsCheck.Show();
            replaceEnvVarsCheck.Checked = ReplaceWithEnvironmentVariables;

            checkUseRegExpr.Checked = UseRegularExpression;
            checkUseRegExprArgs.Checked = UseRegularExpressionArgs;

            if (!string.IsNullOrEmpty(_strInputFilename))
            {
                fileNameControl.Text = _strInputFilename;
                fileNameControl.SelectionStart = fileNameControl.Text.Length - 1;
            }

            if (!string.IsNullOrEmpty(Arguments))
                editArguments.Text = Arguments;
            // Title text is set after the editors so a caller-supplied Title can override the
            // edit-mode title.
            SetDialogText();
            SetResources();
        }

        private void AddFileDialog_Shown(object sender, EventArgs e)
        {
            fileNameControl.Focus();
        }

        private void browseButton_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Hooked to the button of both the file name editor and the description editor.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = Filter;
                openFileDialog.Multiselect = AllowMultiSelect;
                if (_validateOpenFileDialog)
                    openFileDialog.FileOk += SelfElevation_FileOk;
                
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    FileNames.Clear();
                    FileNames.AddRange(openFileDialog.FileNames);
                    // With several files the form closes at once; OnClosing still validates, but
                    // ValidateFilenameControl keeps the list and does not cancel for per-file
                    // routine errors.
                    if (FileNames.Count > 1)
                    {
                        // multiple files selected
                        // It is not possible to add multiple files from the dialog.
                        // Close the dialog and our caller will catch the multiple filenames.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else if (FileNames.Count == 1)
                    {
                        _browsedForFileName = FileNames[0];
                        fileNameControl.Text = FileNames[0];
                        // Runs the editor's validation now so the error indicator reflects the
                        // browsed path at once.
                        fileNameControl.DoValidate();
                    }
                }
            }
        }

        private void checkUseRegExprArgs_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the arguments error only when regex mode is on and the arguments are not
            // blank.
            if (UsingRegularExpressionArgsString())
            {
                errorProvider.SetError(editArguments, "");
            }
        }

        /// <summary>
        /// Arguments are stored trimmed without being written back, so the editor keeps spaces
        /// while the user types.
        /// </summary>
        private void editArguments_EditValueChanged(object sender, EventArgs e)
        {
            string strText = editArguments.Text;
            Arguments = strText.Trim();
        }

        private void fileMetadata_PopulateEditorMetadata()
        {
            if (PopulateMetadata == null)
                return;
            // The false flag sets this call apart from the tab-switch call in
            // tabControlitem_SelectedPageChanged.
            PopulateMetadata(this, fileNameControl.Text, FileMetadata, false);
        }

        private void fileMetadata_VerifyCertificate()
        {
            if (VerifyCertificate == null)
                return;
            VerifyCertificate?.Invoke(this, fileNameControl.Text, FileMetadata);
        }

        private void lcTabControl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            // The tab control has a single header button, set up as a help button in SetResources.
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void replaceEnvVarsCheck_CheckedChanged(object sender, EventArgs e)
        {
            ReplaceWithEnvironmentVariables = replaceEnvVarsCheck.Checked;
        }

        private void SelfElevation_FileOk(object sender, CancelEventArgs e)
        {
            // Passes both the self-elevation routine and the supported item list to the shared
            // browse validation helper, which can cancel the FileOk event.
            SelfElevationBrowseDialog.ValidateOnOk(sender, e, _selfElevationValidationRoutine, _supportedSelfElevationItems);
        }

        private void SetDialogText()
        {
            if (_isEdit)
            {
                Text = DialogResources.AddFileDialogEditModeTitle;
                okButton.Text = DialogResources.OKButtonText;
            }
            // A non-empty Title wins over the edit-mode title.
            if (!string.IsNullOrEmpty(Title))
                Text = Title;
        }

        private void SetResources()
        {
            ((EditorButton) lcTabControl.CustomHeaderButtons[0]).Image = DialogResources.Active_help_16;
        }

        private void tabControlitem_SelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e)
        {
            // Metadata is filled lazily, only on switching to the metadata page while its XML
            // still equals that of a freshly manufactured instance. The typed path is tried first;
            // if that returns false and a file was browsed, the browsed path is tried next.
            if (e.Page == lcTabPageMetadata && FileMetadata.Xml == AM.FileMetadata.ManufactureInstance().Xml)
            {
                PopulateMetadataDel populateMetadata = PopulateMetadata;

                if (populateMetadata != null && !populateMetadata(this, fileNameControl.Text, FileMetadata, true) &&
                    !string.IsNullOrEmpty(_browsedForFileName))
                    populateMetadata(this, _browsedForFileName, FileMetadata, true);
            }
        }

        private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionString())
            {
                errorProvider.SetError(fileNameControl, "");
            }
        }

        /// <summary>
        /// True only when the regex option is checked and the arguments text is not blank or
        /// whitespace.
        /// </summary>
        private bool UsingRegularExpressionArgsString()
        {
            if (UseRegularExpressionArgs)
            {
                if (!string.IsNullOrWhiteSpace(editArguments.Text))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule for the file name: regex option checked and a non-blank name.
        /// </summary>
        private bool UsingRegularExpressionString()
        {
            if (UseRegularExpression)
            {
                if (!string.IsNullOrWhiteSpace(fileNameControl.Text))
                    return true;
            }
            return false;
        }

        private bool ValidateAll()
        {
            // Every check runs even after an earlier one fails, so all error marks show together.
            bool bValidated = true;
            var eCancelled = new CancelEventArgs();
            ValidateFilenameControl(this, eCancelled);
            bValidated &= (!eCancelled.Cancel);

            if (FileMetadata != null)
            {
                bool bOldValidated = bValidated;
                bValidated &= (fileMetadata.ValidateAll());
                // Jumps to the metadata page only when metadata is the first check to fail,
                // leaving the properties page selected when the file name already failed.
                if (bOldValidated && !bValidated) 
                    lcTabControl.SelectedTabPage = lcTabPageMetadata;
            }

            string strMessage;
            if (UsingRegularExpressionArgsString())
            {
                // Argument patterns use the overload without the extra numeric argument that the
                // file name check passes.
                if (!RegularExpressionInterop.ValidateRegularExpressionString(editArguments.Text, out strMessage))
                {
                    errorProvider.SetError(editArguments, strMessage);
                    bValidated = false;
                }
            }

            return bValidated;
        }

        private void ValidateFilenameControl(object sender, CancelEventArgs e)
        {
            // In single-file mode the editor text is trimmed, written back, and becomes the only
            // entry in FileNames, so typing overrides any earlier browsed name.
            bool isMultiSelected = FileNames.Count > 1;
            if (!isMultiSelected)
            { // Only one filename allowed
                string strText = fileNameControl.Text;
                strText = strText.Trim();
                fileNameControl.Text = strText;
                FileNames.Clear();
                FileNames.Add(strText);
            }
            // Clears any earlier error before the checks run again.
            errorProvider.SetError(fileNameControl, null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            if (!UsingRegularExpressionString())
            {
                // With neither routine attached, a plain file name passes without any check.
                if (_validationRoutine != null || _selfElevationValidationRoutine != null)
                {
                    foreach (string fileName in FileNames)
                    {
                        StringValidationError validationError = StringValidationError.NotSet;
                        // The self-elevation routine takes precedence; the plain routine gets -1
                        // as its second argument only when no self-elevation routine is set.
                        if (_selfElevationValidationRoutine != null)
                            validationError = _selfElevationValidationRoutine(fileName, _supportedSelfElevationItems);
                        else if (_validationRoutine != null)
                            validationError = _validationRoutine(fileName, -1);
                        if (validationError != StringValidationError.NotSet)
                        {
                            // With multiple files an error is shown but the close is not
                            // cancelled; each failing name overwrites the message, so the last
                            // failure is what remains visible.
                            if (!isMultiSelected)
                                e.Cancel = true;
                            // Switch to the properties tab if an error is detected
                            lcTabControl.SelectedTabPage = lcTabPageProperties;
                            string strMessage = StringValidationErrorText.GetError(validationError);
                            errorProvider.SetError(fileNameControl, strMessage);
                        }
                    }
                }
            }
            else
            {
                string strMessage;
                // Regex mode replaces the per-file routines with a single pattern check on the
                // editor text, passing 3 as the extra argument.
                if (!RegularExpressionInterop.ValidateRegularExpressionString(fileNameControl.Text, 3, out strMessage))
                {
                    errorProvider.SetError(fileNameControl, strMessage);
                    e.Cancel = true;
                }
            }
        }

        #endregion
    }
}
