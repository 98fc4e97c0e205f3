/*
 * Runs a dialog that backs up or restores all data or only user data to a passphrase-protected
 * file, and logs progress to a read-only status box. The action button validates the inputs,
 * builds a BackupSettings, locks the inputs and creates a fresh cancellation source. It then takes
 * either the backup or the restore path, and each path unlocks the inputs in its finally block.
 * Workflow progress arrives through both Report overloads: step states are formatted into one line
 * and passed to the string overload, which hands the append to SendAsync. The Cancel button's
 * caption doubles as a mode flag, switching between Cancel while a run is active and Close
 * afterwards.
 */
#pragma warning disable CA1303 // Do not pass literals as localized parameters

namespace MELRERO.Backup.Protect.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Backup.Protect.UI.Properties;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Protect.Forms;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// Passes itself to the backup and restore workflows as the progress sink for both step states
    /// and plain text, and listens for help requests once OnLoad subscribes it.
    /// </summary>
    internal sealed class MainForm : STForm, IListener<ShowHelpMessage>, IProgress<OperationStepState>, IProgress<string>
    {
        /// <summary>
        /// Joined to the user's Desktop folder in OnLoad to give the initial path, for example
        /// Desktop\Console.bak.
        /// </summary>
        private const string DefaultFileName = "Console.bak";

        /// <summary>
        /// The same help topic id is registered with the help provider in SetResources and opened
        /// by the help button.
        /// </summary>
        private const int HelpFileIdMigrationTool = 550;
        /// <summary>
        /// Null until the first run; each run disposes the old source and creates a new one. Its
        /// token goes to the workflow, BtnCancelClick cancels it, and Dispose releases it.
        /// </summary>
        private CancellationTokenSource _cts;

        internal MainForm()
        {
            this.InitializeComponent();
            // With this off, Escape goes to btnCancel, the form's CancelButton, so it follows the
            // same Close-or-confirm logic as a click.
            this.AllowBuiltInCloseOnEscapeKey = false;

            // Group 1 holds the action pair and group 2 the mode pair, so checking one box clears
            // only its partner and not the other pair.
            rbActionBackup.Properties.RadioGroupIndex = 1;
            rbActionRestore.Properties.RadioGroupIndex = 1;
            rbModeCore.Properties.RadioGroupIndex = 2;
            rbModeUser.Properties.RadioGroupIndex = 2;

            // The defaults are backup and all data; OnLoad then sets the action button caption
            // from them.
            this.rbActionBackup.Checked = true;
            this.rbModeCore.Checked = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skips runtime setup in the designer, so no default path is filled in and no event
            // subscription is made there.
            if (this.IsActuallyDesignMode())
            {
                return;
            }

            this.DetermineActionButtonText();
            this.txtFileName.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), DefaultFileName);

            // Registers for ShowHelpMessage events; Dispose undoes this through StopListening.
            StateEventAggregator.Subscribe(this);
        }

        protected override void SetResources()
        {
            this.btnHelp.SetImage(SvgImages.Help);
            this.GetHelpProvider().Register(this, HelpFileIdMigrationTool);

            base.SetResources();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        public void Receive(ShowHelpMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Opens whatever help topic index the message carries, which need not be this form's
            // own topic.
            HelpProviderPresenter.ShowHelp(receivedEvent.Index);
        }

        public void Report(OperationStepState value)
        {
            Argument.NotNull(value, nameof(value));

            // Simple steps show only the step and its Completed or In progress state; other steps
            // show the step and its percentage, for example step "Copy" with Percentage 40 fills
            // the percent format with Copy and 40.
            string status = value.IsSimple
                                ? string.Format(CultureInfo.CurrentCulture, Resources.OperationStepStateFormat_2, value.Step, value.IsComplete ? Resources.Completed : Resources.InProgress)
                                : string.Format(CultureInfo.CurrentCulture, Resources.OperationStepStatePercentFormat_2, value.Step, value.Percentage);

            if (!string.IsNullOrEmpty(value.Message))
            {
                // A non-empty message is wrapped together with the status line through a third
                // format, so it appears on the same line.
                status = string.Format(CultureInfo.CurrentCulture, Resources.OperationStepStateMessageFormat_2, status, value.Message);
            }

            // Sends the result to the string overload so every line goes through the same check
            // and append.
            this.Report(status);
        }

        /// <summary>
        /// async void because IProgress.Report returns void, so callers cannot await the append.
        /// Empty text, or a status box that is missing or disposed, is dropped silently.
        /// </summary>
        public async void Report(string value)
        {
            if (!ValidStatusToAdd(this.txtStatus, value))
            {
                return;
            }

            await this.SendAsync(() =>
            {
                this.AddStatusInternal(value);
            }).ConfigureAwait(true);
        }

        /// <summary>
        /// Returns false for null or empty text and for a missing or disposed box, which lets late
        /// reports arrive after the form has closed.
        /// </summary>
        private static bool ValidStatusToAdd(Control box, string status) => !string.IsNullOrEmpty(status) && box != null && !box.IsDisposed;

        private void ActionCheckedChanged(object sender, EventArgs e)
        {
            this.DetermineActionButtonText();
        }

        private void AddStatusInternal(string status)
        {
            this.AddStatusInternal(status, null);
        }

        private void AddStatusInternal(string status, Font font)
        {
            // A newline is added only when the box already holds text, so the first line has no
            // blank line above it.
            if (this.txtStatus.Text.Length > 0)
            {
                if (font != null)
                {
                    this.txtStatus.SelectionFont = font;
                }

                this.txtStatus.AppendText(Environment.NewLine);
            }

            if (font != null)
            {
                // The font is set again after the newline so the appended text itself uses it;
                // with a null font the current selection font stays.
                this.txtStatus.SelectionFont = font;
            }

            this.txtStatus.AppendText(status);
            // Moves the caret to the end and scrolls there, so the newest line stays visible.
            this.txtStatus.SelectionStart = this.txtStatus.Text.Length;
            this.txtStatus.ScrollToCaret();
        }

        private async Task BackupAsync(BackupSettings backupSettings, CancellationToken cancellationToken)
        {
            // The package is disposed once the workflow ends, whether it succeeds, fails or is
            // cancelled.
            using (BackupPackage package = BackupPackage.CreateForBackup(backupSettings))
            {
                try
                {
                    // Nothing after this await touches the UI, so resuming off the captured
                    // context is harmless here; the caller resumes on its own context.
                    await BackupWorkflow.RunAsync(package, cancellationToken, this).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Trace.Out().Error(ex);
                    // Rethrows after logging so that RunBackupInternalAsync can report the message
                    // and unlock the inputs.
                    throw;
                }
            }
        }

        /// <summary>
        /// async void click handler; everything after this runs only when Valid passes.
        /// </summary>
        private async void BtnActionClick(object sender, EventArgs e)
        {
            if (!this.Valid())
            {
                return;
            }

            // The file name is trimmed but the passphrase is used exactly as typed.
            string fileName = this.txtFileName.Text.Trim();
            // Core mode selects BackupEntities.All and user mode selects
            // BackupEntities.UserBackup.
            var backupSettings = new BackupSettings(this.rbModeCore.Checked ? BackupEntities.All : BackupEntities.UserBackup, fileName, this.txtPassphrase.Text);

            // Clears the status box and locks the inputs before anything starts, so a second click
            // cannot start a parallel run.
            this.DisableAndCleanInputs();

            _cts?.Dispose();
            _cts = new CancellationTokenSource();

            if (this.rbActionBackup.Checked)
            {
                await this.RunBackupInternalAsync(fileName, backupSettings).ConfigureAwait(true);
            }
            else
            {
                await this.RunRestoreInternalAsync(backupSettings).ConfigureAwait(true);
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // After EnableInputs the caption reads Close and a click closes the form; while a run
            // is active it reads Cancel.
            if (string.Equals(this.btnCancel.Text, Resources.Close, StringComparison.OrdinalIgnoreCase))
            {
                this.Close();
                return;
            }

            // Cancels only if the user answers Yes. The workflow then sees the token, and the
            // resulting OperationCanceledException is reported by the Run methods.
            var taskDialogButtonCancel = new TaskDialogButton(ButtonId.Cancel, Resources.ConfirmCancel, Resources.StopAction);
            if (STMessageBox.ShowActionCancelQuestion(this, Resources.PromptCancel, Resources.Cancel, taskDialogButtonCancel) == DialogResult.Yes)
            {
                _cts.Cancel();
            }
        }

        private void BtnFileBrowseClick(object sender, EventArgs e)
        {
            string path;
            string fileName;
            // An existing folder opens the dialog in that folder with no file name. Otherwise the
            // text is split, for example C:\Backups\Console.bak gives C:\Backups and Console.bak,
            // while a bare name such as Console.bak gives an empty folder.
            if (Directory.Exists(this.txtFileName.Text))
            {
                path = this.txtFileName.Text;
                fileName = string.Empty;
            }
            else
            {
                path = string.IsNullOrWhiteSpace(this.txtFileName.Text) ? string.Empty : Path.GetDirectoryName(this.txtFileName.Text);
                fileName = Path.GetFileName(this.txtFileName.Text);
            }

            if (string.IsNullOrEmpty(path))
            {
                // An empty folder falls back to the application path.
                path = PropertiesController.ApplicationPath;
            }

            string file = FileDialogExtensions.OpenFile(false, Resources.PickerAllFiles, 0, Resources.SelectBackupContainerFile, path, fileName);
            // An empty result means the dialog was dismissed, and the current text is kept.
            if (!string.IsNullOrEmpty(file))
            {
                this.txtFileName.Text = file;
            }
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpProviderPresenter.ShowHelp(HelpFileIdMigrationTool);
        }

        private void DetermineActionButtonText()
        {
            string action = this.rbActionBackup.Checked ? Resources.Backup : Resources.Restore;
            string mode = this.rbModeCore.Checked ? Resources.CoreLower : Resources.UserLower;

            // Builds the caption from the action and the lower-case mode word, for example Restore
            // with user.
            this.btnBackupRestore.Text = string.Format(CultureInfo.CurrentCulture, Resources.Settings_2, action, mode);
        }

        private void DisableAndCleanInputs()
        {
            this.txtStatus.Clear();
            this.btnCancel.Text = Resources.Cancel;
            // The Cancel caption set just before this tells BtnCancelClick that a run is active.
            this.ToggleInputs(false);
        }

        private void EnableInputs()
        {
            // Switching the caption to Close turns the Cancel button back into a close button.
            this.btnCancel.Text = Resources.Close;
            this.ToggleInputs(true);
        }

        private void ModeCheckedChanged(object sender, EventArgs e)
        {
            this.DetermineActionButtonText();
        }

        private async Task<RestoreResult> RestoreAsync(BackupSettings backupSettings, CancellationToken cancellationToken)
        {
            RestoreResult result = null;

            using (BackupPackage package = BackupPackage.CreateForRestore(backupSettings))
            {
                // The restore runs only when the package's content matches the selected mode;
                // otherwise a warning is shown and the result stays null.
                if (package.PackageContent == backupSettings.BackupEntities)
                {
                    result = await RestoreWorkflow.RunAsync(package, cancellationToken, this).ConfigureAwait(true);

                    // A bold font at 1.25 times the current selection size is created for the
                    // completion line and disposed right after it is added.
                    using (Font font = new Font(this.txtStatus.SelectionFont.FontFamily, this.txtStatus.SelectionFont.Size * 1.25F, FontStyle.Bold, this.txtStatus.SelectionFont.Unit))
                    {
                        this.AddStatusInternal(Resources.RestoreComplete, font);
                    }
                }
                else
                {
                    string desired = package.PackageContent == BackupEntities.UserBackup ? Resources.UserLower : Resources.CoreLower;
                    string actual = package.PackageContent == BackupEntities.UserBackup ? Resources.CoreLower : Resources.UserLower;
                    string warning = string.Format(CultureInfo.CurrentCulture, Resources.RestoreMismatch_3, backupSettings.FilePath, desired, actual);

                    // The trace line adds the raw enum values of the selected mode and the package
                    // content to the localized warning.
                    Trace.Out().Warning("{0} -- desired: '{1}', actual: '{2}'", warning, backupSettings.BackupEntities, package.PackageContent);

                    // The warning goes to both the status log and a modal warning box.
                    this.Report(warning);
                    STMessageBox.ShowWarning(this, warning, Resources.Restore);
                }
            }

            // Null means no restore ran, and RunRestoreInternalAsync then shows no report.
            return result;
        }

        private async Task RunBackupInternalAsync(string fileName, BackupSettings backupSettings)
        {
            try
            {
                // If the file exists and the user declines to overwrite, the inputs are unlocked
                // and the file name is selected for editing. No backup runs, and the finally block
                // also unlocks the inputs.
                if (File.Exists(fileName) && DialogResult.No == STMessageBox.ShowContinueQuestion(this, string.Format(CultureInfo.CurrentCulture, Resources.FileExistsWarning_1, fileName), Resources.ConfirmFileOverwrite))
                {
                    this.EnableInputs();
                    this.txtFileName.Focus();
                    this.txtFileName.SelectAll();
                    return;
                }

                // Resumes on the captured context, so the completion line below can write to
                // txtStatus.
                await this.BackupAsync(backupSettings, _cts.Token).ConfigureAwait(true);

                // The Backup complete line is added only when no exception was thrown.
                using (Font font = new Font(this.txtStatus.SelectionFont.FontFamily, this.txtStatus.SelectionFont.Size * 1.25F, FontStyle.Bold, this.txtStatus.SelectionFont.Unit))
                {
                    this.AddStatusInternal(Resources.BackupComplete, font);
                }
            }
            catch (OperationCanceledException ex)
            {
                Trace.Out().Information("{0}", ex.Message);
                this.Report(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                this.Report(ex.Message);
            }
            finally
            {
                // Always unlocks the inputs and switches the caption back to Close, whatever the
                // outcome.
                this.EnableInputs();
            }
        }

        private async Task RunRestoreInternalAsync(BackupSettings backupSettings)
        {
            try
            {
                RestoreResult result = await this.RestoreAsync(backupSettings, _cts.Token).ConfigureAwait(true);
                if (result != null)
                {
                    // A snapshot of the status lines is passed with the result to ReportView,
                    // which is shown as a modal dialog and disposed afterwards.
                    string[] lines = this.txtStatus.Lines;
                    using (ReportView reportView = new ReportView(lines, result))
                    {
                        reportView.ShowDialog(this);
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                Trace.Out().Information("{0}", ex.Message);
                this.Report(ex.Message);
            }
            catch (CryptographicException ex)
            {
                Trace.Out().Error("{0}", ex.Message);
                this.Report(ex.Message);
                STMessageBox.ShowError(this, Resources.RestoreCryptoErrorSuggestion, Resources.Restore);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                this.Report(ex.Message);
            }
            finally
            {
                this.EnableInputs();
            }
        }

        /// <summary>
        /// btnCancel and txtStatus are left unchanged, so Cancel still works during a run and the
        /// log stays readable.
        /// </summary>
        private void ToggleInputs(bool enabled)
        {
            this.lblMode.Enabled = enabled;
            this.lblAction.Enabled = enabled;
            this.txtFileName.Enabled = enabled;
            this.txtPassphrase.Enabled = enabled;
            this.txtConfirmPassphrase.Enabled = enabled;
            this.btnBackupRestore.Enabled = enabled;
            this.btnFileBrowse.Enabled = enabled;

            this.rbActionBackup.Enabled = this.rbActionRestore.Enabled = this.rbModeCore.Enabled = this.rbModeUser.Enabled = enabled;
        }

        private bool Valid()
        {
            // Checks run in this order and stop at the first failure: a file name that is not
            // blank, a non-empty passphrase (a passphrase of only spaces passes), and a
            // confirmation that matches exactly, case included.
            if (string.IsNullOrWhiteSpace(this.txtFileName.Text))
            {
                STMessageBox.ShowError(this, Resources.ArchiveNotSpecified, this.Text);
                this.txtFileName.Focus();

                return false;
            }

            if (string.IsNullOrEmpty(this.txtPassphrase.Text))
            {
                STMessageBox.ShowError(this, Resources.PassphraseMayNotBeEmpty, this.Text);
                this.txtPassphrase.Focus();

                return false;
            }

            if (!string.Equals(this.txtConfirmPassphrase.Text, this.txtPassphrase.Text, StringComparison.Ordinal))
            {
                STMessageBox.ShowError(this, Resources.PassphrasesDoNotMatch, this.Text);
                // On a mismatch the focus goes to the first passphrase box, not the confirmation
                // box.
                this.txtPassphrase.Focus();

                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes first so that no help message reaches a form being disposed.
                this.StopListening();

                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (_cts != null)
                {
                    _cts.Dispose();
                    // Set to null after disposal so a second Dispose call skips it.
                    _cts = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires the events: the action button calls BtnActionClick, Cancel
        /// calls BtnCancelClick, and the radio pairs call the caption updaters. Passphrases are
        /// masked and limited to 256 characters, the file name to 200, and Enter and Escape map to
        /// the action and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.btnBackupRestore = new STSimpleButton();
            this.pnlBackup = new STLayoutControl();
            this.btnHelp = new STHelpButton();
            this.txtStatus = new STRichTextBox();
            this.btnCancel = new STSimpleButton();
            this.txtConfirmPassphrase = new STTextBox();
            this.rbModeUser = new STRadioButton();
            this.rbModeCore = new STRadioButton();
            this.txtPassphrase = new STTextBox();
            this.rbActionRestore = new STRadioButton();
            this.rbActionBackup = new STRadioButton();
            this.btnFileBrowse = new STSimpleButton();
            this.lblMode = new STLabel();
            this.txtFileName = new STTextBox();
            this.lblAction = new STLabel();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcLblAction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbActionBackup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbActionRestore = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbModeCore = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbModeUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnFileBrowse = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtPassphrase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtConfirmPassphrase = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnBackupRestore = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)(this.pnlBackup)).BeginInit();
            this.pnlBackup.SuspendLayout();
            ((ISupportInitialize)(this.txtConfirmPassphrase.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbModeUser.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbModeCore.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtPassphrase.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbActionRestore.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbActionBackup.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.lcLblAction)).BeginInit();
            ((ISupportInitialize)(this.lcRbActionBackup)).BeginInit();
            ((ISupportInitialize)(this.lcRbActionRestore)).BeginInit();
            ((ISupportInitialize)(this.lcLblMode)).BeginInit();
            ((ISupportInitialize)(this.lcRbModeCore)).BeginInit();
            ((ISupportInitialize)(this.lcRbModeUser)).BeginInit();
            ((ISupportInitialize)(this.lcTxtFileName)).BeginInit();
            ((ISupportInitialize)(this.lcBtnFileBrowse)).BeginInit();
            ((ISupportInitialize)(this.lcTxtPassphrase)).BeginInit();
            ((ISupportInitialize)(this.lcTxtConfirmPassphrase)).BeginInit();
            ((ISupportInitialize)(this.lcTxtStatus)).BeginInit();
            ((ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((ISupportInitialize)(this.lcBtnBackupRestore)).BeginInit();
            ((ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBackupRestore
            // 
            resources.ApplyResources(this.btnBackupRestore, "btnBackupRestore");
            this.btnBackupRestore.AutoWidthInLayoutControl = true;
            this.btnBackupRestore.Name = "btnBackupRestore";
            this.btnBackupRestore.StyleController = this.pnlBackup;
            this.btnBackupRestore.Click += new System.EventHandler(this.BtnActionClick);
            // 
            // pnlBackup
            // 
            this.pnlBackup.AllowCustomization = false;
            this.pnlBackup.Controls.Add(this.btnHelp);
            this.pnlBackup.Controls.Add(this.btnBackupRestore);
            this.pnlBackup.Controls.Add(this.txtStatus);
            this.pnlBackup.Controls.Add(this.btnCancel);
            this.pnlBackup.Controls.Add(this.txtConfirmPassphrase);
            this.pnlBackup.Controls.Add(this.rbModeUser);
            this.pnlBackup.Controls.Add(this.rbModeCore);
            this.pnlBackup.Controls.Add(this.txtPassphrase);
            this.pnlBackup.Controls.Add(this.rbActionRestore);
            this.pnlBackup.Controls.Add(this.rbActionBackup);
            this.pnlBackup.Controls.Add(this.btnFileBrowse);
            this.pnlBackup.Controls.Add(this.lblMode);
            this.pnlBackup.Controls.Add(this.txtFileName);
            this.pnlBackup.Controls.Add(this.lblAction);
            resources.ApplyResources(this.pnlBackup, "pnlBackup");
            this.pnlBackup.Name = "pnlBackup";
            this.pnlBackup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(890, 471, 250, 350);
            this.pnlBackup.OptionsFocus.EnableAutoTabOrder = false;
            this.pnlBackup.Root = this.layoutControlGroup1;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackup;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatus.DetectUrls = false;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackup;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // txtConfirmPassphrase
            // 
            resources.ApplyResources(this.txtConfirmPassphrase, "txtConfirmPassphrase");
            this.txtConfirmPassphrase.MaxLength = 256;
            this.txtConfirmPassphrase.Name = "txtConfirmPassphrase";
            this.txtConfirmPassphrase.Properties.MaxLength = 256;
            this.txtConfirmPassphrase.Properties.UseSystemPasswordChar = true;
            this.txtConfirmPassphrase.StyleController = this.pnlBackup;
            this.txtConfirmPassphrase.UseSystemPasswordChar = true;
            // 
            // rbModeUser
            // 
            resources.ApplyResources(this.rbModeUser, "rbModeUser");
            this.rbModeUser.AutoSizeInLayoutControl = true;
            this.rbModeUser.Name = "rbModeUser";
            this.rbModeUser.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbModeUser.Properties.Caption = resources.GetString("rbModeUser.Properties.Caption");
            this.rbModeUser.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbModeUser.StyleController = this.pnlBackup;
            this.rbModeUser.CheckedChanged += new System.EventHandler(this.ModeCheckedChanged);
            // 
            // rbModeCore
            // 
            resources.ApplyResources(this.rbModeCore, "rbModeCore");
            this.rbModeCore.AutoSizeInLayoutControl = true;
            this.rbModeCore.Name = "rbModeCore";
            this.rbModeCore.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbModeCore.Properties.Caption = resources.GetString("rbModeCore.Properties.Caption");
            this.rbModeCore.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbModeCore.StyleController = this.pnlBackup;
            this.rbModeCore.CheckedChanged += new System.EventHandler(this.ModeCheckedChanged);
            // 
            // txtPassphrase
            // 
            resources.ApplyResources(this.txtPassphrase, "txtPassphrase");
            this.txtPassphrase.MaxLength = 256;
            this.txtPassphrase.Name = "txtPassphrase";
            this.txtPassphrase.Properties.MaxLength = 256;
            this.txtPassphrase.Properties.UseSystemPasswordChar = true;
            this.txtPassphrase.StyleController = this.pnlBackup;
            this.txtPassphrase.UseSystemPasswordChar = true;
            // 
            // rbActionRestore
            // 
            this.rbActionRestore.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbActionRestore, "rbActionRestore");
            this.rbActionRestore.Name = "rbActionRestore";
            this.rbActionRestore.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbActionRestore.Properties.Caption = resources.GetString("rbActionRestore.Properties.Caption");
            this.rbActionRestore.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbActionRestore.StyleController = this.pnlBackup;
            this.rbActionRestore.CheckedChanged += new System.EventHandler(this.ActionCheckedChanged);
            // 
            // rbActionBackup
            // 
            this.rbActionBackup.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbActionBackup, "rbActionBackup");
            this.rbActionBackup.Name = "rbActionBackup";
            this.rbActionBackup.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.rbActionBackup.Properties.Caption = resources.GetString("rbActionBackup.Properties.Caption");
            this.rbActionBackup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbActionBackup.StyleController = this.pnlBackup;
            this.rbActionBackup.CheckedChanged += new System.EventHandler(this.ActionCheckedChanged);
            // 
            // btnFileBrowse
            // 
            this.btnFileBrowse.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnFileBrowse, "btnFileBrowse");
            this.btnFileBrowse.Name = "btnFileBrowse";
            this.btnFileBrowse.StyleController = this.pnlBackup;
            this.btnFileBrowse.Click += new System.EventHandler(this.BtnFileBrowseClick);
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            this.lblMode.StyleController = this.pnlBackup;
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.MaxLength = 200;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.AccessibleRole = AccessibleRole.Text;
            this.txtFileName.Properties.MaxLength = 200;
            this.txtFileName.StyleController = this.pnlBackup;
            this.txtFileName.UseSystemPasswordChar = false;
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            this.lblAction.StyleController = this.pnlBackup;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblAction,
            this.lcRbActionBackup,
            this.lcRbActionRestore,
            this.lcLblMode,
            this.lcRbModeCore,
            this.lcRbModeUser,
            this.lcTxtFileName,
            this.lcBtnFileBrowse,
            this.lcTxtPassphrase,
            this.lcTxtConfirmPassphrase,
            this.lcTxtStatus,
            this.lcBtnCancel,
            this.lcBtnBackupRestore,
            this.lcBtnHelp,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(621, 468);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblAction
            // 
            this.lcLblAction.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblAction.Control = this.lblAction;
            resources.ApplyResources(this.lcLblAction, "lcLblAction");
            this.lcLblAction.Location = new System.Drawing.Point(0, 0);
            this.lcLblAction.Name = "lcLblAction";
            this.lcLblAction.Size = new System.Drawing.Size(38, 24);
            this.lcLblAction.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblAction.TextVisible = false;
            // 
            // lcRbActionBackup
            // 
            this.lcRbActionBackup.Control = this.rbActionBackup;
            this.lcRbActionBackup.Location = new System.Drawing.Point(38, 0);
            this.lcRbActionBackup.Name = "lcRbActionBackup";
            this.lcRbActionBackup.Size = new System.Drawing.Size(61, 24);
            this.lcRbActionBackup.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbActionBackup.TextVisible = false;
            // 
            // lcRbActionRestore
            // 
            this.lcRbActionRestore.Control = this.rbActionRestore;
            this.lcRbActionRestore.Location = new System.Drawing.Point(99, 0);
            this.lcRbActionRestore.Name = "lcRbActionRestore";
            this.lcRbActionRestore.Size = new System.Drawing.Size(65, 24);
            this.lcRbActionRestore.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbActionRestore.TextVisible = false;
            // 
            // lcLblMode
            // 
            this.lcLblMode.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMode.Control = this.lblMode;
            resources.ApplyResources(this.lcLblMode, "lcLblMode");
            this.lcLblMode.Location = new System.Drawing.Point(0, 24);
            this.lcLblMode.Name = "lcLblMode";
            this.lcLblMode.Size = new System.Drawing.Size(34, 24);
            this.lcLblMode.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMode.TextVisible = false;
            // 
            // lcRbModeCore
            // 
            this.lcRbModeCore.Control = this.rbModeCore;
            this.lcRbModeCore.Location = new System.Drawing.Point(34, 24);
            this.lcRbModeCore.Name = "lcRbModeCore";
            this.lcRbModeCore.Size = new System.Drawing.Size(50, 24);
            this.lcRbModeCore.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbModeCore.TextVisible = false;
            // 
            // lcRbModeUser
            // 
            this.lcRbModeUser.Control = this.rbModeUser;
            this.lcRbModeUser.Location = new System.Drawing.Point(84, 24);
            this.lcRbModeUser.Name = "lcRbModeUser";
            this.lcRbModeUser.Size = new System.Drawing.Size(80, 24);
            this.lcRbModeUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbModeUser.TextVisible = false;
            // 
            // lcTxtFileName
            // 
            this.lcTxtFileName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtFileName.Control = this.txtFileName;
            this.lcTxtFileName.Location = new System.Drawing.Point(0, 48);
            this.lcTxtFileName.Name = "lcTxtFileName";
            this.lcTxtFileName.Size = new System.Drawing.Size(578, 26);
            resources.ApplyResources(this.lcTxtFileName, "lcTxtFileName");
            this.lcTxtFileName.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcBtnFileBrowse
            // 
            this.lcBtnFileBrowse.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnFileBrowse.Control = this.btnFileBrowse;
            this.lcBtnFileBrowse.Location = new System.Drawing.Point(578, 48);
            this.lcBtnFileBrowse.Name = "lcBtnFileBrowse";
            this.lcBtnFileBrowse.Size = new System.Drawing.Size(23, 26);
            this.lcBtnFileBrowse.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnFileBrowse.TextVisible = false;
            // 
            // lcTxtPassphrase
            // 
            this.lcTxtPassphrase.Control = this.txtPassphrase;
            this.lcTxtPassphrase.Location = new System.Drawing.Point(0, 74);
            this.lcTxtPassphrase.Name = "lcTxtPassphrase";
            this.lcTxtPassphrase.Size = new System.Drawing.Size(601, 24);
            resources.ApplyResources(this.lcTxtPassphrase, "lcTxtPassphrase");
            this.lcTxtPassphrase.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcTxtConfirmPassphrase
            // 
            this.lcTxtConfirmPassphrase.Control = this.txtConfirmPassphrase;
            this.lcTxtConfirmPassphrase.Location = new System.Drawing.Point(0, 98);
            this.lcTxtConfirmPassphrase.Name = "lcTxtConfirmPassphrase";
            this.lcTxtConfirmPassphrase.Size = new System.Drawing.Size(601, 24);
            resources.ApplyResources(this.lcTxtConfirmPassphrase, "lcTxtConfirmPassphrase");
            this.lcTxtConfirmPassphrase.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcTxtStatus
            // 
            this.lcTxtStatus.Control = this.txtStatus;
            this.lcTxtStatus.Location = new System.Drawing.Point(0, 122);
            this.lcTxtStatus.Name = "lcTxtStatus";
            this.lcTxtStatus.Size = new System.Drawing.Size(601, 299);
            resources.ApplyResources(this.lcTxtStatus, "lcTxtStatus");
            this.lcTxtStatus.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtStatus.TextSize = new System.Drawing.Size(122, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(522, 421);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnBackupRestore
            // 
            this.lcBtnBackupRestore.Control = this.btnBackupRestore;
            this.lcBtnBackupRestore.Location = new System.Drawing.Point(443, 421);
            this.lcBtnBackupRestore.Name = "lcBtnBackupRestore";
            this.lcBtnBackupRestore.Size = new System.Drawing.Size(79, 27);
            this.lcBtnBackupRestore.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnBackupRestore.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(164, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(437, 48);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 421);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(443, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // MainForm
            // 
            this.AcceptButton = this.btnBackupRestore;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackup);
            this.IconOptions.ShowIcon = false;
            this.Name = "MainForm";
            ((ISupportInitialize)(this.pnlBackup)).EndInit();
            this.pnlBackup.ResumeLayout(false);
            ((ISupportInitialize)(this.txtConfirmPassphrase.Properties)).EndInit();
            ((ISupportInitialize)(this.rbModeUser.Properties)).EndInit();
            ((ISupportInitialize)(this.rbModeCore.Properties)).EndInit();
            ((ISupportInitialize)(this.txtPassphrase.Properties)).EndInit();
            ((ISupportInitialize)(this.rbActionRestore.Properties)).EndInit();
            ((ISupportInitialize)(this.rbActionBackup.Properties)).EndInit();
            ((ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.lcLblAction)).EndInit();
            ((ISupportInitialize)(this.lcRbActionBackup)).EndInit();
            ((ISupportInitialize)(this.lcRbActionRestore)).EndInit();
            ((ISupportInitialize)(this.lcLblMode)).EndInit();
            ((ISupportInitialize)(this.lcRbModeCore)).EndInit();
            ((ISupportInitialize)(this.lcRbModeUser)).EndInit();
            ((ISupportInitialize)(this.lcTxtFileName)).EndInit();
            ((ISupportInitialize)(this.lcBtnFileBrowse)).EndInit();
            ((ISupportInitialize)(this.lcTxtPassphrase)).EndInit();
            ((ISupportInitialize)(this.lcTxtConfirmPassphrase)).EndInit();
            ((ISupportInitialize)(this.lcTxtStatus)).EndInit();
            ((ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((ISupportInitialize)(this.lcBtnBackupRestore)).EndInit();
            ((ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private STSimpleButton btnBackupRestore;
        private STSimpleButton btnCancel;
        private STLabel lblAction;
        private STLabel lblMode;
        private STRadioButton rbActionBackup;
        private STRadioButton rbActionRestore;
        private STRadioButton rbModeCore;
        private STRadioButton rbModeUser;
        private STTextBox txtFileName;
        private STSimpleButton btnFileBrowse;
        private STTextBox txtConfirmPassphrase;
        private STTextBox txtPassphrase;
        /// <summary>
        /// Sole output area for progress, warnings and completion lines; its lines are passed to
        /// the restore report.
        /// </summary>
        private STRichTextBox txtStatus;
        private STHelpButton btnHelp;
        /// <summary>
        /// Hosts every input control and acts as their style controller; its root group places the
        /// items.
        /// </summary>
        private STLayoutControl pnlBackup;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblAction;
        private DevExpress.XtraLayout.LayoutControlItem lcRbActionBackup;
        private DevExpress.XtraLayout.LayoutControlItem lcRbActionRestore;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMode;
        private DevExpress.XtraLayout.LayoutControlItem lcRbModeCore;
        private DevExpress.XtraLayout.LayoutControlItem lcRbModeUser;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtFileName;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnFileBrowse;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtPassphrase;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtConfirmPassphrase;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnBackupRestore;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
#pragma warning restore CA1303 // Do not pass literals as localized parameters
