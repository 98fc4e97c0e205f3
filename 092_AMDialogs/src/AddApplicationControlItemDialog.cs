/*
 * Collects installed-application entries (name, publisher, version) and hands them back through
 * InstalledApplications once the dialog closes with OK. When an app is passed in, Load prefills
 * the fields and switches the title and OK text to edit mode, and the browse dialog is limited to
 * single selection. Picking one row in the browse dialog fills the fields for review. Picking any
 * other count adds the rows straight to the list and closes the dialog. OK adds the typed entry
 * only when the application name is not blank.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AM.Dialogs {
    public partial class AddApplicationControlItemDialog : DevExpress.XtraEditors.XtraForm {

        private const int helpId = 606;

        /// <summary>
        /// Null unless the second constructor got a non-null app; Load and the browse handler both
        /// use it alone to decide edit mode.
        /// </summary>
        private readonly InstalledApplication _inputApplication;

        public AddApplicationControlItemDialog() {
            InitializeComponent();
            HelpRequested += AddApplicationControlItemDialog_HelpRequested;
            // The list starts empty so the OK path and the multi-row browse path can add to it
            // directly.
            InstalledApplications = new List<InstalledApplication>();

        }

        public AddApplicationControlItemDialog(InstalledApplication app) {
            InitializeComponent();
            HelpRequested += AddApplicationControlItemDialog_HelpRequested;
            InstalledApplications = new List<InstalledApplication>();

            if (app != null) {
                _inputApplication = app;
            }

        }

        public List<InstalledApplication> InstalledApplications { get; set; }

        private void AddApplicationControlItemDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
            Utilities.HelpController.ShowHelp(helpId);
            hlpevent.Handled = true;
        }

        private void AddApplicationControlItemDialog_Load(object sender, EventArgs e) {
            // Only non-empty values overwrite the fields, so an app with a name but no version
            // leaves the version box showing its prompt.
            if (_inputApplication != null) {
                if (!string.IsNullOrEmpty(_inputApplication.ApplicationName)) {
                    applicationControl.Text = _inputApplication.ApplicationName;
                }
                if (!string.IsNullOrEmpty(_inputApplication.Publisher)) {
                    publisherControl.Text = _inputApplication.Publisher;
                }
                if (!string.IsNullOrEmpty(_inputApplication.Version)) {
                    versionControl.Text = _inputApplication.Version;
                }
                EnableEditMode();
            }
            SetResources();

        }

        private void applicationControl_ButtonClick(object sender, ButtonPressedEventArgs e) {

            using (BrowseInstalledApplications dlg = new BrowseInstalledApplications()) {

                dlg.HelpRequested += dlg_HelpRequested;

                if (_inputApplication != null) {
                    dlg.IsSingleSelect = true;
                }

                if (DialogResult.OK == dlg.ShowDialog(this)) {

                    // With exactly one row the user still has to press OK. Any other count closes
                    // the dialog with OK; three rows add three trimmed entries, and zero rows
                    // close it with nothing added.
                    if (dlg.SelectedItemsTable.Rows.Count == 1) {
                        DataRow row = dlg.SelectedItemsTable.Rows[0];

                        applicationControl.Text = row["ApplicationName"].ToString();
                        publisherControl.Text = row["Publisher"].ToString();
                        versionControl.Text = row["Version"].ToString();
                    }
                    else {

                        foreach (DataRow row in dlg.SelectedItemsTable.Rows) {
                            InstalledApplication app = new InstalledApplication();
                            app.ApplicationName = row["ApplicationName"].ToString().Trim();
                            app.Publisher = row["Publisher"].ToString().Trim();
                            app.Version = row["Version"].ToString().Trim();

                            InstalledApplications.Add(app);
                        }

                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Re-raises the browse dialog's help request on this form, so its handler shows topic
        /// helpId.
        /// </summary>
        private void dlg_HelpRequested(object sender, HelpEventArgs hlpevent) {
            OnHelpRequested(hlpevent);
        }

        private void EnableEditMode() {
            Text = DialogResources.ApplicationControlItemDialogEditModeTitle;
            okButton.Text = DialogResources.OKButtonText;
        }

        private void helpButton_Click(object sender, EventArgs e) {
            // Raising HelpRequested routes the button through the same handler as F1.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void okButton_Click(object sender, EventArgs e) {

            if (ValidateAll()) {

                InstalledApplication app = new InstalledApplication();
                app.ApplicationName = applicationControl.Text.Trim();
                app.Publisher = publisherControl.Text.Trim();
                app.Version = versionControl.Text.Trim();

                InstalledApplications.Add(app);

                // Setting DialogResult on a modal form closes it, so no Close call is needed; when
                // validation fails the form stays open with the error shown.
                DialogResult = DialogResult.OK;

            }
        }

        private void SetResources() {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// Only the application name is required, and whitespace-only input counts as empty because
        /// "  " trims to "". Publisher and version may be blank.
        /// </summary>
        private bool ValidateAll() {

            bool result = true;

            if (string.IsNullOrEmpty(applicationControl.Text.Trim())) {
                errorProvider.SetError(applicationControl, Language.Phrase.AddApplicationDlgErrorEmpty);
                result = false;
            }

            return result;
        }
    }
}
