namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using AM.Utilities;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;


    /// <summary>
    /// Add Event Log Control Item Dialog
    /// </summary>
    public partial class AddEventLogControlItemDialog : XtraForm
    {
        /// <summary>
        /// Help ID
        /// </summary>
        private const int helpId = 606;

        /// <summary>
        /// Keep track of event log name supplied from property
        /// </summary>
        private readonly string _inputEventLog;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddEventLogControlItemDialog"/> class.
        /// </summary>
        public AddEventLogControlItemDialog()
        {
            this.InitializeComponent();

            this.HelpRequested += this.AddEventLogControlItemDialog_HelpRequested;

            // The list starts empty, and callers read the chosen names from it after an OK result.
            this.InstalledEventLogs = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddEventLogControlItemDialog"/> class.
        /// </summary>
        /// <param name="eventLog">Event log name</param>
        public AddEventLogControlItemDialog(string eventLog)
        {
            this.InitializeComponent();

            this.HelpRequested += this.AddEventLogControlItemDialog_HelpRequested;

            this.InstalledEventLogs = new List<string>();
            // A null name leaves _inputEventLog null, which keeps add mode and multi-select in the
            // browse dialog.
            if (eventLog != null)
            {
                this._inputEventLog = eventLog;
            }
        }

        /// <summary>
        /// Gets or sets installed event log
        /// </summary>
        public List<string> InstalledEventLogs { get; set; }

        /// <summary>
        /// Handle HelpRequested event for this object (that is for pressing F1 when this form has input
        /// focus).
        /// </summary>
        private void AddEventLogControlItemDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(AddEventLogControlItemDialog.helpId);
            // Marking the event handled stops it from bubbling to the owner form, which would
            // otherwise show its own help.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Load dialog
        /// </summary>
        private void AddEventLogControlItemDialog_Load(object sender, EventArgs e)
        {
            // Edit mode is entered only for a non-empty supplied name; otherwise the dialog keeps
            // its add-mode title and button text.
            if (!string.IsNullOrEmpty(this._inputEventLog))
            {
                this.logNameControl.Text = this._inputEventLog;
                this.EnableEditMode();
            }

            this.SetResources();
        }

        /// <summary>
        /// Handle Cancel Button click event
        /// </summary>
        /// <param name="sender">Object invoking event</param>
        /// <param name="e">Event arguments</param>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // The designer also assigns Cancel to this button's DialogResult; setting it here
            // keeps the result fixed before Close.
            this.Close();
        }

        /// <summary>
        /// Handle HelpRequested event for child dialog window
        /// </summary>
        private void dlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Forward the event to the parent
            this.OnHelpRequested(hlpevent);
        }

        /// <summary>
        /// Enable edit mode
        /// </summary>
        private void EnableEditMode()
        {
            this.Text = DialogResources.EventLogControlDialogEditModeTitle;
            this.okButton.Text = DialogResources.OKButtonText;
        }

        /// <summary>
        /// Handles the click event of the help button.
        /// </summary>
        /// <param name="sender">
        /// Event sender. 
        /// </param>
        /// <param name="e">
        /// Event arguments. 
        /// </param>
        private void helpButton_Click(object sender, EventArgs e)
        {
            // Point.Empty is passed because the request comes from the button, not from a mouse
            // position.
            this.OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
        }

        /// <summary>
        /// Handle LogName Control Button Click event
        /// </summary>
        /// <param name="sender">Object invoking event</param>
        /// <param name="e">Event arguments</param>
        private void logNameControl_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (BrowseInstalledEventLogs dlg = new BrowseInstalledEventLogs())
            {
                // Help pressed in the browse dialog is forwarded here, so it opens the same topic
                // as this dialog.
                dlg.HelpRequested += this.dlg_HelpRequested;

                // single select will be on, if an event log name was supplied.
                if (this._inputEventLog != null)
                {
                    // Single select follows a non-null supplied name, even an empty one, while
                    // edit mode in Load needs a non-empty name.
                    dlg.IsSingleSelect = true;
                }

                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    // Exactly one selected row only fills the text box and leaves this dialog
                    // open, so the name still passes through ValidateAll when OK is pressed. Any
                    // other row count takes the else branch: each name is trimmed and added
                    // directly and the dialog closes with OK without calling ValidateAll. Zero
                    // rows also lands there, so the dialog closes with OK and the list stays
                    // empty.
                    if (dlg.SelectedItemsTable.Rows.Count == 1)
                    {
                        DataRow drEventLog = dlg.SelectedItemsTable.Rows[0];
                        this.logNameControl.Text = drEventLog["EventLogName"].ToString();
                    }
                    else
                    {
                        foreach (DataRow dr in dlg.SelectedItemsTable.Rows)
                        {
                            this.InstalledEventLogs.Add(dr["EventLogName"].ToString().Trim());
                        }

                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Handle OK Button Click event
        /// </summary>
        /// <param name="sender">Object invoking event</param>
        /// <param name="e">Event arguments</param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.ValidateAll())
            {
                // No Close call is needed, because setting DialogResult on a modal form closes it.
                // When validation fails, DialogResult stays None and the form stays open with the
                // error shown.
                this.InstalledEventLogs.Add(this.logNameControl.Text.Trim());
                this.DialogResult = DialogResult.OK;
            }
        }       

        /// <summary>
        /// Set button images
        /// </summary>
        private void SetResources()
        {
            this.helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// On OK button click handler calls it 
        /// </summary>
        /// <returns>
        /// true if all validated successfully
        /// </returns>
        private bool ValidateAll()
        {
            bool status = true;

            // Trimming first means a name of only spaces is refused like an empty one.
            if (string.IsNullOrEmpty(this.logNameControl.Text.Trim()))
            {
                this.errorProvider.SetError(this.logNameControl, Language.Phrase.AddEventlogDlgEmptyError);
                status = false;
            }      

            return status;
        }
    }
}
