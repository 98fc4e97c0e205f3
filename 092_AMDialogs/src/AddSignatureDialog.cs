using AM.Controls;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AM.Utilities;

namespace AM.Dialogs
{
    public partial class AddSignatureDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Private Variables

        private readonly bool _isEdit;
        private readonly SignatureAlgorithm m_chosenSignature;
        private SupportedSelfElevationItemCollection _supportedSelfElevationItems;
        private bool _validateOpenFileDialog;

        #endregion

        #region Constructors

        public int HelpId { get; set; } = 600;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddSignatureDialog"/> class.
        /// </summary>
        /// <param name="isEdit">if set to <c>true</c> view is in edit mode.</param>
        /// <param name="algorithm">The signature algorithm.</param>
        public AddSignatureDialog(bool isEdit, SignatureAlgorithm algorithm)
        {
            InitializeComponent();

            // Set default values of dialog
            _isEdit = isEdit;
            FileNames = new List<string>();
            Title = string.Empty;
            Filter = Phrase.ExecutableFilesIncZipFilter;
            // Multi-select is offered only when adding. An edit works on exactly one file.
            AllowMultiSelect = !isEdit;
            ReplaceWithEnvironmentVariables = true;
            buttonRescan.Enabled = false;

            Disposed += AddSignatureDialog_Disposed;

            m_chosenSignature = algorithm;
            HelpRequested += AddSignatureDialog_HelpRequested;
        }

        #endregion

        #region Events

        /// <summary>
        /// This forwards to a private event so that only this class can pass the handler list to
        /// the browse validation.
        /// </summary>
        public event SelfElevationValidationHandler SelfElevationValidationRoutine
        {
            add { _selfElevationValidationRoutine += value; }
            remove { _selfElevationValidationRoutine -= value; }
        }

        private event SelfElevationValidationHandler _selfElevationValidationRoutine;

