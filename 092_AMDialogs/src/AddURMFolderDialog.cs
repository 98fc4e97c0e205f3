/*
 * Edits one folder entry: a path, several flags, a policy choice, a description and optional file
 * metadata, laid out on two tabs. The caller sets properties before showing the dialog, the Load
 * handler copies the backing flags into their check boxes, and each CheckedChanged handler writes
 * the box state back, so the properties hold the operator's choices after closing. On an OK close,
 * ValidateAll checks the path, either through ValidationRoutine or as a pattern, and then the
 * metadata editor, after which Commit is raised; a failure at either step keeps the dialog open.
 * Changing the policy or the ownership flag re-evaluates whether the administrators notice is
 * shown. Metadata population and certificate requests from the embedded editor are forwarded to
 * caller delegates, with the folder path given a trailing backslash.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Security.Principal;
using DevExpress.XtraEditors;
using AM.Controls;
using AM.Dialogs.Helper_Classes;
using AM.Utilities;

namespace AM.Dialogs
{
	/// <summary>
	/// Part of the state lives directly in controls (path, description, policy index, regex and
	/// accessibility boxes). The rest lives in backing fields that are pushed into the check boxes
	/// only when the form loads.
	/// </summary>
	public class AddURMFolderDialog : XtraForm
	{
      /// <summary>
      /// Raised only after validation passes on an OK close. A false return cancels the close so
      /// the entry can be rejected while the dialog stays open. With no subscriber, a valid OK
      /// close goes through.
      /// </summary>
      public event CommitDel Commit;

      /// <summary>
      /// Passed to HelpController.ShowHelp both for F1 and for the help button in the tab header.
      /// </summary>
      public int HelpId { get; set; } = 600;

      /// <summary>
      /// isEdit is only stored here; the Load handler reads it to pick the title and the OK
      /// caption.
      /// </summary>
      public AddURMFolderDialog(bool isEdit)
		{
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();

         SetDialogText(isEdit);
         Disposed += AddURMFolderDialog_Disposed;
         // The editor exposes plain delegate properties rather than events, so handlers are
         // combined in here and removed again by the Disposed handler.
         fileMetadata.PopulateEditorMetadata = fileMetadata.PopulateEditorMetadata + fileMetadata_PopulateEditorMetadata;
         fileMetadata.VerifyCertificate = fileMetadata.VerifyCertificate + fileMetadata_VerifyCertificate;
         HelpRequested += AddURMFolderDialog_HelpRequested;
		}

      public bool AllowUntrustedOwner
      {
         get { return checkAllowUntrustedOwner.Checked; }
         // Setting this also sets the layout item's visibility from the feature flag. Reading it
         // without ever setting it leaves the item at its designer visibility.
         set
         {
            lcAllowUntrusted.SetVisibility(FeatureVisibility.TrustedOwnershipEnabled);
            checkAllowUntrustedOwner.Checked = value;
         }
      }

      /// <summary>
      /// Inverted against its check box: Load shows the box as the negation of this value, and the
      /// box handler writes the negation back. With the default of true the box starts unchecked.
      /// </summary>
      public bool ApplyStdUserRightsToBrowseDlg
      {
         get { return m_applyStdUserRightsToBrowseDlg; }
         set { m_applyStdUserRightsToBrowseDlg = value; }
      }

      /// <summary>
      /// Copied into its box at Load. The box handler writes it back and reruns the administrators
      /// check, because the notice depends on this flag.
      /// </summary>
      public bool ChangeOwnership
      {
         get { return m_bChangeOwnership; }
         set { m_bChangeOwnership = value; }
      }

      public string Description
      {
         get { return editDescription.Text; }
         set { editDescription.Text = value; }
      }

      /// <summary>
      /// Assigning this, even null, makes the metadata tab visible. ValidateAll checks the metadata
      /// only while the getter returns non-null.
      /// </summary>
      public FileMetadata FileMetadata
      {
         get { return fileMetadata.FileMetadata; }
         set
         {
            lcTabMetadata.SetVisibility(true);
            fileMetadata.FileMetadata = value;
         }
      }

      public string FolderPath
      {
         get { return folderNameControl.Text; }
         set { folderNameControl.Text = value; }
      }

      public bool IncludeChildProcesses
      {
         get { return m_bIncludeChildProcesses; }
         set { m_bIncludeChildProcesses = value; }
      }

      public bool MakeAccessible
      {
         get { return checkMakeAccessible.Checked; }
         set
         {
            lcMakeAllowed.SetVisibility(FeatureVisibility.TrustedOwnershipEnabled);
            checkMakeAccessible.Checked = value;
         }
      }

      /// <summary>
      /// Write-only. The combo items are replaced completely, and the selected index is later used
      /// as an index into URMPolicies.
      /// </summary>
      public List<string> PolicyNames
      {
         set
         {
            comboPolicy.Properties.Items.Clear();
            comboPolicy.Properties.Items.AddRange(value);
         }
      }

      /// <summary>
      /// Called with the dialog, the folder path ending in a backslash, the current metadata and
      /// false; when null, populate requests from the editor do nothing.
      /// </summary>
      public PopulateMetadataDel PopulateMetadata { get; set; }

      public bool RecurseSubDirectories
      {
         get { return m_bRecurseSubDirectories; }
         set { m_bRecurseSubDirectories = value; }
      }

      public bool ReplaceWithEnvironmentVariables
      {
         get { return m_bReplaceWithEnvironmentVariables; }
         set { m_bReplaceWithEnvironmentVariables = value; }
      }

      /// <summary>
      /// Returns -1 when no item is selected, which NotifyToAddAdminGroup treats as nothing to
      /// check.
      /// </summary>
      public int SelectedPolicyIndex
      {
         get { return comboPolicy.SelectedIndex; }
         set { comboPolicy.SelectedIndex = value; }
      }

      /// <summary>
      /// Defaults to an empty collection, so the Count check in NotifyToAddAdminGroup works before
      /// a caller assigns policies.
      /// </summary>
      public ReadOnlyCollection<URMPolicy> URMPolicies
      {
         get { return _urmPolicies; }
         set { _urmPolicies = value; }
      }

      public bool UseRegularExpression
      {
         get { return checkUseRegExpr.Checked; }
         set { checkUseRegExpr.Checked = value; }
      }

      /// <summary>
      /// When null, any non-regex path passes the path check.
      /// </summary>
      public Predicate<string> ValidationRoutine
      {
         get { return validationRoutine; }
         set { validationRoutine = value; }
      }

      public VerifyCertificateDel VerifyCertificate { get; set; }

      public void SelectMetadataTab()
      {
         fileMetadata.SelectGeneralTab();
         lcTabControl.SelectedTabPage = lcTabMetadata;
      }

      public void SelectMetadataVersionTab()
      {
         fileMetadata.SelectVersionTab();
         lcTabControl.SelectedTabPage = lcTabMetadata;
      }

      /// <summary>
      /// The base runs first so Closing subscribers see the event. Only an OK close is validated;
      /// Cancel and Escape close with no checks, and Commit never sees input that failed
      /// validation.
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
               e.Cancel = !Commit();
         }
      }

      protected override void OnShown(EventArgs e)
      {
         folderNameControl.Focus();
      }

      /// <summary>
      /// Setting DialogResult to Cancel closes a modal dialog through the non-OK path. Returning
      /// true consumes the key.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         if (keyData == Keys.Escape)
         {
            DialogResult = DialogResult.Cancel;
            return true;
         }

         return base.ProcessCmdKey(ref msg, keyData);
      }

      private void AddFolderDialog_Load(object sender, EventArgs e)
      {
         // Keeps the untrusted-owner box enabled only while the make-accessible box is checked.
         checkAllowUntrustedOwner.DataBindings.Add("Enabled", checkMakeAccessible, "Checked");

         // Where a value differs from the designer state, assigning Checked raises the matching
         // CheckedChanged handler, which writes the same value back. The ownership handler also
         // reruns the administrators check.
         recurseSubDirectoriesCheck.Checked = RecurseSubDirectories;
         replaceEnvironmentVariablesCheck.Checked = ReplaceWithEnvironmentVariables;
         includeChildProcessesCB.Checked = IncludeChildProcesses;
         changeOwnershipCheckEdit.Checked = ChangeOwnership;
         browserStdRightsCB.Checked = !ApplyStdUserRightsToBrowseDlg;

         // In edit mode the title includes the folder path when one is set, and the OK button gets
         // its own caption.
         if (m_bisEdit)
         {
            if (string.IsNullOrEmpty(FolderPath))
               Text = DialogResources.UrmAddFolderDlgTitle;
            else
            {
               string tmpStr = string.Format(CultureInfo.CurrentCulture, DialogResources.UrmAddFolderDlgTitleWithArg, FolderPath);
               Text = tmpStr;
            }

            okButton.Text = DialogResources.OKButtonText;
         }

         ensureAdminMembershipLabel.Text = DialogResources.InstallAsTrustedOwnerNotification;

         SetResources();
      }

      /// <summary>
      /// Unhooks the two editor delegates added in the constructor, disposes the editor, then
      /// detaches itself.
      /// </summary>
      private void AddURMFolderDialog_Disposed(object sender, EventArgs e)
      {
         fileMetadata.PopulateEditorMetadata = fileMetadata.PopulateEditorMetadata - fileMetadata_PopulateEditorMetadata;
         fileMetadata.VerifyCertificate = fileMetadata.VerifyCertificate - fileMetadata_VerifyCertificate;
         fileMetadata.Dispose();
         Disposed -= AddURMFolderDialog_Disposed;
      }

      private void AddURMFolderDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         HelpController.ShowHelp(HelpId);
         hlpevent.Handled = true;
      }

      /// <summary>
      /// The browser is rooted at My Computer, and the path is replaced only when the operator
      /// confirms.
      /// </summary>
      private void browseButton_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         using (FolderBrowserDialog dialog = new FolderBrowserDialog
         {
            Description = DialogResources.SelectFolderText,
            RootFolder = Environment.SpecialFolder.MyComputer,
            ShowNewFolderButton = true
         })
         {
            if (dialog.ShowDialog(this) == DialogResult.OK)
               FolderPath = dialog.SelectedPath;
         }
      }

      private void browserStdRightsCB_CheckedChanged(object sender, EventArgs e)
      {
         // Inverted on purpose: a checked box stores false.
         ApplyStdUserRightsToBrowseDlg = !browserStdRightsCB.Checked;
      }

      private void changeOwnershipCheckEdit_CheckedChanged(object sender, EventArgs e)
      {
         ChangeOwnership = changeOwnershipCheckEdit.Checked;
         NotifyToAddAdminGroup();
      }

      private void comboPolicy_SelectedIndexChanged(object sender, EventArgs e)
      {
         NotifyToAddAdminGroup();
      }

      /// <summary>
      /// Returns silently without a delegate. The path gets one trailing backslash, e.g. C:\Apps
      /// becomes C:\Apps\, while C:\Apps\ is passed unchanged.
      /// </summary>
      private void fileMetadata_PopulateEditorMetadata()
      {
         if (PopulateMetadata == null)
            return;
         string filename = FolderPath;
         if (!filename.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
            filename += "\\";
         PopulateMetadata(this, filename, FileMetadata, false);
      }

      /// <summary>
      /// Same trailing-backslash rule as the populate handler, but the delegate receives no flag
      /// argument.
      /// </summary>
      private void fileMetadata_VerifyCertificate()
      {
         if (VerifyCertificate == null)
            return;
         string filename = FolderPath;
         if (!filename.EndsWith("\\", true, CultureInfo.CurrentCulture))
            filename += "\\";
         VerifyCertificate(this, filename, FileMetadata);
      }

      /// <summary>
      /// Used both as the control's Validating handler and by ValidateAll with its own args. All
      /// errors are cleared first, and the trimmed path is written back into the control. On
      /// failure the properties tab is shown and Cancel keeps focus on the path box.
      /// </summary>
      private void folderNameControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         errorProvider.ClearErrors();

         FolderPath = FolderPath.Trim();
         if (ValidationRoutine != null && !ValidationRoutine(FolderPath))
         {
            lcTabControl.SelectedTabPage = lcTabProperties;
            var message = StringValidationErrorText.GetError(StringValidationError.FailedRegularExpressionValidation);
            errorProvider.SetError(folderNameControl, message);
            e.Cancel = true;
         }
      }

      private void includeChildProcessesCB_CheckedChanged(object sender, EventArgs e)
      {
         IncludeChildProcesses = includeChildProcessesCB.Checked;
      }

      private void lcTabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
      {
         OnHelpRequested(new HelpEventArgs(Point.Empty));
      }

      private void NotifyToAddAdminGroup()
      {
         // Hiding the notice first means any unmet condition below leaves it hidden.
         ensureAdminMembershipLabel.SetVisibility(false);

         // The owner-change warning applies only to APP_RULE policies with ownership change on. An
         // empty policy list or no selected policy skips the check. SelectedPolicyIndex indexes
         // URMPolicies, so PolicyNames and URMPolicies have to be set in the same order.
         if (_urmPolicies.Count > 0 && SelectedPolicyIndex >= 0 && ChangeOwnership && _urmPolicies[SelectedPolicyIndex].PolicyType == URMPolicyType.UserDefined)
         {
            // Check administrators SID is registered in the AOM map
            // If not then we should inform the operator to add it using the displayed text.
            bool msgNeeded = true;
            // A policy with no group actions counts as having no add entry, so the notice is
            // shown.
            if (null != _urmPolicies[SelectedPolicyIndex].GroupMembershipActions)
            {
               foreach (URMGroupBehaviour entry in _urmPolicies[SelectedPolicyIndex].GroupMembershipActions.ArrayView)
               {
                  // The warning stays hidden only when the selected policy has an entry that
                  // adds the built-in Administrators SID to the groups. An entry for that SID
                  // with any other action still shows the notice.
                  if (entry.SID.Equals(BuiltinAdminsSID.Value, StringComparison.CurrentCultureIgnoreCase) && URMGroupAction.Add == entry.Action)
                  {
                     msgNeeded = false;
                     break;
                  }
               }
            }

            ensureAdminMembershipLabel.SetVisibility(msgNeeded);
         }
      }

      private void recurseSubDirectoriesCheck_CheckedChanged(object sender, EventArgs e)
      {
         RecurseSubDirectories = recurseSubDirectoriesCheck.Checked;
      }

      private void replaceEnvironmentVariablesCheck_CheckedChanged(object sender, EventArgs e)
      {
         ReplaceWithEnvironmentVariables = replaceEnvironmentVariablesCheck.Checked;
      }

      private void SetDialogText(bool isEdit)
      {
         m_bisEdit = isEdit;
      }

      /// <summary>
      /// The header button is created in InitializeComponent, so index 0 exists once construction
      /// completes.
      /// </summary>
      private void SetResources()
      {
         ((DevExpress.XtraEditors.Controls.EditorButton)lcTabControl.CustomHeaderButtons[0]).Image = DialogResources.Active_help_16;
      }

      /// <summary>
      /// Once the path is treated as a pattern, any plain-path error on the box is cleared.
      /// Unchecking the box does not restore it.
      /// </summary>
      private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
      {
         if (UsingRegularExpressionString())
            errorProvider.SetError(folderNameControl, string.Empty);
      }

      /// <summary>
      /// An empty or whitespace path with regex checked still returns false, so it goes through
      /// plain-path validation.
      /// </summary>
      private bool UsingRegularExpressionString()
      {
         if (UseRegularExpression && !string.IsNullOrWhiteSpace(folderNameControl.Text))
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Path errors take priority in tab selection: the metadata tab is selected only when the
      /// path was valid. For example, when both the path and the metadata fail, the properties tab
      /// stays selected.
      /// </summary>
      private bool ValidateAll()
      {
         bool valid = true;

         if (!UsingRegularExpressionString())
         {
            var eventArgs = new CancelEventArgs();
            folderNameControl_Validating(this, eventArgs);
            valid = !eventArgs.Cancel;

            if (!valid)
               lcTabControl.SelectedTabPage = lcTabProperties;
         }
         else if (!RegularExpressionInterop.ValidateRegularExpressionString(FolderPath, 4, out string errorMsg))
         {
            // The pattern checker's own message is shown; unlike the plain-path branch, the tab is
            // not switched here.
            errorProvider.SetError(folderNameControl, errorMsg);
            valid = false;
         }

         if (FileMetadata != null)
         {
            bool oldValid = valid;
            // The compound &= on bool always evaluates the right side, so the editor runs its
            // checks even when the path already failed.
            valid &= fileMetadata.ValidateAll();
            if (oldValid && !valid)
               lcTabControl.SelectedTabPage = lcTabMetadata;
         }

         return valid;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the metadata editor is disposed by the
			// Disposed handler.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

      #region Windows Form-Designeranlagecode

      /// <summary>
      /// Erforderliche Methode für die Designerunterstützung. 
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddURMFolderDialog));
         this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
         this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
         this.okButton = new DevExpress.XtraEditors.SimpleButton();
         this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
         this.folderNameControl = new DevExpress.XtraEditors.ButtonEdit();
         this.replaceEnvironmentVariablesCheck = new DevExpress.XtraEditors.CheckEdit();
         this.recurseSubDirectoriesCheck = new DevExpress.XtraEditors.CheckEdit();
         this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
         this.checkMakeAccessible = new DevExpress.XtraEditors.CheckEdit();
         this.checkAllowUntrustedOwner = new DevExpress.XtraEditors.CheckEdit();
         this.includeChildProcessesCB = new DevExpress.XtraEditors.CheckEdit();
         this.browserStdRightsCB = new DevExpress.XtraEditors.CheckEdit();
         this.changeOwnershipCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.editDescription = new DevExpress.XtraEditors.TextEdit();
         this.comboPolicy = new DevExpress.XtraEditors.ComboBoxEdit();
         this.fileMetadata = new AM.Controls.MetaDataEditor();
         this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
         this.lcTabProperties = new DevExpress.XtraLayout.LayoutControlGroup();
         this.lcFolderNameControl = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcReplaceEnvVarsCheck = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcSubFolders = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcRegEx = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcMakeAllowed = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcAllowUntrusted = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcApplyToChild = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcApplyToCommonDialogs = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcInstallTrustedOwner = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcEditDescription = new DevExpress.XtraLayout.LayoutControlItem();
         this.lcPolicy = new DevExpress.XtraLayout.LayoutControlItem();
         this.folderNameLabel = new DevExpress.XtraLayout.SimpleLabelItem();
         this.policyLabel = new DevExpress.XtraLayout.SimpleLabelItem();
         this.descLabel = new DevExpress.XtraLayout.SimpleLabelItem();
         this.ensureAdminMembershipLabel = new DevExpress.XtraLayout.SimpleLabelItem();
         this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
         this.lcTabMetadata = new DevExpress.XtraLayout.LayoutControlGroup();
         this.lcMetaDataEditor = new DevExpress.XtraLayout.LayoutControlItem();
         this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
         this.lcOKButton = new DevExpress.XtraLayout.LayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).BeginInit();
         this.baseLayoutControl.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.folderNameControl.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheck.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheck.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkMakeAccessible.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkAllowUntrustedOwner.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.includeChildProcessesCB.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.browserStdRightsCB.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.changeOwnershipCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.comboPolicy.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcFolderNameControl)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcReplaceEnvVarsCheck)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcSubFolders)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcRegEx)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMakeAllowed)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcAllowUntrusted)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcApplyToChild)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcApplyToCommonDialogs)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcInstallTrustedOwner)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPolicy)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderNameLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.policyLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.descLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ensureAdminMembershipLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabMetadata)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcOKButton)).BeginInit();
         this.SuspendLayout();
         // 
         // errorProvider
         // 
         this.errorProvider.ContainerControl = this;
         // 
         // baseLayoutControl
         // 
         this.baseLayoutControl.AllowCustomization = false;
         resources.ApplyResources(this.baseLayoutControl, "baseLayoutControl");
         this.baseLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
         this.baseLayoutControl.Controls.Add(this.okButton);
         this.baseLayoutControl.Controls.Add(this.cancelButton);
         this.baseLayoutControl.Controls.Add(this.folderNameControl);
         this.baseLayoutControl.Controls.Add(this.replaceEnvironmentVariablesCheck);
         this.baseLayoutControl.Controls.Add(this.recurseSubDirectoriesCheck);
         this.baseLayoutControl.Controls.Add(this.checkUseRegExpr);
         this.baseLayoutControl.Controls.Add(this.checkMakeAccessible);
         this.baseLayoutControl.Controls.Add(this.checkAllowUntrustedOwner);
         this.baseLayoutControl.Controls.Add(this.includeChildProcessesCB);
         this.baseLayoutControl.Controls.Add(this.browserStdRightsCB);
         this.baseLayoutControl.Controls.Add(this.changeOwnershipCheckEdit);
         this.baseLayoutControl.Controls.Add(this.editDescription);
         this.baseLayoutControl.Controls.Add(this.comboPolicy);
         this.baseLayoutControl.Controls.Add(this.fileMetadata);
         this.baseLayoutControl.Name = "baseLayoutControl";
         this.baseLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2456, -1066, 802, 877);
         this.baseLayoutControl.Root = this.layoutControlGroup1;
         // 
         // okButton
         // 
         this.okButton.AutoWidthInLayoutControl = true;
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.Name = "okButton";
         this.okButton.StyleController = this.baseLayoutControl;
         // 
         // cancelButton
         // 
         this.cancelButton.AutoWidthInLayoutControl = true;
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.StyleController = this.baseLayoutControl;
         // 
         // folderNameControl
         // 
         resources.ApplyResources(this.folderNameControl, "folderNameControl");
         this.folderNameControl.Name = "folderNameControl";
         this.folderNameControl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.folderNameControl.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("folderNameControl.Properties.Appearance.Font")));
         this.folderNameControl.Properties.Appearance.Options.UseFont = true;
         this.folderNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.folderNameControl.StyleController = this.baseLayoutControl;
         this.folderNameControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
         // 
         // replaceEnvironmentVariablesCheck
         // 
         resources.ApplyResources(this.replaceEnvironmentVariablesCheck, "replaceEnvironmentVariablesCheck");
         this.replaceEnvironmentVariablesCheck.Name = "replaceEnvironmentVariablesCheck";
         this.replaceEnvironmentVariablesCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.replaceEnvironmentVariablesCheck.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("replaceEnvironmentVariablesCheck.Properties.Appearance.Font")));
         this.replaceEnvironmentVariablesCheck.Properties.Appearance.Options.UseFont = true;
         this.replaceEnvironmentVariablesCheck.Properties.Caption = resources.GetString("replaceEnvironmentVariablesCheck.Properties.Caption");
         this.replaceEnvironmentVariablesCheck.StyleController = this.baseLayoutControl;
         this.replaceEnvironmentVariablesCheck.CheckedChanged += new System.EventHandler(this.replaceEnvironmentVariablesCheck_CheckedChanged);
         // 
         // recurseSubDirectoriesCheck
         // 
         resources.ApplyResources(this.recurseSubDirectoriesCheck, "recurseSubDirectoriesCheck");
         this.recurseSubDirectoriesCheck.Name = "recurseSubDirectoriesCheck";
         this.recurseSubDirectoriesCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.recurseSubDirectoriesCheck.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("recurseSubDirectoriesCheck.Properties.Appearance.Font")));
         this.recurseSubDirectoriesCheck.Properties.Appearance.Options.UseFont = true;
         this.recurseSubDirectoriesCheck.Properties.Caption = resources.GetString("recurseSubDirectoriesCheck.Properties.Caption");
         this.recurseSubDirectoriesCheck.StyleController = this.baseLayoutControl;
         this.recurseSubDirectoriesCheck.CheckedChanged += new System.EventHandler(this.recurseSubDirectoriesCheck_CheckedChanged);
         // 
         // checkUseRegExpr
         // 
         resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
         this.checkUseRegExpr.Name = "checkUseRegExpr";
         this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.checkUseRegExpr.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkUseRegExpr.Properties.Appearance.Font")));
         this.checkUseRegExpr.Properties.Appearance.Options.UseFont = true;
         this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
         this.checkUseRegExpr.StyleController = this.baseLayoutControl;
         this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.UseRegExpr_CheckedChanged);
         // 
         // checkMakeAccessible
         // 
         resources.ApplyResources(this.checkMakeAccessible, "checkMakeAccessible");
         this.checkMakeAccessible.Name = "checkMakeAccessible";
         this.checkMakeAccessible.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.checkMakeAccessible.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkMakeAccessible.Properties.Appearance.Font")));
         this.checkMakeAccessible.Properties.Appearance.Options.UseFont = true;
         this.checkMakeAccessible.Properties.Caption = resources.GetString("checkMakeAccessible.Properties.Caption");
         this.checkMakeAccessible.StyleController = this.baseLayoutControl;
         // 
         // checkAllowUntrustedOwner
         // 
         resources.ApplyResources(this.checkAllowUntrustedOwner, "checkAllowUntrustedOwner");
         this.checkAllowUntrustedOwner.Name = "checkAllowUntrustedOwner";
         this.checkAllowUntrustedOwner.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.checkAllowUntrustedOwner.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkAllowUntrustedOwner.Properties.Appearance.Font")));
         this.checkAllowUntrustedOwner.Properties.Appearance.Options.UseFont = true;
         this.checkAllowUntrustedOwner.Properties.Caption = resources.GetString("checkAllowUntrustedOwner.Properties.Caption");
         this.checkAllowUntrustedOwner.StyleController = this.baseLayoutControl;
         // 
         // includeChildProcessesCB
         // 
         resources.ApplyResources(this.includeChildProcessesCB, "includeChildProcessesCB");
         this.includeChildProcessesCB.Name = "includeChildProcessesCB";
         this.includeChildProcessesCB.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.includeChildProcessesCB.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("includeChildProcessesCB.Properties.Appearance.Font")));
         this.includeChildProcessesCB.Properties.Appearance.Options.UseFont = true;
         this.includeChildProcessesCB.Properties.Caption = resources.GetString("includeChildProcessesCB.Properties.Caption");
         this.includeChildProcessesCB.StyleController = this.baseLayoutControl;
         this.includeChildProcessesCB.CheckedChanged += new System.EventHandler(this.includeChildProcessesCB_CheckedChanged);
         // 
         // browserStdRightsCB
         // 
         resources.ApplyResources(this.browserStdRightsCB, "browserStdRightsCB");
         this.browserStdRightsCB.Name = "browserStdRightsCB";
         this.browserStdRightsCB.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.browserStdRightsCB.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("browserStdRightsCB.Properties.Appearance.Font")));
         this.browserStdRightsCB.Properties.Appearance.Options.UseFont = true;
         this.browserStdRightsCB.Properties.Caption = resources.GetString("browserStdRightsCB.Properties.Caption");
         this.browserStdRightsCB.StyleController = this.baseLayoutControl;
         this.browserStdRightsCB.CheckedChanged += new System.EventHandler(this.browserStdRightsCB_CheckedChanged);
         // 
         // changeOwnershipCheckEdit
         // 
         resources.ApplyResources(this.changeOwnershipCheckEdit, "changeOwnershipCheckEdit");
         this.changeOwnershipCheckEdit.Name = "changeOwnershipCheckEdit";
         this.changeOwnershipCheckEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
         this.changeOwnershipCheckEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("changeOwnershipCheckEdit.Properties.Appearance.Font")));
         this.changeOwnershipCheckEdit.Properties.Appearance.Options.UseFont = true;
         this.changeOwnershipCheckEdit.Properties.Caption = resources.GetString("changeOwnershipCheckEdit.Properties.Caption");
         this.changeOwnershipCheckEdit.StyleController = this.baseLayoutControl;
         this.changeOwnershipCheckEdit.CheckedChanged += new System.EventHandler(this.changeOwnershipCheckEdit_CheckedChanged);
         // 
         // editDescription
         // 
         this.editDescription.CausesValidation = false;
         resources.ApplyResources(this.editDescription, "editDescription");
         this.editDescription.Name = "editDescription";
         this.editDescription.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("editDescription.Properties.Appearance.Font")));
         this.editDescription.Properties.Appearance.Options.UseFont = true;
         this.editDescription.Properties.NullValuePrompt = resources.GetString("editDescription.Properties.NullValuePrompt");
         this.editDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editDescription.Properties.NullValuePromptShowForEmptyValue")));
         this.editDescription.StyleController = this.baseLayoutControl;
         // 
         // comboPolicy
         // 
         resources.ApplyResources(this.comboPolicy, "comboPolicy");
         this.comboPolicy.Name = "comboPolicy";
         this.comboPolicy.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboPolicy.Properties.Appearance.Font")));
         this.comboPolicy.Properties.Appearance.Options.UseFont = true;
         this.comboPolicy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboPolicy.Properties.Buttons"))))});
         this.comboPolicy.StyleController = this.baseLayoutControl;
         this.comboPolicy.SelectedIndexChanged += new System.EventHandler(this.comboPolicy_SelectedIndexChanged);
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
         // layoutControlGroup1
         // 
         this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.layoutControlGroup1.GroupBordersVisible = false;
         this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCancelButton,
            this.lcTabControl,
            this.emptySpaceItem5,
            this.lcOKButton});
         this.layoutControlGroup1.Name = "Root";
         this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 4;
         this.layoutControlGroup1.Size = new System.Drawing.Size(731, 540);
         this.layoutControlGroup1.TextVisible = false;
         // 
         // lcCancelButton
         // 
         this.lcCancelButton.Control = this.cancelButton;
         this.lcCancelButton.Location = new System.Drawing.Point(632, 493);
         this.lcCancelButton.Name = "lcCancelButton";
         this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
         this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
         this.lcCancelButton.TextVisible = false;
         // 
         // lcTabControl
         // 
         this.lcTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lcTabControl.CustomHeaderButtons"))))});
         this.lcTabControl.Location = new System.Drawing.Point(0, 0);
         this.lcTabControl.Name = "lcTabControl";
         this.lcTabControl.SelectedTabPage = this.lcTabProperties;
         this.lcTabControl.SelectedTabPageIndex = 0;
         this.lcTabControl.Size = new System.Drawing.Size(711, 493);
         this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabProperties,
            this.lcTabMetadata});
         this.lcTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.lcTabControl_CustomHeaderButtonClick);
         // 
         // lcTabProperties
         // 
         this.lcTabProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFolderNameControl,
            this.lcReplaceEnvVarsCheck,
            this.lcSubFolders,
            this.lcRegEx,
            this.lcMakeAllowed,
            this.lcAllowUntrusted,
            this.lcApplyToChild,
            this.lcApplyToCommonDialogs,
            this.lcInstallTrustedOwner,
            this.lcEditDescription,
            this.lcPolicy,
            this.folderNameLabel,
            this.policyLabel,
            this.descLabel,
            this.ensureAdminMembershipLabel,
            this.emptySpaceItem4});
         this.lcTabProperties.Location = new System.Drawing.Point(0, 0);
         this.lcTabProperties.Name = "lcTabProperties";
         this.lcTabProperties.OptionsItemText.TextToControlDistance = 4;
         this.lcTabProperties.Size = new System.Drawing.Size(687, 447);
         resources.ApplyResources(this.lcTabProperties, "lcTabProperties");
         // 
         // lcFolderNameControl
         // 
         this.lcFolderNameControl.Control = this.folderNameControl;
         this.lcFolderNameControl.Location = new System.Drawing.Point(0, 24);
         this.lcFolderNameControl.Name = "lcFolderNameControl";
         this.lcFolderNameControl.Size = new System.Drawing.Size(687, 30);
         this.lcFolderNameControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcFolderNameControl.TextSize = new System.Drawing.Size(0, 0);
         this.lcFolderNameControl.TextVisible = false;
         // 
         // lcReplaceEnvVarsCheck
         // 
         this.lcReplaceEnvVarsCheck.Control = this.replaceEnvironmentVariablesCheck;
         this.lcReplaceEnvVarsCheck.Location = new System.Drawing.Point(0, 54);
         this.lcReplaceEnvVarsCheck.Name = "lcReplaceEnvVarsCheck";
         this.lcReplaceEnvVarsCheck.Size = new System.Drawing.Size(687, 23);
         this.lcReplaceEnvVarsCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcReplaceEnvVarsCheck.TextSize = new System.Drawing.Size(0, 0);
         this.lcReplaceEnvVarsCheck.TextVisible = false;
         // 
         // lcSubFolders
         // 
         this.lcSubFolders.Control = this.recurseSubDirectoriesCheck;
         this.lcSubFolders.Location = new System.Drawing.Point(0, 77);
         this.lcSubFolders.Name = "lcSubFolders";
         this.lcSubFolders.Size = new System.Drawing.Size(687, 23);
         this.lcSubFolders.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcSubFolders.TextSize = new System.Drawing.Size(0, 0);
         this.lcSubFolders.TextVisible = false;
         // 
         // lcRegEx
         // 
         this.lcRegEx.Control = this.checkUseRegExpr;
         this.lcRegEx.Location = new System.Drawing.Point(0, 100);
         this.lcRegEx.Name = "lcRegEx";
         this.lcRegEx.Size = new System.Drawing.Size(687, 23);
         this.lcRegEx.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcRegEx.TextSize = new System.Drawing.Size(0, 0);
         this.lcRegEx.TextVisible = false;
         // 
         // lcMakeAllowed
         // 
         this.lcMakeAllowed.Control = this.checkMakeAccessible;
         this.lcMakeAllowed.Location = new System.Drawing.Point(0, 123);
         this.lcMakeAllowed.Name = "lcMakeAllowed";
         this.lcMakeAllowed.Size = new System.Drawing.Size(687, 23);
         this.lcMakeAllowed.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcMakeAllowed.TextSize = new System.Drawing.Size(0, 0);
         this.lcMakeAllowed.TextVisible = false;
         // 
         // lcAllowUntrusted
         // 
         this.lcAllowUntrusted.Control = this.checkAllowUntrustedOwner;
         this.lcAllowUntrusted.Location = new System.Drawing.Point(0, 146);
         this.lcAllowUntrusted.Name = "lcAllowUntrusted";
         this.lcAllowUntrusted.Size = new System.Drawing.Size(687, 23);
         this.lcAllowUntrusted.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
         this.lcAllowUntrusted.TextSize = new System.Drawing.Size(0, 0);
         this.lcAllowUntrusted.TextVisible = false;
         // 
         // lcApplyToChild
         // 
         this.lcApplyToChild.Control = this.includeChildProcessesCB;
         this.lcApplyToChild.Location = new System.Drawing.Point(0, 246);
         this.lcApplyToChild.Name = "lcApplyToChild";
         this.lcApplyToChild.Size = new System.Drawing.Size(687, 23);
         this.lcApplyToChild.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcApplyToChild.TextSize = new System.Drawing.Size(0, 0);
         this.lcApplyToChild.TextVisible = false;
         // 
         // lcApplyToCommonDialogs
         // 
         this.lcApplyToCommonDialogs.Control = this.browserStdRightsCB;
         this.lcApplyToCommonDialogs.Location = new System.Drawing.Point(0, 223);
         this.lcApplyToCommonDialogs.Name = "lcApplyToCommonDialogs";
         this.lcApplyToCommonDialogs.Size = new System.Drawing.Size(687, 23);
         this.lcApplyToCommonDialogs.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcApplyToCommonDialogs.TextSize = new System.Drawing.Size(0, 0);
         this.lcApplyToCommonDialogs.TextVisible = false;
         // 
         // lcInstallTrustedOwner
         // 
         this.lcInstallTrustedOwner.Control = this.changeOwnershipCheckEdit;
         this.lcInstallTrustedOwner.Location = new System.Drawing.Point(0, 269);
         this.lcInstallTrustedOwner.Name = "lcInstallTrustedOwner";
         this.lcInstallTrustedOwner.Size = new System.Drawing.Size(229, 23);
         this.lcInstallTrustedOwner.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcInstallTrustedOwner.TextSize = new System.Drawing.Size(0, 0);
         this.lcInstallTrustedOwner.TextVisible = false;
         // 
         // lcEditDescription
         // 
         this.lcEditDescription.Control = this.editDescription;
         this.lcEditDescription.Location = new System.Drawing.Point(0, 316);
         this.lcEditDescription.MaxSize = new System.Drawing.Size(0, 38);
         this.lcEditDescription.MinSize = new System.Drawing.Size(56, 38);
         this.lcEditDescription.Name = "lcEditDescription";
         this.lcEditDescription.Size = new System.Drawing.Size(687, 131);
         this.lcEditDescription.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.lcEditDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcEditDescription.TextSize = new System.Drawing.Size(0, 0);
         this.lcEditDescription.TextVisible = false;
         // 
         // lcPolicy
         // 
         this.lcPolicy.Control = this.comboPolicy;
         this.lcPolicy.Location = new System.Drawing.Point(0, 193);
         this.lcPolicy.Name = "lcPolicy";
         this.lcPolicy.Size = new System.Drawing.Size(687, 30);
         this.lcPolicy.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
         this.lcPolicy.TextSize = new System.Drawing.Size(0, 0);
         this.lcPolicy.TextVisible = false;
         // 
         // folderNameLabel
         // 
         this.folderNameLabel.AllowHotTrack = false;
         this.folderNameLabel.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("folderNameLabel.AppearanceItemCaption.Font")));
         this.folderNameLabel.AppearanceItemCaption.Options.UseFont = true;
         this.folderNameLabel.Location = new System.Drawing.Point(0, 0);
         this.folderNameLabel.Name = "folderNameLabel";
         this.folderNameLabel.Size = new System.Drawing.Size(687, 24);
         resources.ApplyResources(this.folderNameLabel, "folderNameLabel");
         this.folderNameLabel.TextSize = new System.Drawing.Size(289, 20);
         // 
         // policyLabel
         // 
         this.policyLabel.AllowHotTrack = false;
         this.policyLabel.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("policyLabel.AppearanceItemCaption.Font")));
         this.policyLabel.AppearanceItemCaption.Options.UseFont = true;
         this.policyLabel.Location = new System.Drawing.Point(0, 169);
         this.policyLabel.Name = "policyLabel";
         this.policyLabel.Size = new System.Drawing.Size(687, 24);
         this.policyLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
         resources.ApplyResources(this.policyLabel, "policyLabel");
         this.policyLabel.TextSize = new System.Drawing.Size(289, 20);
         // 
         // descLabel
         // 
         this.descLabel.AllowHotTrack = false;
         this.descLabel.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("descLabel.AppearanceItemCaption.Font")));
         this.descLabel.AppearanceItemCaption.Options.UseFont = true;
         this.descLabel.Location = new System.Drawing.Point(0, 292);
         this.descLabel.Name = "descLabel";
         this.descLabel.Size = new System.Drawing.Size(687, 24);
         this.descLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
         resources.ApplyResources(this.descLabel, "descLabel");
         this.descLabel.TextSize = new System.Drawing.Size(289, 20);
         // 
         // ensureAdminMembershipLabel
         // 
         this.ensureAdminMembershipLabel.AllowHotTrack = false;
         this.ensureAdminMembershipLabel.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("ensureAdminMembershipLabel.AppearanceItemCaption.Font")));
         this.ensureAdminMembershipLabel.AppearanceItemCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("ensureAdminMembershipLabel.AppearanceItemCaption.ForeColor")));
         this.ensureAdminMembershipLabel.AppearanceItemCaption.Options.UseFont = true;
         this.ensureAdminMembershipLabel.AppearanceItemCaption.Options.UseForeColor = true;
         this.ensureAdminMembershipLabel.Location = new System.Drawing.Point(229, 269);
         this.ensureAdminMembershipLabel.Name = "ensureAdminMembershipLabel";
         this.ensureAdminMembershipLabel.Size = new System.Drawing.Size(311, 23);
         resources.ApplyResources(this.ensureAdminMembershipLabel, "ensureAdminMembershipLabel");
         this.ensureAdminMembershipLabel.TextSize = new System.Drawing.Size(289, 15);
         this.ensureAdminMembershipLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
         // 
         // emptySpaceItem4
         // 
         this.emptySpaceItem4.AllowHotTrack = false;
         this.emptySpaceItem4.Location = new System.Drawing.Point(540, 269);
         this.emptySpaceItem4.Name = "emptySpaceItem4";
         this.emptySpaceItem4.Size = new System.Drawing.Size(147, 23);
         this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
         // 
         // lcTabMetadata
         // 
         this.lcTabMetadata.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMetaDataEditor});
         this.lcTabMetadata.Location = new System.Drawing.Point(0, 0);
         this.lcTabMetadata.Name = "lcTabMetadata";
         this.lcTabMetadata.OptionsItemText.TextToControlDistance = 4;
         this.lcTabMetadata.Size = new System.Drawing.Size(687, 447);
         resources.ApplyResources(this.lcTabMetadata, "lcTabMetadata");
         // 
         // lcMetaDataEditor
         // 
         this.lcMetaDataEditor.Control = this.fileMetadata;
         this.lcMetaDataEditor.Location = new System.Drawing.Point(0, 0);
         this.lcMetaDataEditor.Name = "lcMetaDataEditor";
         this.lcMetaDataEditor.Size = new System.Drawing.Size(687, 447);
         this.lcMetaDataEditor.TextSize = new System.Drawing.Size(0, 0);
         this.lcMetaDataEditor.TextVisible = false;
         // 
         // emptySpaceItem5
         // 
         this.emptySpaceItem5.AllowHotTrack = false;
         this.emptySpaceItem5.Location = new System.Drawing.Point(0, 493);
         this.emptySpaceItem5.Name = "emptySpaceItem5";
         this.emptySpaceItem5.Size = new System.Drawing.Size(553, 27);
         this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
         // 
         // lcOKButton
         // 
         this.lcOKButton.Control = this.okButton;
         this.lcOKButton.Location = new System.Drawing.Point(553, 493);
         this.lcOKButton.Name = "lcOKButton";
         this.lcOKButton.Size = new System.Drawing.Size(79, 27);
         this.lcOKButton.TextSize = new System.Drawing.Size(0, 0);
         this.lcOKButton.TextVisible = false;
         // 
         // AddURMFolderDialog
         // 
         this.AcceptButton = this.okButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.baseLayoutControl);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = DialogResources.Active_folder_16;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AddURMFolderDialog";
         this.ShowInTaskbar = false;
         this.Load += new System.EventHandler(this.AddFolderDialog_Load);
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).EndInit();
         this.baseLayoutControl.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.folderNameControl.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.replaceEnvironmentVariablesCheck.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.recurseSubDirectoriesCheck.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkMakeAccessible.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkAllowUntrustedOwner.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.includeChildProcessesCB.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.browserStdRightsCB.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.changeOwnershipCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.comboPolicy.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcFolderNameControl)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcReplaceEnvVarsCheck)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcSubFolders)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcRegEx)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMakeAllowed)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcAllowUntrusted)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcApplyToChild)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcApplyToCommonDialogs)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcInstallTrustedOwner)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPolicy)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.folderNameLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.policyLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.descLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ensureAdminMembershipLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcTabMetadata)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcOKButton)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

		}
		#endregion

      /// <summary>
      /// Compared by its string Value, case-insensitively, against each group action's SID.
      /// </summary>
      private readonly SecurityIdentifier BuiltinAdminsSID = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

      /// <summary>
      /// Defaults of true leave the browse-rights box unchecked and the recurse and
      /// environment-variable boxes checked at load.
      /// </summary>
      private bool m_applyStdUserRightsToBrowseDlg = true;
      private bool m_bChangeOwnership;
      private bool m_bIncludeChildProcesses;
      private bool m_bisEdit;
      private bool m_bRecurseSubDirectories = true;
      private bool m_bReplaceWithEnvironmentVariables = true;
      private ReadOnlyCollection<URMPolicy> _urmPolicies = new ReadOnlyCollection<URMPolicy>(Array.Empty<URMPolicy>());
      private Predicate<string> validationRoutine;
      private System.ComponentModel.IContainer components;
      private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

      private DevExpress.XtraLayout.LayoutControl baseLayoutControl;
      private DevExpress.XtraEditors.SimpleButton okButton;
      private DevExpress.XtraEditors.SimpleButton cancelButton;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
      private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
      private DevExpress.XtraEditors.ButtonEdit folderNameControl;
      private DevExpress.XtraEditors.CheckEdit replaceEnvironmentVariablesCheck;
      private DevExpress.XtraEditors.CheckEdit recurseSubDirectoriesCheck;
      private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
      private DevExpress.XtraEditors.CheckEdit checkMakeAccessible;
      private DevExpress.XtraEditors.CheckEdit checkAllowUntrustedOwner;
      private DevExpress.XtraLayout.LayoutControlItem lcOKButton;
      private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
      private DevExpress.XtraLayout.LayoutControlGroup lcTabProperties;
      private DevExpress.XtraLayout.LayoutControlItem lcFolderNameControl;
      private DevExpress.XtraLayout.LayoutControlItem lcReplaceEnvVarsCheck;
      private DevExpress.XtraLayout.LayoutControlItem lcSubFolders;
      private DevExpress.XtraLayout.LayoutControlItem lcRegEx;
      private DevExpress.XtraLayout.LayoutControlItem lcMakeAllowed;
      private DevExpress.XtraLayout.LayoutControlItem lcAllowUntrusted;
      private DevExpress.XtraLayout.LayoutControlGroup lcTabMetadata;
      private DevExpress.XtraEditors.CheckEdit includeChildProcessesCB;
      private DevExpress.XtraEditors.CheckEdit browserStdRightsCB;
      private DevExpress.XtraEditors.CheckEdit changeOwnershipCheckEdit;
      private DevExpress.XtraEditors.TextEdit editDescription;
      private DevExpress.XtraLayout.LayoutControlItem lcApplyToChild;
      private DevExpress.XtraLayout.LayoutControlItem lcApplyToCommonDialogs;
      private DevExpress.XtraLayout.LayoutControlItem lcInstallTrustedOwner;
      private AM.Controls.MetaDataEditor fileMetadata;
      private DevExpress.XtraLayout.LayoutControlItem lcMetaDataEditor;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
      private DevExpress.XtraLayout.SimpleLabelItem ensureAdminMembershipLabel;
      private DevExpress.XtraEditors.ComboBoxEdit comboPolicy;
      private DevExpress.XtraLayout.LayoutControlItem lcPolicy;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
      private DevExpress.XtraLayout.SimpleLabelItem folderNameLabel;
      private DevExpress.XtraLayout.SimpleLabelItem policyLabel;
      private DevExpress.XtraLayout.SimpleLabelItem descLabel;
      private DevExpress.XtraLayout.LayoutControlItem lcEditDescription;
   }
}
