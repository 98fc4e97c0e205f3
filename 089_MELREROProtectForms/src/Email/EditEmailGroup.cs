/*
 * Dialog that either creates a new email group or renames an existing one, and chooses the group's
 * member contacts. On load it binds the list's Save action to SaveGroupAsync and fetches all
 * recipients. It then fills the contact list, keeping any checked items, and for an existing group
 * it loads that group's record and stored links. SaveGroupAsync writes the group and its links,
 * then closes the dialog. ShowModal reports whether a save succeeded.
 */
namespace MELRERO.Protect.Forms.Email
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraLayout;

    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Emails;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    internal sealed partial class EditEmailGroup : STForm
    {
        private readonly int _groupId;
        private bool _createNewGroup;
        private EmailRecipient _groupForEdit;
        private string _originalGroupName;
        private bool _updated;

        internal EditEmailGroup(int groupId)
            : this()
        {
            // An id of zero or less means a new group is created rather than an existing one
            // edited; EmailRecipientSelector passes -1.
            _createNewGroup = groupId < 1;
            _groupId = groupId;
        }

        internal EditEmailGroup() => InitializeComponent();

        protected override async Task OnLoadAsync()
        {
            contacts.HidePropertiesButton();
            contacts.BindAction(SaveGroupAsync, FormResources.Save);
            GetHelpProvider().Register(this, 406);
            var recipients = await RecipientController.FindEmailRecipientsAsync().ConfigureAwait(true);
            await ContactsReceivedInternalAsync(recipients).ConfigureAwait(true);
        }

        internal bool ShowModal(IWin32Window owner)
        {
            ShowDialog(owner);
            // _updated is set only after a successful save, so closing through the list's close
            // button returns false.
            return _updated;
        }

        [StateChangeListener(ListenForStateChange.None)]
        private void ContactsOnCloseClick(object sender, EventArgs e) => Close();

        [StateChangeListener(ListenForStateChange.None)]
        private async void ContactsOnNewContactClick(object sender, EventArgs e)
        {
            var newContactResult = await RecipientPresenter.NewContactAsync(this).ConfigureAwait(true);
            if (newContactResult != null)
            {
                await ContactsReceivedInternalAsync(newContactResult).ConfigureAwait(true);
            }
        }

        private async Task ContactsReceivedInternalAsync(IList<EmailRecipient> result)
        {
            if (result is null)
            {
                return;
            }

            // The checked items are captured before Contacts is replaced and the list rebuilt,
            // then checked again by id. A reload after adding a new contact therefore keeps the
            // user's selection.
            var originallyChecked = contacts.CheckedItems;
            contacts.Contacts = result;
            contacts.BuildListWithoutGroups();
            foreach (var itemsToBeChecked in originallyChecked)
            {
                contacts.PerformCheckOn(itemsToBeChecked.Id);
            }

            if (_groupId < 1)
            {
                _createNewGroup = true;
                txtGroupName.Text = string.Empty;
            }
            else
            {
                // First throws if the reloaded recipients hold no group with this id; the matcher
                // also rejects a non-group entry that shares the id.
                _groupForEdit = contacts.Contacts.First(MatchGroupForEdit(_groupId));
                // Fills the name box and records the group's current name for the check in
                // SaveGroupAsync.
                await SendAsync(UpdateGroupControls).ConfigureAwait(true);
                var links = await RecipientController.FindSelectedEmailGroupLinkAsync(_groupId, CancellationToken.None)
                                                     .ConfigureAwait(true);
                // The group record and its stored member links are handed to the list only after
                // the list has been rebuilt.
                contacts.SetGroup(_groupForEdit, links);
            }
        }

        private static Func<EmailRecipient, bool> MatchGroupForEdit(int idToMatch)
            => g => g.Id > 0 && g.Id == idToMatch && g.IsGroup;

        private Task SaveGroupAsync()
        {
            var name = txtGroupName.Text.Trim();

            // Because && binds tighter than ||, this reads as: the trimmed name is empty, or
            // (create mode and the name equals _originalGroupName). In either case a message is
            // shown and the dialog stays open.
            if (string.IsNullOrEmpty(name) || _createNewGroup && _originalGroupName == name)
            {
                STMessageBox.Show(this, FormResources.EmailChangeGroupName, FormResources.Save);
                return Task.CompletedTask;
            }

            try
            {
                if (_createNewGroup)
                {
                    // The id returned by the insert becomes the group side of one link for each
                    // checked contact.
                    var id = RecipientController.InsertRecipientGroup(name);
                    var emailGroupLinksForAdd = contacts.CheckedItems.Select(recipientItem
                                                                                 => new EmailGroupLink(
                                                                                     id,
                                                                                     recipientItem.Item.Id)).ToArray();
                    var added = RecipientController.UpdateEmailGroupLinks(emailGroupLinksForAdd);
                    contacts.UpdateGroupMembers(added);
                }
                else
                {
                    // Edit mode renames every entry in the list that carries the group's id. It
                    // then saves the whole list and the list's current group membership.
                    foreach (var recipient in contacts.Contacts.Where(t => t.Id == _groupForEdit.Id))
                    {
                        recipient.Name = name;
                    }

                    EmailStore.SaveEmailChanges(contacts.Contacts);
                    var retainedAndUpdated = RecipientController.UpdateEmailGroupLinks(contacts.GroupMembers);
                    contacts.UpdateGroupMembers(retainedAndUpdated);
                }

                // These flags are reached only if nothing above threw, so a duplicate key leaves
                // ShowModal returning false.
                _createNewGroup = false;
                _updated = true;

                Close();
            }
            catch (DuplicateKeyException)
            {
                // A DuplicateKeyException from any call in the try shows this message and keeps
                // the dialog open, so the name can be changed and saved again.
                STMessageBox.ShowInformation(this, FormResources.DuplicateContact, FormResources.DuplicateContactMessage);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The Save action is enabled only while the name box holds non-whitespace text.
        /// </summary>
        private void TxtGroupNameTextChanged(object sender, EventArgs e)
            => contacts.SetActionButtonEnabled(!string.IsNullOrWhiteSpace(txtGroupName.Text));

        private void UpdateGroupControls()
        {
            UpdateGroupName(_groupForEdit.Name);
            _originalGroupName = _groupForEdit.Name;
        }

        private void UpdateGroupName(string name) => txtGroupName.Text = name;
    }
}