        public event CommitDel Commit;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the access times.
        /// </summary>
        /// <value>
        /// The access times.
        /// </value>
        public AccessTimes AccessTimes
        {
            get => accessTimesControl.AccessTimes;
            set
            {
                // The Access Times tab is hidden in the designer. Assigning a value is what makes
                // it visible to the user.
                lcTabPageAccessTimes.SetVisibility(true);
                accessTimesControl.AccessTimes = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the access times is enabled.
        /// </summary>
        public bool AccessTimesEnabled
        {
            get => accessTimesControl.AccessTimesEnabled;
            set => accessTimesControl.AccessTimesEnabled = value;
        }

        /// <summary>
        /// Gets or sets if multiselect is allowed in window dialog
        /// </summary>
        public bool AllowMultiSelect { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the application limits are enabled.
        /// </summary>
        public bool ApplicationLimitsEnabled
        {
            get => applicationLimitsControl.ApplicationLimitsEnabled;
            set => applicationLimitsControl.ApplicationLimitsEnabled = value;
        }

        /// <summary>
        /// Gets or sets the maximum of instances.
        /// </summary>
        public int ApplicationLimitsMaxInstances
        {
            get => applicationLimitsControl.ApplicationLimitsMaxInstances;
            set
            {
                // The Application Limits tab starts hidden. Setting a maximum reveals it.
                lcTabPageApplicationLimits.SetVisibility(true);
                applicationLimitsControl.ApplicationLimitsMaxInstances = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to deny silently
        /// </summary>
        public bool SilentDeny
        {
            get => checkSilentDeny.Checked;
            set
            {
                // The Options label and this check box start hidden. Setting the value reveals
                // both.
                lcLabelOptions.SetVisibility(true);
                lcCheckSilentDeny.SetVisibility(true);
                checkSilentDeny.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the ignore event filtering.
        /// </summary>
        /// <value>
        /// The ignore event filtering.
        /// </value>
        public bool IgnoreEventFiltering
        {
            get => checkIgnoreAuditEventFiltering.Checked;
            set
            {
                // This check box and the Options label start hidden and are revealed here.
                lcCheckIgnoreAuditEventFiltering.SetVisibility(true);
                lcLabelOptions.SetVisibility(true);
                checkIgnoreAuditEventFiltering.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        public string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get => editDescription.Text;
            set => editDescription.Text = value;
        }

        /// <summary>
        /// Gets the selected file names.
        /// </summary>
        /// <value>
        /// The selected file names.
        /// </value>
        public List<string> FileNames { get; }


        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the hash.
        /// </summary>
        /// <value>
        /// The hash.
        /// </value>
        public string Hash
        {
            get => editHash.Text;
            set
            {
                editHash.Text = value;
                // Rescan is available only while a hash is shown, so it can never run on a path
                // that has not scanned.
                buttonRescan.Enabled = !string.IsNullOrEmpty(editHash.Text);
            }
        }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get => fileNameControl.Text;
            set => fileNameControl.Text = value;
        }

        /// <summary>
        /// Gets or sets whether to replace the text with environment variables
        /// </summary>
        public bool ReplaceWithEnvironmentVariables { get; set; }

        /// <summary>
        /// Gets or sets the supported self elevation items
        /// </summary>
        public SupportedSelfElevationItemCollection SupportedSelfElevationItems
        {
            get => _supportedSelfElevationItems;
            set => _supportedSelfElevationItems = value;
        }

        /// <summary>
        /// Gets or sets the custom title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to validate OpenFileDialog.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validate open file dialog]; otherwise, <c>false</c>.
        /// </value>
        public bool ValidateOpenFileDialog
        {
            get => _validateOpenFileDialog;
            set => _validateOpenFileDialog = value;
        }

        public string Version { get; set; }

        #endregion

        #region Methods

        public void HideArgumentControls()
        {
            lcLabelArguments.SetVisibility(false);
            lcEditArguments.SetVisibility(false);
        }

        public void SelectAccessTimesTab()
        {
            lcTabControl.SelectedTabPage = lcTabPageAccessTimes;
        }

        public void SelectApplicationLimitsTab()
        {
            lcTabControl.SelectedTabPage = lcTabPageApplicationLimits;
        }

        /// <summary>
        /// Raises the <see cref="Form.Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Validation and Commit run only when closing with OK, so Cancel or Escape closes
            // without checks. Commit runs only after ValidateAll passes, and a false result from
            // Commit keeps the dialog open.
            if (DialogResult == DialogResult.OK)
            {
                e.Cancel = !ValidateAll();

                if (e.Cancel) return;

                if (Commit != null)
                    e.Cancel |= !Commit();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape cancels the dialog even when an editor would otherwise consume the key.
            // Because the result is Cancel, OnClosing runs no validation.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handles the Disposed event of the AddSignatureDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AddSignatureDialog_Disposed(object sender, EventArgs e)
        {
            // This detaches the handler from its own event once disposal has happened.
            Disposed -= AddSignatureDialog_Disposed;
        }

        private void AddSignatureDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(HelpId);
            hlpevent.Handled = true;
        }

        private void browseButton_Click(object sender, ButtonPressedEventArgs e)
        {
            BrowseForSignatureFile();
        }

        /// <summary>
        /// Browses for file.
        /// </summary>
        private void BrowseForSignatureFile()
        {
            using (var dialog = new OpenFileDialog())
            {
                // When a path is already set, the browse dialog opens in its folder with the file
                // preselected.
                if (!string.IsNullOrWhiteSpace(Path))
                {
                    dialog.InitialDirectory = System.IO.Path.GetDirectoryName(Path);
                    dialog.FileName = System.IO.Path.GetFileName(Path);
                }

                // The self-elevation check hooks FileOk only when ValidateOpenFileDialog is set.
                // It can then reject a chosen file before the browse dialog closes.
                if (_validateOpenFileDialog) dialog.FileOk += SelfElevation_FileOk;

                dialog.Title = DialogResources.BrowseForSignatureFileDialogTitle;
                dialog.Filter = Filter;
                dialog.Multiselect = AllowMultiSelect;

                if (dialog.ShowDialog() != DialogResult.OK) return;

                // When several files are picked, the dialog closes at once with OK and FileNames
                // holds every path. No hash is computed for them, which is why ValidateAll skips
                // the hash check when FileNames has more than one entry.
                if (dialog.FileNames.Length > 1)
                {
                    FileNames.Clear();
                    FileNames.AddRange(dialog.FileNames);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // With a single pick, the path goes into the file name control and is hashed
                    // straight away. Setting Path raises EditValueChanged, which clears FileNames
                    // first.
                    var name = dialog.FileNames[0];
                    Path = name;

                    Scan();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonRescan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonRescan_Click(object sender, EventArgs e)
        {
            // Clearing the hash also disables Rescan until Scan succeeds again.
            Hash = string.Empty;

            // Refresh otherwise it could look like that it was not clicked.
            editHash.Refresh();

            var originalCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Needed to simulate some exe versions that use a thread otherwise the dialog does not display them!
                Thread.Sleep(400);

                Scan();
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// Handles the Load event of the AddSignatureDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Dialog_Load(object sender, EventArgs e)
        {
            if (_isEdit)
            {
                // In edit mode the caret goes near the end of the existing path, so the file name
                // is in view.
                fileNameControl.SelectionStart = fileNameControl.Text.Length - 1;

                // In edit mode, Arguments set by the caller before showing is copied into the
                // editor here.
                if (!string.IsNullOrEmpty(Arguments)) editArguments.Text = Arguments;
            }

            SetDialogText();
            SetResources();
        }

        private void SetResources()
        {
            lcTabControl.CustomHeaderButtons[0].Image = DialogResources.Active_help_16;
        }

        /// <summary>
        /// Handles the Shown event of the AddSignatureDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Dialog_Shown(object sender, EventArgs e)
        {
            fileNameControl.Focus();
        }

        /// <summary>
        /// Setting the arguments gets called when the TextEdit control has changed.
        /// </summary>
        private void editArguments_EditValueChanged(object sender, EventArgs e)
        {
            var text = editArguments.Text;
            // The trimmed text is stored without being written back, so the editor keeps spaces
            // while the user types.
            Arguments = text.Trim();
        }

        /// <summary>
        /// Handles the Click event of the fileNameControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void fileNameControl_Click(object sender, EventArgs e)
        {
            BrowseForSignatureFile();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the fileNameControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void fileNameControl_EditValueChanged(object sender, EventArgs e)
        {
            // Any change to the path text drops the list from an earlier multi-select. FileNames
            // is rebuilt from the control text on validation.
            FileNames.Clear();

            // A path typed by the user no longer matches the shown hash.
            if (fileNameControl.ContainsFocus)
            {
                Hash = string.Empty;
                Version = string.Empty;
            }
        }

        /// <summary>
        /// Handles the Validating event of the fileNameControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void fileNameControl_Validating(object sender, CancelEventArgs e)
        {
            // Only a single-entry or empty list is rebuilt from the trimmed text, so a
            // multi-select list survives validation untouched.
            if (FileNames.Count <= 1)
            {
                var fileName = fileNameControl.Text;
                fileName = fileName.Trim();
                fileNameControl.Text = fileName;

                FileNames.Clear();
                FileNames.Add(fileName);
            }
        }

        private void lcTabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            // We raise the users help handler, so it is a generic "help" that always works.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        /// <summary>
        /// Scans this instance.
        /// </summary>
        private void Scan()
        {
            // Hash and Version are cleared first, so a missing file or a failed hash leaves both
            // empty rather than stale from an earlier file.
            Hash = string.Empty;
            Version = string.Empty;

            if (!System.IO.File.Exists(Path)) return;

            var version = FileVersionInfo.GetVersionInfo(Path).FileVersion;


            var hash = SignatureGeneratorHelpers.CalculateHash(Path, m_chosenSignature);
            if (string.IsNullOrEmpty(hash)) return;

            // Set hash value
            Hash = hash;
            // Version is stored only when a hash was produced, so the two always describe the same
            // scan.
            Version = version;
        }

        private void SelfElevation_FileOk(object sender, CancelEventArgs e)
        {
            // This passes the handlers added through SelfElevationValidationRoutine together with
            // the supported item collection.
            SelfElevationBrowseDialog.ValidateOnOk(sender, e, _selfElevationValidationRoutine, _supportedSelfElevationItems);
        }

        /// <summary>
        /// Sets the dialog text.
        /// </summary>
        private void SetDialogText()
        {
            if (_isEdit)
            {
                Text = DialogResources.AddSignatureDialogEditModeTitle;
                okButton.Text = DialogResources.OKButtonText;
            }

            // A caller-supplied Title overrides both the default and the edit-mode caption.
            if (!string.IsNullOrEmpty(Title)) Text = Title;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        private bool ValidateAll()
        {
            errorProvider.ClearErrors();

            var multipleFileNames = FileNames.Count > 1;
            var isValid = true;

            var eventArgs = new CancelEventArgs(false);
            // This calls the Validating handler directly, so FileNames is normalised even if the
            // file name control never lost focus. The handler never sets Cancel, so isValid starts
            // as true here.
            fileNameControl_Validating(this, eventArgs);
            isValid = !eventArgs.Cancel;

            // Only validate hash control if there is only one value
            if (!multipleFileNames && string.IsNullOrEmpty(Hash))
            {
                errorProvider.SetError(fileNameControl, Phrase.ErrorCreatingSignatureHash);
                isValid = false;
            }

            return isValid;
        }

        #endregion
    }
}
