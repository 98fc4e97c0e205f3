using System;
using System.Windows.Forms;
using MELRERO.UI.Controllers;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Email
{
    /// <summary>
    /// Form to edit/create an email contact
    /// </summary>
    internal sealed partial class EditEmailContact : STForm
    {
        private readonly bool _createNewContact;
        private readonly EmailRecipient _existingRecipient;
        private bool _updated;


        /// <summary>
        /// Constructor;
        /// </summary>        
        internal EditEmailContact()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor, existing contact paramter
        /// </summary>
        /// <param name="contact">the contact to update</param>
        internal EditEmailContact(EmailRecipientItem contact) : this()
        {
            // A null contact means create mode, and _existingRecipient stays null. SaveClick
            // relies on this flag so it never dereferences a null recipient.
            _createNewContact = contact == null;

            if (contact != null)
            {
                _existingRecipient = contact.Recipient;

                txtName.Text = contact.Name;
                txtEmailAddress.Text = contact.EmailAddress;

                chkEmailHFAdministrator.Checked = contact.IsAdmin;

                // Built-in contacts stay read-only. OnShown later recomputes btnSave.Enabled from
                // IsValid, which can switch Save back on for them.
                if (contact.IsSystem)
                {
                    txtName.Enabled = false;
                    txtEmailAddress.Enabled = false;
                    chkEmailHFAdministrator.Enabled = false;
                    btnSave.Enabled = false;
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            //this causes the save button to either be enabled or disabled, in
            //the case of an edit we need to verify that the current data is 
            //valid and then enable the save button
            InputChanged(this, e);
            txtName.Focus();
            txtName.SelectAll();
        }

        protected override void SetResources()
        {
            this.GetHelpProvider().Register(this, 406);
        }

        /// <summary>
        /// Shows the dialog as modal, returns true if updated
        /// </summary>
        /// <param name="owner">the owner.</param>
        /// <returns>if the contact was saved.</returns>
        internal bool ShowModal(System.Windows.Forms.IWin32Window owner)
        {
            ShowDialog(owner);
            // _updated is true only after a successful save; Cancel or closing the window returns
            // false.
            return _updated;
        }

        #region UI Events

        private void CancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void InputChanged(object sender, EventArgs e)
        {
            btnSave.Enabled = IsValid();
        }

        private bool IsValid()
        {
            // The name only needs non-blank text, while the address must pass the shared e-mail
            // check. SaveClick trims both before storing.
            return !string.IsNullOrWhiteSpace(txtName.Text) && ViewExtensions.IsValidEmailAddress(txtEmailAddress.Text);
        }

        private void SaveClick(object sender, EventArgs e)
        {
            string emailAddress = txtEmailAddress.Text.Trim();
            string name = txtName.Text.Trim();

            try
            {
                if (_createNewContact)
                {
                    RecipientController.InsertEmailRecipient(name, 
                        chkEmailHFAdministrator.Checked, 
                        emailAddress);
                }
                else
                {
                    // The recipient object is changed before the update call, so if the update
                    // throws, including for a duplicate, it already holds the edited values.
                    _existingRecipient.Name = name;
                    _existingRecipient.IsAdmin = chkEmailHFAdministrator.Checked;
                    _existingRecipient.EmailAddress = emailAddress;
                    RecipientController.UpdateEmailRecipient(_existingRecipient);
                }
            }
            catch (DuplicateKeyException)
            {
                STMessageBox.ShowInformation(this,
                    FormResources.DuplicateContact, FormResources.DuplicateContactMessage);
                return;
            }

            _updated = true;
            Close();
        }
        #endregion

    }
}
