/*
 * Opens the modal editor that fits an email recipient (a group editor for groups, a contact editor
 * otherwise or for a new contact) and, after a confirmed dialog, asks RecipientController for the
 * recipient list. The dialogs run synchronously on the calling thread, and only the list lookup is
 * asynchronous. A completed null task stands for nothing selected or a dialog that returned false.
 */
namespace MELRERO.Protect.Forms.Email
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Emails;
    using MELRERO.UI.Controllers;

    /// <summary>
    /// Presenter for Recipient objects.
    /// </summary>
    internal static class RecipientPresenter
    {
        /// <summary>
        /// Edits the properties of the recipient item.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="selectedContact">The selected contact.</param>
        /// <returns>The Task.</returns>
        internal static Task<IList<EmailRecipient>> EditPropertiesAsync(IWin32Window owner, EmailRecipient selectedContact)
        {
            if (selectedContact == null)
            {
                return Task.FromResult<IList<EmailRecipient>>(null);
            }

            bool dialogResult;
            // Groups are opened by their Id alone, while a contact is passed as an
            // EmailRecipientItem built from the recipient itself.
            if (selectedContact.IsGroup)
            {
                using (var group = new EditEmailGroup(selectedContact.Id))
                {
                    dialogResult = group.ShowModal(owner);
                }
            }
            else
            {
                using (var contact = new EditEmailContact(new EmailRecipientItem(selectedContact)))
                {
                    dialogResult = contact.ShowModal(owner);
                }
            }

            // A false result yields null rather than an empty list, so callers can tell a
            // dismissed dialog from an empty recipient list.
            if (!dialogResult)
            {
                return Task.FromResult<IList<EmailRecipient>>(null);
            }

            return RecipientController.FindEmailRecipientsAsync();
        }

        /// <summary>
        /// Display the dialog for a new email contact.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>The Task</returns>
        internal static Task<IList<EmailRecipient>> NewContactAsync(IWin32Window owner)
        {
            // Passing null instead of an item, unlike EditPropertiesAsync, opens the contact
            // editor with no existing recipient. Returning inside the using still disposes the
            // dialog before the caller awaits the task.
            using (var emailContact = new EditEmailContact(null))
            {
                if (emailContact.ShowModal(owner))
                {
                    return RecipientController.FindEmailRecipientsAsync();
                }
            }

            return Task.FromResult<IList<EmailRecipient>>(null);
        }
    }
}
