using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Services.Events;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// A class to manage emails.
    /// </summary>
    public static class EmailStore
    {
        /// <summary>
        /// For the given recipient IDs, expands them to individual email addresses, e.g. for the given groups.
        /// </summary>
        /// <param name="recipientIds">Email recipient IDs.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The recipients.</returns>
        public static async Task<IReadOnlyList<EmailRecipient>> ExpandEmailRecipientsAsync(IReadOnlyList<int> recipientIds, CancellationToken cancellationToken)
        {
            // A null list throws here, while an empty list returns at once without opening any
            // connection.
            Argument.NotNull(recipientIds, nameof(recipientIds));

            if (recipientIds.Count == 0)
            {
                return Array.Empty<EmailRecipient>();
            }

            // A set, so a person chosen directly and also through a group, or through two groups,
            // appears once; equality is by recipient ID.
            var expanded = new HashSet<EmailRecipient>();
            // Every recipient is loaded once and then filtered in memory, so each group costs only
            // one extra link query.
            var allRecipients = await FindEmailRecipientsAsync(cancellationToken).ConfigureAwait(false);

            // Individuals named directly are kept as they are; groups are never returned
            // themselves, only their members.
            expanded.UnionWith(allRecipients.Where(recipient => !recipient.IsGroup && recipientIds.Contains(recipient.Id)));

            var groupRecipients = allRecipients.Where(recipient => recipient.IsGroup && recipientIds.Contains(recipient.Id)).ToArray();

            foreach (var groupRecipient in groupRecipients)
            {
                // One connection per group, opened and closed in turn; links are fetched for each
                // group on its own.
                var groupLinks = await FindSelectedEmailGroupLinksAsync(groupRecipient.Id, cancellationToken).ConfigureAwait(false);

                // finding all the selected individuals in the given group based on email record group entity
                var individualInGroup = groupLinks.Select(link => allRecipients.FirstOrDefault(s => link.EmailRecipientId == s.Id))
                                                    .Where(individual => individual is not null);

                // Links whose recipient ID is not in the loaded list are dropped by the null
                // filter above, so a stale link yields nothing.
                foreach (var individual in individualInGroup)
                {
                    // The null filter above means the forgiving operator here cannot hide a null.
                    expanded.Add(individual!);
                }
            }

            return expanded.ToArray();
        }

        /// <summary>
        /// Find all email recipients.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel the asynchronous operation.</param>
        /// <returns>All email recipients.</returns>
        public static async Task<IList<EmailRecipient>> FindEmailRecipientsAsync(CancellationToken cancellationToken)
        {
            // A fresh connection per call; the result is fully bound before the connection is
            // disposed.
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var emailRecipientPersistManager = new EmailRecipientPersistManager(conn);
                var recipientsData = await emailRecipientPersistManager.SelectAllAsync(cancellationToken).ConfigureAwait(false);

                return EmailRecipient.Bind(recipientsData);
            }
        }

        /// <summary>
        /// Finds the email group links.
        /// </summary>
        /// <param name="emailGroupId">The email group id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The email group links.</returns>
        public static async Task<IList<EmailGroupLink>> FindSelectedEmailGroupLinksAsync(int emailGroupId, CancellationToken cancellationToken)
        {
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var emailGroupPersistManager = new EmailGroupPersistManager(conn);
                var groupList = await emailGroupPersistManager.SelectByemailgrpEmailrecGrpIDAsync(emailGroupId, cancellationToken).ConfigureAwait(false);

                return EmailGroupLink.Bind(groupList);
            }
        }

        /// <summary>
        /// Inserts an email recipient to the database.
        /// </summary>
        /// <param name="recipientName">The name of the recipient or group.</param>
        /// <param name="isGroup">True if and only if the email is a group.</param>
        /// <param name="isAdmin">True if and only if the recipient is an administrator.</param>
        /// <param name="emailAddress">The email address.</param>
        /// <returns>The id of the recipient or group.</returns>
        public static int InsertEmailRecipient(string recipientName, bool isGroup, bool isAdmin, string emailAddress)
        {
            // New recipients always start with no reserved flag, so they never count as system
            // records.
            var accessor = new EmailRecipientAccessor
            {
                EmailrecName = recipientName,
                EmailrecIsGroup = isGroup,
                EmailrecIsHFAdmin = isAdmin,
                EmailrecAddress = emailAddress,
                EmailrecReserved = (int)EmailRecordReserved.None
            };

            // The ID returned is the one the insert writes back into the accessor.
            return AttemptTransaction.Try(InsertRecipientInternal, accessor);
        }

        /// <summary>
        /// Saves the email changes.
        /// </summary>
        /// <param name="emailRecipients">The email recipients.</param>
        public static void SaveEmailChanges(IList<EmailRecipient> emailRecipients)
        {
            Argument.NotNull(emailRecipients, nameof(emailRecipients));
            // All pending inserts, updates and deletes in the list are written under one
            // transaction, and the list itself is changed in place.
            AttemptTransaction.Try(SaveEmailChangesInternal, emailRecipients);
        }

        /// <summary>
        /// Selects the email recipients and expands groups based on proper priority from email groups specified for a given subscriber type.
        /// </summary>
        /// <param name="type">The subscriber type.</param>
        /// <returns>The list of email recipients for the given subscriber type.</returns>
        public static IList<EmailRecipient> Select(EventSubscriptionType type)
        {
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                conn.Open();

                var emailRecipientPersistManager = new EmailRecipientPersistManager(conn);
                // Group expansion for a subscription type is done in the query, not by the code in
                // this class.
                var recipientsData = emailRecipientPersistManager.SelectBySubscriptionTypeAndExpandGroups((byte)type);

                return EmailRecipient.Bind(recipientsData);
            }
        }

        /// <summary>
        /// Updates the email group links in the database.
        /// </summary>
        /// <param name="groupLinks">The group links.</param>
        /// <returns>The updated links</returns>
        public static IList<EmailGroupLink> UpdateEmailGroupLinks(IEnumerable<EmailGroupLink> groupLinks)
        {
            // If no link is marked inserted or deleted, no transaction or connection is opened and
            // the links come back unchanged as a list. The sequence may be enumerated twice, so it
            // should be re-readable.
            return groupLinks.FirstOrDefault(link => link.LinkDeleted || link.LinkInserted) is null
                ? groupLinks.ToList()
                : AttemptTransaction.Try(UpdateGroupLinksInternal, groupLinks);
        }

        /// <summary>
        /// Update an email recipient in the email recipient table.
        /// </summary>
        /// <param name="recipient">The email recipient.</param>
        public static void UpdateEmailRecipient(EmailRecipient recipient)
        {
            Argument.NotNull(recipient, nameof(recipient));
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                conn.Open();

                var emailRecipientPersistManager = new EmailRecipientPersistManager(conn);
                var accessor = new EmailRecipientAccessor
                {
                    EmailrecID = recipient.Id,
                    EmailrecName = recipient.Name,
                    EmailrecIsGroup = recipient.IsGroup,
                    EmailrecAddress = recipient.EmailAddress,
                    EmailrecIsHFAdmin = recipient.IsAdmin,
                    EmailrecReserved = (int)recipient.EmailRecordReserved
                };

                // Every field is written, including the reserved flag read back from the
                // recipient, so the row keeps its system type.
                emailRecipientPersistManager.UpdateObject(new EmailRecipientKey(accessor.EmailrecID), accessor);
            }
        }

        private static int InsertRecipientInternal(EmailRecipientAccessor accessor)
        {
            using (var transaction = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    conn.Open();

                    var manager = new EmailRecipientPersistManager(conn);
                    manager.InsertObject(accessor);

                    // Complete is called before the ID is read; the insert has already filled the
                    // accessor by then.
                    transaction.Complete();

                    return accessor.EmailrecID;
                }
            }
        }

        private static void SaveEmailChangesInternal(IList<EmailRecipient> emailRecipients)
        {
            using (var transaction = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    conn.Open();
                    // Any exception thrown while saving leaves Complete uncalled, so the whole
                    // batch rolls back.
                    SaveEmailRecipient(conn, emailRecipients);

                    transaction.Complete();
                }
            }
        }

        /// <summary>
        /// Walks from the end so that removing the current item does not shift the items still to
        /// be visited.
        /// </summary>
        private static void SaveEmailRecipient(Connection connection, IList<EmailRecipient> emailRecipients)
        {
            // NOTE: We use a backward loop to allow safe deletion
            for (int i = emailRecipients.Count - 1; i >= 0; i--)
            {
                var recipient = emailRecipients[i];

                // Insert and update take precedence over delete: a recipient flagged for both is
                // saved, not deleted.
                if (recipient.PendingInsert || recipient.PendingUpdate)
                {
                    try
                    {
                        recipient.Save(connection);
                        // Save already clears the insert flag only on the insert path; this also
                        // clears it after an update.
                        recipient.PendingInsert = false;
                    }
                    catch (DuplicateKeyException)
                    {
                        // The recipient that hit a duplicate key is removed from the caller's list
                        // before the error is rethrown, and the transaction rolls back the earlier
                        // writes. Items already visited keep their cleared flags.
                        emailRecipients.Remove(recipient);

                        throw;
                    }
                }
                else if (recipient.PendingDelete)
                {
                    recipient.Delete(connection);
                    // Removed only after the delete succeeds, so a failed delete leaves the item
                    // in the list.
                    emailRecipients.Remove(recipient);
                }
            }
        }

        private static IList<EmailGroupLink> UpdateGroupLinksInternal(IEnumerable<EmailGroupLink> groupLinks)
        {
            var previousLinks = new List<EmailGroupLink>();

            using (var transaction = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    conn.Open();

                    var groupPersist = new EmailGroupPersistManager(conn);

                    // Deleted links are left out of the result; inserted and unchanged links are
                    // returned.
                    foreach (var link in groupLinks)
                    {
                        if (link.LinkDeleted)
                        {
                            var key = new EmailGroupKey(link.Id);
                            groupPersist.DeleteObject(key);
                            continue;
                        }

                        if (link.LinkInserted)
                        {
                            var accessor = new EmailGroupAccessor
                            {
                                EmailgrpEmailrecGrpID = link.GroupId,
                                EmailgrpEmailrecID = link.EmailRecipientId
                            };

                            // An existing matching link is not duplicated; the accessor's ID is
                            // read back as the link's new ID.
                            groupPersist.InsertIfMissing(accessor);
                            link.Id = accessor.EmailgrpID;
                            // Cleared so a later call does not insert the same link again.
                            link.LinkInserted = false;
                        }

                        previousLinks.Add(link);
                    }

                    transaction.Complete();
                }
            }

            // Returned only after the transaction completes; an exception leaves the caller's
            // links partly updated in memory.
            return previousLinks;
        }
    }
}
