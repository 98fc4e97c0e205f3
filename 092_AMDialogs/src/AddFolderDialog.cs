/*
 * A modal DevExpress dialog for entering a folder path, a description, several folder options,
 * file metadata and optional access times. The caller sets properties before showing it. Setters
 * for the optional options and for AccessTimes also reveal layout items that start hidden. When
 * the dialog closes with OK, the folder path is re-validated, then the metadata editor is
 * validated, then the Commit callback runs; a failure at any step keeps the dialog open. Requests
 * from the metadata editor are forwarded to caller-supplied delegates with the folder path ending
 * in a backslash.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using AM.Utilities;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using HelpController = AM.Utilities.HelpController;

namespace AM.Dialogs
{
    /// <summary>
    /// The dialog reads its final values straight from its controls, except RecurseSubDirectories
    /// and ReplaceWithEnvironmentVariables, which live in backing fields.
    /// </summary>
    public class AddFolderDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Private Data Members
        /// <summary>
        /// Fixed at construction; SetDialogText reads it at Load to switch the window title and the
        /// OK button text.
        /// </summary>
        private readonly bool _isEdit;
        /// <summary>
        /// An empty value keeps the resource or edit-mode title. It is applied only at Load, so
        /// setting Title after the form has loaded does not change Text.
        /// </summary>
        private string _Title = string.Empty;
        /// <summary>
        /// Defaults to true. Load copies it into the check box, and the check box's CheckedChanged
        /// handler copies it back.
        /// </summary>
        private bool m_bRecurseSubDirectories = true;
        private bool m_bReplaceWithEnvironmentVariables = true;
        /// <summary>
        /// Used only when the folder text is not treated as a regular expression; null lets any
        /// path pass.
        /// </summary>
        private System.Predicate<string> validationRoutine;
        #endregion
        #region Public Properties
        /// <summary>
        /// Passed to HelpController.ShowHelp by the F1 handler and by the tab header's help button.
        /// </summary>
        public int HelpId { get; set; } = 600;
        #endregion
        #region constructor
        public AddFolderDialog(bool isEdit)
        {
            InitializeComponent();

            _isEdit = isEdit;

            // The Disposed handler undoes these subscriptions and disposes the metadata editor.
            this.Disposed += AddFolderDialog_Disposed;
            fileMetadata.PopulateEditorMetadata += fileMetadata_PopulateEditorMetadata;
            fileMetadata.VerifyCertificate += fileMetadata_VerifyCertificate;

            HelpRequested += AddFolderDialog_HelpRequested;
        }
        #endregion
        #region public events

        /// <summary>
        /// Raised on an OK close only after all validation passes; a false return cancels the close
        /// so the user can keep editing.
        /// </summary>
        public event Helper_Classes.CommitDel Commit;

        #endregion
        #region Public Properties
        /// <summary>
        /// Assigning any value, null included, makes the access-times tab visible, because the
        /// designer hides it.
        /// </summary>
        public AccessTimes AccessTimes
        {
            get => accessTimesControl.AccessTimes;
            set
            {
                lcTabPageAccessTimes.SetVisibility(true);
                accessTimesControl.AccessTimes = value;
            }
        }
        /// <summary>
        /// The getter reads the check box even while it is hidden, so it returns false unless the
        /// setter or the user has checked it.
        /// </summary>
        public bool AllowUntrustedOwner
        {
            get => checkAllowNonTrustedOwner.Checked;
            set 
            {
                lcOptionsLabel.SetVisibility(true);
                checkAllowNonTrustedOwneritem.SetVisibility(true);
                checkAllowNonTrustedOwner.Checked = value; 
            }
        }

        /// <summary>
        /// Moves its layout item to the spot of the untrusted-owner item, so that when only this
        /// option is shown it sits right under the options label.
        /// </summary>
        public bool SilentDeny
        {
            get => checkSilentDeny.Checked;
            set
            {
                lcOptionsLabel.SetVisibility(true);
                lcCheckSilentDeny.SetVisibility(true);
                checkSilentDeny.Checked = value;
                lcCheckSilentDeny.Location = checkAllowNonTrustedOwneritem.Location;
            }
        }
        public bool IgnoreEventFiltering
        {
            get => checkIgnoreAuditEventFiltering.Checked;
            set
            {
                lcCheckIgnoreAuditEventFiltering.SetVisibility(true);
                lcOptionsLabel.SetVisibility(true);
                checkIgnoreAuditEventFiltering.Checked= value;
            }
        }
        /// <summary>
        /// Unlike AccessTimes, this setter does not reveal the access-times tab.
        /// </summary>
        public bool ApplyAccessTimes
        {
            get => accessTimesControl.AccessTimesEnabled;
            set => accessTimesControl.AccessTimesEnabled= value;
        }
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

        /// <summary>
        /// The Validating handler trims this text, so after validation the value has no leading or
        /// trailing whitespace.
        /// </summary>
        public string FolderPath
        {
            get => folderNameControl.Text;
            set => folderNameControl.Text = value;
        }

        /// <summary>
        /// Invoked with this dialog, the folder path with a trailing backslash, the current
        /// FileMetadata and false.
        /// </summary>
        public Helper_Classes.PopulateMetadataDel PopulateMetadata { get; set; }
        /// <summary>
        /// Backed by a field, not by the check box. A value set after Load is not shown in the
        /// check box.
        /// </summary>
        public bool RecurseSubDirectories
        {
            get => m_bRecurseSubDirectories;

            set => m_bRecurseSubDirectories = value;
        }

        public bool ReplaceWithEnvironmentVariables
        {
            get => m_bReplaceWithEnvironmentVariables;
            set => m_bReplaceWithEnvironmentVariables = value;
        }

        public string Title
        {
            get => _Title;
            set => _Title = value;
        }

        public bool UseRegularExpression
        {
            get => checkUseRegExpr.Checked;
            set => checkUseRegExpr.Checked = value;
        }

        public System.Predicate<string> ValidationRoutine
        {
            get => validationRoutine;
            set => validationRoutine = value;
        }

        /// <summary>
        /// Invoked with this dialog, the folder path with a trailing backslash and the current
        /// FileMetadata.
        /// </summary>
        public Helper_Classes.VerifyCertificateDel VerifyCertificate { get; set; }

        public bool VerifyOptionAvailable
        {
            get => fileMetadata.VerifyOptionAvailable;
            set => fileMetadata.VerifyOptionAvailable = value;
        }
        #endregion
        #region public methods
        /// <summary>
        /// Only useful after AccessTimes has been set, because that tab starts hidden.
        /// </summary>
        public void SelectAccessTimesTab()
        {
            lcTabControl.SelectedTabPage = lcTabPageAccessTimes;
        }
        /// <summary>
        /// The inner editor page is chosen first, so the metadata tab opens on it.
        /// </summary>
        public void SelectMetadataTab()
        {
            fileMetadata.SelectGeneralTab();
            lcTabControl.SelectedTabPage = lcTabPageMetadata;
        }
        public void SelectMetadataVersionTab()
        {
            fileMetadata.SelectVersionTab();
            lcTabControl.SelectedTabPage = lcTabPageMetadata;
        }
        #endregion
        #region protected methods
        /// <summary>
        /// Only an OK result is checked; Cancel and Escape close without validation or Commit.
        /// Validation runs before Commit, so Commit never sees a path that failed validation.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult != DialogResult.OK) return;
            e.Cancel = !ValidateAll();
            if (e.Cancel) return;
            if (Commit != null)
                e.Cancel = !Commit.Invoke();
        }
        /// <summary>
        /// Setting DialogResult on a modal form closes it. Returning true stops further key
        /// handling. The form and the cancel button do not cause validation, so an invalid path
        /// cannot block this close.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // close the dialog without saving changes...
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
        #region private methods
        /// <summary>
        /// Unhooks the metadata-editor events before disposing the editor, then removes this
        /// handler so it runs only once.
        /// </summary>
        private void AddFolderDialog_Disposed(object sender, EventArgs e)
        {
            fileMetadata.PopulateEditorMetadata -= fileMetadata_PopulateEditorMetadata;
            fileMetadata.VerifyCertificate -= fileMetadata_VerifyCertificate;
            fileMetadata.Dispose();
            Disposed -= AddFolderDialog_Disposed;
        }
        /// <summary>
        /// Marking the event handled stops it from bubbling further.
        /// </summary>
        private void AddFolderDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(HelpId);
            hlpevent.Handled = true;
        }
        private void replaceEnvironmentVariablesCheck_CheckedChanged(object sender, EventArgs e)
        {
            ReplaceWithEnvironmentVariables = replaceEnvironmentVariablesCheck.Checked;
        }
        /// <summary>
        /// Setting Checked fires CheckedChanged, which writes the same value back to the backing
        /// field, so no value is lost.
        /// </summary>
        private void AddFolderDialog_Load(object sender, EventArgs e)
        {
            recurseSubDirectoriesCheck.Checked = RecurseSubDirectories;
            replaceEnvironmentVariablesCheck.Checked = ReplaceWithEnvironmentVariables;
            SetDialogText();
            SetResources();
        }
        private void AddFolderDialog_Shown(object sender, EventArgs e)
        {
            folderNameControl.Focus();
        }
        /// <summary>
        /// Turning regex mode on with non-blank text clears a stale error from routine validation.
        /// Turning it off leaves any error until the next validation.
        /// </summary>
        private void checkUseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionString())
            {
                errorProvider.SetError(folderNameControl, string.Empty);
            }
        }
        /// <summary>
        /// Appends a backslash only when one is missing; "C:\Data" becomes "C:\Data\", while
        /// "C:\Data\" stays as it is. An empty path becomes "\".
        /// </summary>
        private void fileMetadata_PopulateEditorMetadata()
        {
            if (PopulateMetadata == null) return;
            var folder = FolderPath;
            if (!folder.EndsWith(@"\", StringComparison.OrdinalIgnoreCase))
                folder += @"\";
            PopulateMetadata.Invoke(this, folder, FileMetadata, false);
        }
        /// <summary>
        /// Same trailing-backslash rule as for metadata population, here with a culture-aware,
        /// case-insensitive comparison.
        /// </summary>
        private void fileMetadata_VerifyCertificate()
        {
            if (VerifyCertificate == null) return;
            var folder = FolderPath;
            if (!folder.EndsWith(@"\", true, System.Globalization.CultureInfo.CurrentCulture))
                folder += @"\";
            VerifyCertificate.Invoke(this, folder, FileMetadata);
        }
        /// <summary>
        /// The chosen path replaces the editor text; cancelling the browser leaves the text
        /// unchanged.
        /// </summary>
        private void folderNameControl_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = DialogResources.SelectFolderText;
                dialog.RootFolder = Environment.SpecialFolder.MyComputer;
                dialog.ShowNewFolderButton = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    FolderPath = dialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// Trims first, so whitespace-only text counts as blank and takes the routine branch even
        /// in regex mode. Only the routine branch switches to the Properties tab, so that its error
        /// icon is visible.
        /// </summary>
        private void folderNameControl_Validating(object sender, CancelEventArgs e)
        {
            FolderPath = FolderPath.Trim();

            errorProvider.SetError(folderNameControl, null);
            if (UsingRegularExpressionString())
            {
                if (RegularExpressionInterop.ValidateRegularExpressionString(FolderPath, StringValidationFlags.ValidateFolderName, out var errorMsg)) return;
                errorProvider.SetError(folderNameControl, errorMsg);
                e.Cancel = true;
            }
            else
            {
                if (ValidationRoutine == null || ValidationRoutine.Invoke(FolderPath)) return;
                e.Cancel = true;
                lcTabControl.SelectedTabPage = lcTabPageProperties;
                var errMsg = StringValidationErrorText.GetError(StringValidationError.FailedRegularExpressionValidation);
                errorProvider.SetError(folderNameControl, errMsg);
            }
        }
        /// <summary>
        /// Routed through OnHelpRequested so the header button behaves the same as F1.
        /// </summary>
        private void lcTabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }
        private void recurseSubDirectoriesCheck_CheckedChanged(object sender, EventArgs e)
        {
            RecurseSubDirectories = recurseSubDirectoriesCheck.Checked;
        }

        /// <summary>
        /// The custom Title is checked last, so it overrides the edit-mode title.
        /// </summary>
        private void SetDialogText()
        {
            if (_isEdit)
            {
                Text = DialogResources.AddFolderDialogEditModeTitle;
                okButton.Text = DialogResources.OKButtonText;
            }

            if (!string.IsNullOrEmpty(_Title))
            {
                Text = _Title;
            }
        }
        /// <summary>
        /// Assumes exactly the one custom header button that InitializeComponent adds.
        /// </summary>
        private void SetResources()
        {
            lcTabControl.CustomHeaderButtons[0].Image = DialogResources.Active_help_16;
        }
        /// <summary>
        /// True only when the regex box is checked and the folder text contains a non-whitespace
        /// character.
        /// </summary>
        private bool UsingRegularExpressionString()
        {
            return UseRegularExpression && !string.IsNullOrWhiteSpace(folderNameControl.Text);
        }
        /// <summary>
        /// Calls the Validating handler directly, because the form does not cause validation on
        /// close. The &amp;= does not short-circuit, so the metadata editor shows its errors even
        /// when the path failed. It jumps to the metadata tab only when the path passed and the
        /// metadata failed; with a failed path, the Properties tab stays selected.
        /// </summary>
        private bool ValidateAll()
        {
            var e = new CancelEventArgs {Cancel = false};
            folderNameControl_Validating(this, e);
            var validatedSuccessfully = !e.Cancel;
            if (FileMetadata == null) return validatedSuccessfully;
            var validationResult = validatedSuccessfully;
            validatedSuccessfully &= fileMetadata.ValidateAll();
            if (validationResult && !validatedSuccessfully)
                lcTabControl.SelectedTabPage = lcTabPageMetadata;

            return validatedSuccessfully;
        }
        #endregion
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private AM.Controls.MetaDataEditor fileMetadata;
        private AM.Controls.AccessTimesControl accessTimesControl;
        private DevExpress.XtraLayout.LayoutControl AddFolderDialoglayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupForm;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageProperties;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageMetadata;
        private DevExpress.XtraLayout.LayoutControlItem MetaDataEditoritem;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageAccessTimes;
        private DevExpress.XtraLayout.LayoutControlItem AccessTimesControlitem;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem okButtonitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemButtons;
        private DevExpress.XtraEditors.ButtonEdit editDescription;
        private DevExpress.XtraEditors.ButtonEdit folderNameControl;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
        private DevExpress.XtraEditors.CheckEdit replaceEnvironmentVariablesCheck;
        private DevExpress.XtraEditors.CheckEdit recurseSubDirectoriesCheck;
        private DevExpress.XtraEditors.LabelControl labelControlOptions;
        private DevExpress.XtraEditors.CheckEdit checkAllowNonTrustedOwner;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.LabelControl labelFolder;
        private DevExpress.XtraLayout.LayoutControlItem lcFolder;
        private DevExpress.XtraLayout.LayoutControlItem folderNameControlitem;
        private DevExpress.XtraLayout.LayoutControlItem replaceEnvironmentVariablesCheckitem;
        private DevExpress.XtraLayout.LayoutControlItem checkUseRegExpritem;
        private DevExpress.XtraLayout.LayoutControlItem recurseSubDirectoriesCheckitem;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private DevExpress.XtraLayout.LayoutControlItem editDescriptionitem;
        private DevExpress.XtraLayout.LayoutControlItem lcOptionsLabel;
        private DevExpress.XtraLayout.LayoutControlItem checkAllowNonTrustedOwneritem;
        private DevExpress.XtraEditors.CheckEdit checkSilentDeny;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckSilentDeny;
        private DevExpress.XtraEditors.CheckEdit checkIgnoreAuditEventFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreAuditEventFiltering;

        /// <summary>
        /// Frees the designer container, which holds the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The options label, the three option check items and the access-times
        /// tab start with Visibility Never and are revealed only by their property setters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFolderDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddFolderDialoglayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.editDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.folderNameControl = new DevExpress.XtraEditors.ButtonEdit();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.replaceEnvironmentVariablesCheck = new DevExpress.XtraEditors.CheckEdit();
            this.recurseSubDirectoriesCheck = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlOptions = new DevExpress.XtraEditors.LabelControl();
            this.checkAllowNonTrustedOwner = new DevExpress.XtraEditors.CheckEdit();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelFolder = new DevExpress.XtraEditors.LabelControl();
            this.checkSilentDeny = new DevExpress.XtraEditors.CheckEdit();
            this.fileMetadata = new AM.Controls.MetaDataEditor();
            this.accessTimesControl = new AM.Controls.AccessTimesControl();
            this.checkIgnoreAuditEventFiltering = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupForm = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabPageProperties = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.folderNameControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.replaceEnvironmentVariablesCheckitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkUseRegExpritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.recurseSubDirectoriesCheckitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.editDescriptionitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOptionsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkAllowNonTrustedOwneritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckSilentDeny = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreAuditEventFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageMetadata = new DevExpress.XtraLayout.LayoutControlGroup();
            this.MetaDataEditoritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageAccessTimes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.AccessTimesControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.AddFolderDialoglayoutControl)).BeginInit();
            this.AddFolderDialoglayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheckitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheckitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescriptionitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptionsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwneritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageMetadata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MetaDataEditoritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccessTimesControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // AddFolderDialoglayoutControl
            // 
            this.AddFolderDialoglayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.AddFolderDialoglayoutControl, "AddFolderDialoglayoutControl");
            this.AddFolderDialoglayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AddFolderDialoglayoutControl.Controls.Add(this.cancelButton);
            this.AddFolderDialoglayoutControl.Controls.Add(this.okButton);
            this.AddFolderDialoglayoutControl.Controls.Add(this.editDescription);
            this.AddFolderDialoglayoutControl.Controls.Add(this.folderNameControl);
            this.AddFolderDialoglayoutControl.Controls.Add(this.checkUseRegExpr);
            this.AddFolderDialoglayoutControl.Controls.Add(this.replaceEnvironmentVariablesCheck);
            this.AddFolderDialoglayoutControl.Controls.Add(this.recurseSubDirectoriesCheck);
            this.AddFolderDialoglayoutControl.Controls.Add(this.labelControlOptions);
            this.AddFolderDialoglayoutControl.Controls.Add(this.checkAllowNonTrustedOwner);
            this.AddFolderDialoglayoutControl.Controls.Add(this.labelDescription);
            this.AddFolderDialoglayoutControl.Controls.Add(this.labelFolder);
            this.AddFolderDialoglayoutControl.Controls.Add(this.checkSilentDeny);
            this.AddFolderDialoglayoutControl.Controls.Add(this.checkIgnoreAuditEventFiltering);
            this.AddFolderDialoglayoutControl.Controls.Add(this.fileMetadata);
            this.AddFolderDialoglayoutControl.Controls.Add(this.accessTimesControl);
            this.AddFolderDialoglayoutControl.Name = "AddFolderDialoglayoutControl";
            this.AddFolderDialoglayoutControl.Root = this.layoutControlGroupForm;
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // editDescription
            // 
            resources.ApplyResources(this.editDescription, "editDescription");
            this.editDescription.Name = "editDescription";
            this.editDescription.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editDescription.Properties.Appearance.Options.UseFont = true;
            this.editDescription.Properties.NullValuePrompt = resources.GetString("editDescription.Properties.NullValuePrompt");
            this.editDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.editDescription.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // folderNameControl
            // 
            resources.ApplyResources(this.folderNameControl, "folderNameControl");
            this.folderNameControl.Name = "folderNameControl";
            this.folderNameControl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.folderNameControl.Properties.Appearance.Options.UseFont = true;
            this.folderNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.folderNameControl.Properties.NullValuePrompt = resources.GetString("folderNameControl.Properties.NullValuePrompt");
            this.folderNameControl.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("folderNameControl.Properties.NullValuePromptShowForEmptyValue")));
            this.folderNameControl.StyleController = this.AddFolderDialoglayoutControl;
            this.folderNameControl.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.folderNameControl_ButtonPressed);
            // 
            // checkUseRegExpr
            // 
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExpr.Properties.Appearance.Options.UseFont = true;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.StyleController = this.AddFolderDialoglayoutControl;
            this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.checkUseRegExpr_CheckedChanged);
            // 
            // replaceEnvironmentVariablesCheck
            // 
            resources.ApplyResources(this.replaceEnvironmentVariablesCheck, "replaceEnvironmentVariablesCheck");
            this.replaceEnvironmentVariablesCheck.CausesValidation = false;
            this.replaceEnvironmentVariablesCheck.Name = "replaceEnvironmentVariablesCheck";
            this.replaceEnvironmentVariablesCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.replaceEnvironmentVariablesCheck.Properties.Appearance.Options.UseFont = true;
            this.replaceEnvironmentVariablesCheck.Properties.Caption = resources.GetString("replaceEnvironmentVariablesCheck.Properties.Caption");
            this.replaceEnvironmentVariablesCheck.StyleController = this.AddFolderDialoglayoutControl;
            this.replaceEnvironmentVariablesCheck.CheckedChanged += new System.EventHandler(this.replaceEnvironmentVariablesCheck_CheckedChanged);
            // 
            // recurseSubDirectoriesCheck
            // 
            this.recurseSubDirectoriesCheck.CausesValidation = false;
            resources.ApplyResources(this.recurseSubDirectoriesCheck, "recurseSubDirectoriesCheck");
            this.recurseSubDirectoriesCheck.Name = "recurseSubDirectoriesCheck";
            this.recurseSubDirectoriesCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.recurseSubDirectoriesCheck.Properties.Appearance.Options.UseFont = true;
            this.recurseSubDirectoriesCheck.Properties.Caption = resources.GetString("recurseSubDirectoriesCheck.Properties.Caption");
            this.recurseSubDirectoriesCheck.StyleController = this.AddFolderDialoglayoutControl;
            this.recurseSubDirectoriesCheck.CheckedChanged += new System.EventHandler(this.recurseSubDirectoriesCheck_CheckedChanged);
            // 
            // labelControlOptions
            // 
            this.labelControlOptions.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlOptions.Appearance.Font")));
            this.labelControlOptions.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControlOptions, "labelControlOptions");
            this.labelControlOptions.Name = "labelControlOptions";
            this.labelControlOptions.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // checkAllowNonTrustedOwner
            // 
            resources.ApplyResources(this.checkAllowNonTrustedOwner, "checkAllowNonTrustedOwner");
            this.checkAllowNonTrustedOwner.Name = "checkAllowNonTrustedOwner";
            this.checkAllowNonTrustedOwner.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkAllowNonTrustedOwner.Properties.Appearance.Options.UseFont = true;
            this.checkAllowNonTrustedOwner.Properties.Caption = resources.GetString("checkAllowNonTrustedOwner.Properties.Caption");
            this.checkAllowNonTrustedOwner.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // labelDescription
            // 
            this.labelDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Appearance.Font")));
            this.labelDescription.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // labelFolder
            // 
            this.labelFolder.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFolder.Appearance.Font")));
            this.labelFolder.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelFolder, "labelFolder");
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // checkSilentDeny
            // 
            resources.ApplyResources(this.checkSilentDeny, "checkSilentDeny");
            this.checkSilentDeny.Name = "checkSilentDeny";
            this.checkSilentDeny.Properties.Caption = resources.GetString("checkSilentDeny.Properties.Caption");
            this.checkSilentDeny.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // fileMetadata
            // 
            this.fileMetadata.FileMetadata = null;
            resources.ApplyResources(this.fileMetadata, "fileMetadata");
            this.fileMetadata.Name = "fileMetadata";
            this.fileMetadata.PopulateButtonEnabled = true;
            this.fileMetadata.PopulateEditorMetadata = null;
            this.fileMetadata.VerifyCertificate = null;
            this.fileMetadata.VerifyOptionAvailable = true;
            // 
            // accessTimesControl
            // 
            this.accessTimesControl.AccessTimes = null;
            this.accessTimesControl.AccessTimesEnabled = false;
            resources.ApplyResources(this.accessTimesControl, "accessTimesControl");
            this.accessTimesControl.Name = "accessTimesControl";
            // 
            // checkIgnoreAuditEventFiltering
            // 
            resources.ApplyResources(this.checkIgnoreAuditEventFiltering, "checkIgnoreAuditEventFiltering");
            this.checkIgnoreAuditEventFiltering.Name = "checkIgnoreAuditEventFiltering";
            this.checkIgnoreAuditEventFiltering.Properties.Caption = resources.GetString("checkIgnoreAuditEventFiltering.Properties.Caption");
            this.checkIgnoreAuditEventFiltering.StyleController = this.AddFolderDialoglayoutControl;
            // 
            // layoutControlGroupForm
            // 
            this.layoutControlGroupForm.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupForm.GroupBordersVisible = false;
            this.layoutControlGroupForm.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.cancelButtonitem,
            this.okButtonitem,
            this.emptySpaceItemButtons});
            this.layoutControlGroupForm.Name = "layoutControlGroupForm";
            this.layoutControlGroupForm.ShowInCustomizationForm = false;
            this.layoutControlGroupForm.Size = new System.Drawing.Size(669, 540);
            resources.ApplyResources(this.layoutControlGroupForm, "layoutControlGroupForm");
            this.layoutControlGroupForm.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lcTabControl.CustomHeaderButtons"))))});
            this.lcTabControl.Location = new System.Drawing.Point(0, 0);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabPageProperties;
            this.lcTabControl.ShowInCustomizationForm = false;
            this.lcTabControl.Size = new System.Drawing.Size(649, 493);
            this.lcTabControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabPageProperties,
            this.lcTabPageMetadata,
            this.lcTabPageAccessTimes});
            this.lcTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.lcTabControl_CustomHeaderButtonClick);
            // 
            // lcTabPageProperties
            // 
            this.lcTabPageProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFolder,
            this.folderNameControlitem,
            this.replaceEnvironmentVariablesCheckitem,
            this.checkUseRegExpritem,
            this.recurseSubDirectoriesCheckitem,
            this.lcDescription,
            this.editDescriptionitem,
            this.lcOptionsLabel,
            this.checkAllowNonTrustedOwneritem,
            this.lcCheckSilentDeny,
            this.lcCheckIgnoreAuditEventFiltering});
            this.lcTabPageProperties.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageProperties.Name = "lcTabPageProperties";
            this.lcTabPageProperties.ShowInCustomizationForm = false;
            this.lcTabPageProperties.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageProperties, "lcTabPageProperties");
            // 
            // lcFolder
            // 
            this.lcFolder.Control = this.labelFolder;
            resources.ApplyResources(this.lcFolder, "lcFolder");
            this.lcFolder.Location = new System.Drawing.Point(0, 0);
            this.lcFolder.Name = "lcFolder";
            this.lcFolder.Size = new System.Drawing.Size(625, 19);
            this.lcFolder.TextSize = new System.Drawing.Size(0, 0);
            this.lcFolder.TextVisible = false;
            // 
            // folderNameControlitem
            // 
            this.folderNameControlitem.Control = this.folderNameControl;
            resources.ApplyResources(this.folderNameControlitem, "folderNameControlitem");
            this.folderNameControlitem.Location = new System.Drawing.Point(0, 19);
            this.folderNameControlitem.Name = "folderNameControlitem";
            this.folderNameControlitem.Size = new System.Drawing.Size(625, 24);
            this.folderNameControlitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.folderNameControlitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.folderNameControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.folderNameControlitem.TextVisible = false;
            // 
            // replaceEnvironmentVariablesCheckitem
            // 
            this.replaceEnvironmentVariablesCheckitem.Control = this.replaceEnvironmentVariablesCheck;
            resources.ApplyResources(this.replaceEnvironmentVariablesCheckitem, "replaceEnvironmentVariablesCheckitem");
            this.replaceEnvironmentVariablesCheckitem.Location = new System.Drawing.Point(0, 43);
            this.replaceEnvironmentVariablesCheckitem.Name = "replaceEnvironmentVariablesCheckitem";
            this.replaceEnvironmentVariablesCheckitem.Size = new System.Drawing.Size(625, 23);
            this.replaceEnvironmentVariablesCheckitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.replaceEnvironmentVariablesCheckitem.TextSize = new System.Drawing.Size(0, 0);
            this.replaceEnvironmentVariablesCheckitem.TextVisible = false;
            // 
            // checkUseRegExpritem
            // 
            this.checkUseRegExpritem.Control = this.checkUseRegExpr;
            resources.ApplyResources(this.checkUseRegExpritem, "checkUseRegExpritem");
            this.checkUseRegExpritem.Location = new System.Drawing.Point(0, 66);
            this.checkUseRegExpritem.Name = "checkUseRegExpritem";
            this.checkUseRegExpritem.Size = new System.Drawing.Size(625, 23);
            this.checkUseRegExpritem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.checkUseRegExpritem.TextSize = new System.Drawing.Size(0, 0);
            this.checkUseRegExpritem.TextVisible = false;
            // 
            // recurseSubDirectoriesCheckitem
            // 
            this.recurseSubDirectoriesCheckitem.Control = this.recurseSubDirectoriesCheck;
            resources.ApplyResources(this.recurseSubDirectoriesCheckitem, "recurseSubDirectoriesCheckitem");
            this.recurseSubDirectoriesCheckitem.Location = new System.Drawing.Point(0, 89);
            this.recurseSubDirectoriesCheckitem.Name = "recurseSubDirectoriesCheckitem";
            this.recurseSubDirectoriesCheckitem.Size = new System.Drawing.Size(625, 23);
            this.recurseSubDirectoriesCheckitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.recurseSubDirectoriesCheckitem.TextSize = new System.Drawing.Size(0, 0);
            this.recurseSubDirectoriesCheckitem.TextVisible = false;
            // 
            // lcDescription
            // 
            this.lcDescription.Control = this.labelDescription;
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.Location = new System.Drawing.Point(0, 112);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(625, 24);
            this.lcDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            this.lcDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescription.TextVisible = false;
            // 
            // editDescriptionitem
            // 
            this.editDescriptionitem.Control = this.editDescription;
            resources.ApplyResources(this.editDescriptionitem, "editDescriptionitem");
            this.editDescriptionitem.Location = new System.Drawing.Point(0, 136);
            this.editDescriptionitem.Name = "editDescriptionitem";
            this.editDescriptionitem.Size = new System.Drawing.Size(625, 24);
            this.editDescriptionitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.editDescriptionitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.editDescriptionitem.TextSize = new System.Drawing.Size(0, 0);
            this.editDescriptionitem.TextVisible = false;
            // 
            // lcOptionsLabel
            // 
            this.lcOptionsLabel.Control = this.labelControlOptions;
            resources.ApplyResources(this.lcOptionsLabel, "lcOptionsLabel");
            this.lcOptionsLabel.Location = new System.Drawing.Point(0, 160);
            this.lcOptionsLabel.Name = "lcOptionsLabel";
            this.lcOptionsLabel.Size = new System.Drawing.Size(625, 24);
            this.lcOptionsLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            this.lcOptionsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcOptionsLabel.TextVisible = false;
            this.lcOptionsLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // checkAllowNonTrustedOwneritem
            // 
            this.checkAllowNonTrustedOwneritem.Control = this.checkAllowNonTrustedOwner;
            resources.ApplyResources(this.checkAllowNonTrustedOwneritem, "checkAllowNonTrustedOwneritem");
            this.checkAllowNonTrustedOwneritem.Location = new System.Drawing.Point(0, 184);
            this.checkAllowNonTrustedOwneritem.Name = "checkAllowNonTrustedOwneritem";
            this.checkAllowNonTrustedOwneritem.Size = new System.Drawing.Size(625, 23);
            this.checkAllowNonTrustedOwneritem.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.checkAllowNonTrustedOwneritem.TextLocation = DevExpress.Utils.Locations.Right;
            this.checkAllowNonTrustedOwneritem.TextSize = new System.Drawing.Size(0, 0);
            this.checkAllowNonTrustedOwneritem.TextVisible = false;
            this.checkAllowNonTrustedOwneritem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckSilentDeny
            // 
            this.lcCheckSilentDeny.Control = this.checkSilentDeny;
            this.lcCheckSilentDeny.Location = new System.Drawing.Point(0, 207);
            this.lcCheckSilentDeny.Name = "lcCheckSilentDeny";
            this.lcCheckSilentDeny.Size = new System.Drawing.Size(625, 23);
            this.lcCheckSilentDeny.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckSilentDeny, "lcCheckSilentDeny");
            this.lcCheckSilentDeny.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckSilentDeny.TextVisible = false;
            this.lcCheckSilentDeny.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckIgnoreAuditEventFiltering
            // 
            this.lcCheckIgnoreAuditEventFiltering.Control = this.checkIgnoreAuditEventFiltering;
            this.lcCheckIgnoreAuditEventFiltering.Location = new System.Drawing.Point(0, 230);
            this.lcCheckIgnoreAuditEventFiltering.Name = "lcCheckIgnoreAuditEventFiltering";
            this.lcCheckIgnoreAuditEventFiltering.Size = new System.Drawing.Size(625, 217);
            this.lcCheckIgnoreAuditEventFiltering.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckIgnoreAuditEventFiltering, "lcCheckIgnoreAuditEventFiltering");
            this.lcCheckIgnoreAuditEventFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreAuditEventFiltering.TextVisible = false;
            this.lcCheckIgnoreAuditEventFiltering.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcTabPageMetadata
            // 
            this.lcTabPageMetadata.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.MetaDataEditoritem});
            this.lcTabPageMetadata.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageMetadata.Name = "lcTabPageMetadata";
            this.lcTabPageMetadata.ShowInCustomizationForm = false;
            this.lcTabPageMetadata.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageMetadata, "lcTabPageMetadata");
            // 
            // MetaDataEditoritem
            // 
            this.MetaDataEditoritem.Control = this.fileMetadata;
            this.MetaDataEditoritem.Location = new System.Drawing.Point(0, 0);
            this.MetaDataEditoritem.Name = "MetaDataEditoritem";
            this.MetaDataEditoritem.ShowInCustomizationForm = false;
            this.MetaDataEditoritem.Size = new System.Drawing.Size(625, 447);
            this.MetaDataEditoritem.TextSize = new System.Drawing.Size(0, 0);
            this.MetaDataEditoritem.TextVisible = false;
            // 
            // lcTabPageAccessTimes
            // 
            this.lcTabPageAccessTimes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.AccessTimesControlitem});
            this.lcTabPageAccessTimes.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageAccessTimes.Name = "lcTabPageAccessTimes";
            this.lcTabPageAccessTimes.ShowInCustomizationForm = false;
            this.lcTabPageAccessTimes.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageAccessTimes, "lcTabPageAccessTimes");
            this.lcTabPageAccessTimes.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // AccessTimesControlitem
            // 
            this.AccessTimesControlitem.Control = this.accessTimesControl;
            this.AccessTimesControlitem.Location = new System.Drawing.Point(0, 0);
            this.AccessTimesControlitem.Name = "AccessTimesControlitem";
            this.AccessTimesControlitem.ShowInCustomizationForm = false;
            this.AccessTimesControlitem.Size = new System.Drawing.Size(625, 447);
            this.AccessTimesControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.AccessTimesControlitem.TextVisible = false;
            // 
            // cancelButtonitem
            // 
            this.cancelButtonitem.Control = this.cancelButton;
            this.cancelButtonitem.Location = new System.Drawing.Point(570, 493);
            this.cancelButtonitem.Name = "cancelButtonitem";
            this.cancelButtonitem.ShowInCustomizationForm = false;
            this.cancelButtonitem.Size = new System.Drawing.Size(79, 27);
            this.cancelButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonitem.TextVisible = false;
            // 
            // okButtonitem
            // 
            this.okButtonitem.Control = this.okButton;
            this.okButtonitem.Location = new System.Drawing.Point(491, 493);
            this.okButtonitem.Name = "okButtonitem";
            this.okButtonitem.ShowInCustomizationForm = false;
            this.okButtonitem.Size = new System.Drawing.Size(79, 27);
            this.okButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonitem.TextVisible = false;
            // 
            // emptySpaceItemButtons
            // 
            this.emptySpaceItemButtons.AllowHotTrack = false;
            this.emptySpaceItemButtons.Location = new System.Drawing.Point(0, 493);
            this.emptySpaceItemButtons.Name = "emptySpaceItemButtons";
            this.emptySpaceItemButtons.ShowInCustomizationForm = false;
            this.emptySpaceItemButtons.Size = new System.Drawing.Size(491, 27);
            resources.ApplyResources(this.emptySpaceItemButtons, "emptySpaceItemButtons");
            this.emptySpaceItemButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddFolderDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.CausesValidation = false;
            this.Controls.Add(this.AddFolderDialoglayoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = DialogResources.Active_folder_16;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFolderDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddFolderDialog_Load);
            this.Shown += new System.EventHandler(this.AddFolderDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.AddFolderDialoglayoutControl)).EndInit();
            this.AddFolderDialoglayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheckitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheckitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescriptionitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptionsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwneritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageMetadata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MetaDataEditoritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccessTimesControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
