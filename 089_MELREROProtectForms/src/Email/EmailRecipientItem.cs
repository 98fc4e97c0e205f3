/*
 * Wraps email recipients so they can be shown in checked list boxes. EmailRecipientItem is a
 * read-only view over one EmailRecipient. It passes most properties straight through and takes its
 * display name from Map.GetEmailRecipientName. RecipientItem turns that view into a list-box
 * entry: its Description is that name and its Id is the recipient's Id. ToRecipientItems converts
 * a sequence of recipients into an array of these entries, and CheckEmailRecipient later finds an
 * entry by Id and checks it.
 */
using System.Linq;

using DevExpress.XtraEditors.Controls;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Email
{
    public sealed class EmailRecipientItem : IKeyedType<int>
    {
        readonly EmailRecipient _recipient;

        public EmailRecipientItem(EmailRecipient recipient)
        {
            Argument.NotNull(recipient, nameof(recipient));

            _recipient = recipient;
        }

        public string EmailAddress
        {
            get { return _recipient.EmailAddress; }
        }

        public EmailRecordReserved EmailRecordReserved
        {
            get { return _recipient.EmailRecordReserved; }
        }

        public int Id
        {
            get { return _recipient.Id; }
        }

        public bool IsAdmin
        {
            get { return _recipient.IsAdmin; }
        }

        public bool IsGroup
        {
            get { return _recipient.IsGroup; }
        }

        public bool IsSystem
        {
            get { return _recipient.IsSystem; }
        }

        /// <summary>
        /// The name is not stored: each read calls Map.GetEmailRecipientName on the wrapped
        /// recipient, so it reflects the recipient's current state.
        /// </summary>
        public string Name
        {
            get { return Map.GetEmailRecipientName(_recipient); }
        }

        public EmailRecipient Recipient
        {
            get { return _recipient; }
        }

        public int UniqueId
        {
            get { return _recipient.UniqueId; }
        }
    }

    public sealed class RecipientItem : CheckedListBoxItem
    {
        readonly EmailRecipientItem _item;

        public RecipientItem(EmailRecipientItem item)
        {
            Argument.NotNull(item, nameof(item));

            _item = item;
        }

        public int Id
        {
            get { return _item.Id; }
        }

        public EmailRecipient Item
        {
            get { return _item.Recipient; }
        }

        /// <summary>
        /// The list box displays this text, which comes from the wrapped item's computed Name
        /// rather than from any value set on the base item.
        /// </summary>
        public override string Description
        {
            get { return _item.Name; }
        }
    }

    internal static class EmailRecipientExtensions
    {
        /// <summary>
        /// Checks at most one entry. It scans from index 0 and stops at the first item whose Id
        /// equals recipientIdToCheck. If no item matches, no check state changes.
        /// </summary>
        internal static void CheckEmailRecipient(this STCheckedListBox checkedListBox, int recipientIdToCheck)
        {
            Argument.NotNull(checkedListBox, nameof(checkedListBox));

            for (var i = 0; i < checkedListBox.Items.Count; i++)
            {
                if (checkedListBox.ItemAt<RecipientItem>(i).Id != recipientIdToCheck)
                {
                    continue;
                }

                checkedListBox.SetItemChecked(i, true);
                break;
            }
        }

        internal static System.Collections.Generic.IReadOnlyList<RecipientItem> ToRecipientItems(this System.Collections.Generic.IEnumerable<EmailRecipient> recipients)
        {
            Argument.NotNull(recipients, nameof(recipients));

            // ToArray builds the wrappers once, so each recipient gets exactly one RecipientItem
            // and enumerating the result again does not create new ones.
            return recipients.Select(recipient => new RecipientItem(new EmailRecipientItem((recipient)))).ToArray();
        }
    }
}
