/*
 * Thin static wrappers over EmailStore for email recipients, recipient groups and their links. The
 * two find methods run through RunOnDefaultAsync, while inserts and updates call the store
 * directly on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;
using static MELRERO.BusinessObjects.ThreadingExtensions;

namespace MELRERO.UI.Controllers
{
    public static class RecipientController
    {
        public static Task<IList<EmailRecipient>> FindEmailRecipientsAsync() => RunOnDefaultAsync(() => EmailStore.FindEmailRecipientsAsync(CancellationToken.None));

        public static Task<IList<EmailGroupLink>> FindSelectedEmailGroupLinkAsync(int emailGroupId, CancellationToken cancellationToken) =>
            RunOnDefaultAsync(() => EmailStore.FindSelectedEmailGroupLinksAsync(emailGroupId, cancellationToken));

        public static void InsertEmailRecipient(String? name, Boolean isAdministrator, String? emailAddress)
        {
            // The address must be non-null and non-empty, and it is trimmed before it is stored.
            Argument.NotNullOrEmpty(emailAddress, nameof(emailAddress));

            // Recipients are inserted with false as the second argument, where
            // InsertRecipientGroup passes true.
            EmailStore.InsertEmailRecipient(name, false, isAdministrator, emailAddress!.Trim());
        }

        /// <summary>
        /// A group uses the same insert, passing true, false for the administrator flag and an
        /// empty address; the store's Int32 result is returned unchanged.
        /// </summary>
        public static Int32 InsertRecipientGroup(String? name) => EmailStore.InsertEmailRecipient(name, true, false, string.Empty);

        public static IList<EmailGroupLink> UpdateEmailGroupLinks(IEnumerable<EmailGroupLink> groupMembers) => EmailStore.UpdateEmailGroupLinks(groupMembers);

        public static void UpdateEmailRecipient(EmailRecipient existingContact) => EmailStore.UpdateEmailRecipient(existingContact);
    }
}
