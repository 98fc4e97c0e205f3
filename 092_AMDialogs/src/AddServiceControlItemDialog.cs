/*
 * Collects Windows services as display-name and service-name pairs into InstalledServices, either
 * typed by hand or picked from a BrowseInstalledServices dialog. Passing a non-null service to the
 * constructor pre-fills both fields on Load, retitles the form and limits browsing to a single
 * selection. OK validates that at least one field has text, then appends one entry, while a
 * multi-row browse result appends every row and closes the form at once. Help from the F1 key, the
 * help button and the child browse dialog all ends in HelpController.ShowHelp with helpId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using AM.Utilities;

namespace AM.Dialogs
{
    public partial class AddServiceControlItemDialog : DevExpress.XtraEditors.XtraForm
    {
        private const int helpId = 606;

        /// <summary>
        /// Set only when the constructor gets a non-null service. Its presence turns on edit mode
        /// in Load and single selection in serviceDisplayControl_ButtonClick.
        /// </summary>
        InstalledService _inputService = null;

        /// <summary>
        /// The class provides the ability to add services for profiles that target Windows services.  
        /// </summary>
        public AddServiceControlItemDialog()
        {
            InitializeComponent();
            HelpRequested += new HelpEventHandler(AddServiceControlItemDialog_HelpRequested);
            InstalledServices = new List<InstalledService>();
        }

        public AddServiceControlItemDialog(InstalledService service)
        {
            InitializeComponent();
            HelpRequested += new HelpEventHandler(AddServiceControlItemDialog_HelpRequested);
            InstalledServices = new List<InstalledService>();
            if (service != null)
            {
                _inputService = service;
            }
        }

        /// <summary>
        /// A list that contains the services you have specified.
        /// </summary>
        public List<InstalledService> InstalledServices { get; set; }

        void AddServiceControlItemDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(helpId);
            // Marking the event handled keeps it from being passed on for further help handling
            // after the topic is shown.
            hlpevent.Handled = true;
        }

        private void AddServiceControlItemDialog_Load(object sender, EventArgs e)
        {
            if(_inputService != null)
            {
                if (!string.IsNullOrEmpty(_inputService.DisplayName))
                {
                    serviceDisplayControl.Text = _inputService.DisplayName;
                }
                if (!string.IsNullOrEmpty(_inputService.ServiceName))
                {
                    serviceNameControl.Text = _inputService.ServiceName;
                }
                EnableEditMode();
            }
            // Runs in both new and edit mode, so the help button image is set either way.
            SetResources();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Raises the child dialog's help request again on this form, so
            // AddServiceControlItemDialog_HelpRequested shows this dialog's topic.
            OnHelpRequested(hlpevent);
        }

        private void EnableEditMode()
        {
            Text = DialogResources.ServiceControlItemDialogEditModeTitle;
            okButton.Text = DialogResources.OKButtonText;
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // A button click carries no mouse position, so an empty point is passed.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // If validation fails, DialogResult is left unset, so the modal form stays open and
            // shows the error.
            if (ValidateAll())
            {
                InstalledService service = new InstalledService();
                service.DisplayName = serviceDisplayControl.Text.Trim();
                if (string.IsNullOrEmpty(service.DisplayName))
                {
                    // Only one field has to be filled. For example, a blank display name with
                    // service name "Spooler" gives an entry with DisplayName "*" and ServiceName
                    // "Spooler".
                    service.DisplayName = "*";
                }
                service.ServiceName = serviceNameControl.Text.Trim();
                InstalledServices.Add(service);
                // Setting DialogResult on a modal form closes it. The entry is appended to any
                // services already in the list.
                DialogResult = DialogResult.OK;
            }
        }

        private void serviceDisplayControl_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (BrowseInstalledServices dlg = new BrowseInstalledServices())
            {
                dlg.HelpRequested += new HelpEventHandler(dlg_HelpRequested);
                if(_inputService != null)
                {
                    dlg.IsSingleSelect = true;
                }
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    // With exactly one row, the text boxes are filled so the user can still edit
                    // them and confirm with OK. Any other row count adds every row straight to
                    // InstalledServices and ends the dialog.
                    if(dlg.SelectedItemsTable.Rows.Count == 1)
                    {
                        DataRow row = dlg.SelectedItemsTable.Rows[0];
                        serviceDisplayControl.Text = row["DisplayName"].ToString();
                        serviceNameControl.Text = row["ServiceName"].ToString();
                    }
                    else
                    {
                        foreach (DataRow row in dlg.SelectedItemsTable.Rows)
                        {
                            InstalledService service = new InstalledService();
                            service.DisplayName = row["DisplayName"].ToString().Trim();
                            service.ServiceName = row["ServiceName"].ToString().Trim();
                            InstalledServices.Add(service);
                        }
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
        }

        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        private bool ValidateAll()
        {
            bool isValid = true;
            // Fails only when both trimmed fields are empty. Whitespace-only input counts as
            // empty.
            if (string.IsNullOrEmpty(serviceDisplayControl.Text.Trim()) && string.IsNullOrEmpty(serviceNameControl.Text.Trim()))
            {
                errorProvider.SetError(serviceDisplayControl, Language.Phrase.AddServiceDlgEmptyError);
                isValid = false;
            }
            return isValid;
        }
    }
}
