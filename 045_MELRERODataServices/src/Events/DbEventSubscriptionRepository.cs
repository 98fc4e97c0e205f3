using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Services.Events
{
    /// <summary>
    /// Provides data access services for event subscriptions.
    /// </summary>
    public sealed class DbEventSubscriptionRepository : IEventSubscriptionRepository, IRepository
    {
        /// <summary>
        /// Created once per repository; each method takes its own connection from it and disposes
        /// that connection before returning.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DbEventSubscriptionRepository"/> class.
        /// </summary>
        public DbEventSubscriptionRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbEventSubscriptionRepository"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string to use.</param>
        public DbEventSubscriptionRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbEventSubscriptionRepository"/> class.
        /// </summary>
        /// <param name="connection">The connection to use.</param>
        public DbEventSubscriptionRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        #endregion
        #region Implementation of IEventSubscriptionRepository

        /// <summary>
        /// Expands the specified recipient Ids into a collection of email addresses.
        /// </summary>
        /// <param name="recipientIds">The recipient ids.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public async Task<IReadOnlyList<MailAddress>> ExpandRecipientsAsync(IEnumerable<int> recipientIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(recipientIds, nameof(recipientIds));
            var recipients = new IdCollection(recipientIds);
            // An empty recipient list returns an empty array without opening a connection.
            if (recipients.Count == 0)
            {
                return Array.Empty<MailAddress>();
            }

            IList<LegacyEventSubscriptionAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new LegacyEventSubscriptionPersistManager(conn);

                // The scratch temp table must exist before the select fills it, and the expansion
                // step reads from it, so these three calls must stay in this order on the same
                // open connection.
                await mgr.CreateEmailReportScratchTempTableAsync(cancellationToken).ConfigureAwait(false);
                await mgr.SelectForRecipientsAsync(recipients, cancellationToken).ConfigureAwait(false);
                // Groups and reserved recipients are expanded into individual accessors here, so
                // one recipient id can yield several addresses.
                accessors = await mgr.ExpandGroupsAndReservedAsync(cancellationToken).ConfigureAwait(false);
            }

            // MailAddress parses the address here, after the connection is closed, so one
            // malformed stored address throws FormatException and no addresses are returned.
            return accessors.Select(acc => new MailAddress(acc.RecipientAddress, acc.RecipientName)).ToArray();
        }

        /// <summary>
        /// Finds the event subscriptions corresponding to the specified deployment.
        /// </summary>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="eventIds">The event ids.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public async Task<LegacyEventSubscriptionModel> FindForDeploymentAsync(int deploymentId, IEnumerable<int> eventIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventIds, nameof(eventIds));
            var events = new IdCollection(eventIds);
            // With no event ids the model is returned empty for this deployment without touching
            // the database.
            if (events.Count == 0)
            {
                return new LegacyEventSubscriptionModel(deploymentId, Enumerable.Empty<LegacyEventSubscriptionAccessor>());
            }

            IList<LegacyEventSubscriptionAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new LegacyEventSubscriptionPersistManager(conn);

                // Same order as in ExpandRecipientsAsync: temp table, then select, then expand,
                // all on one open connection.
                await mgr.CreateEmailReportScratchTempTableAsync(cancellationToken).ConfigureAwait(false);
                await mgr.SelectForDeploymentAsync(deploymentId, events, cancellationToken).ConfigureAwait(false);
                accessors = await mgr.ExpandGroupsAndReservedAsync(cancellationToken).ConfigureAwait(false);
            }

            return new LegacyEventSubscriptionModel(deploymentId, accessors);
        }

        /// <summary>
        /// Finds the event subscriptions corresponding to the specified deployment.
        /// </summary>
        /// <param name="deploymentId">The deployment id.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="recipientIds">The recipient ids.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public async Task<LegacyEventSubscriptionModel> FindForDeploymentAsync(int deploymentId, int eventId, IEnumerable<int> recipientIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(recipientIds, nameof(recipientIds));
            var recipients = new IdCollection(recipientIds);
            // With no recipients the model is returned empty without opening a connection; the
            // event id is not checked.
            if (recipients.Count == 0)
            {
                return new LegacyEventSubscriptionModel(deploymentId, Enumerable.Empty<LegacyEventSubscriptionAccessor>());
            }

            IList<LegacyEventSubscriptionAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new LegacyEventSubscriptionPersistManager(conn);

                await mgr.CreateEmailReportScratchTempTableAsync(cancellationToken).ConfigureAwait(false);
                // Narrows to one event and the given recipients, unlike the overload that takes
                // several events and no recipient filter.
                await mgr.SelectForDeploymentRecipientEventAsync(deploymentId, eventId, recipients, cancellationToken).ConfigureAwait(false);
                accessors = await mgr.ExpandGroupsAndReservedAsync(cancellationToken).ConfigureAwait(false);
            }

            return new LegacyEventSubscriptionModel(deploymentId, accessors);
        }

        /// <summary>
        /// Finds the event subscriptions corresponding to the specified scan.
        /// </summary>
        /// <param name="scanId">The scan id.</param>
        /// <param name="eventIds">The event ids.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public async Task<LegacyEventSubscriptionModel> FindForScanAsync(int scanId, IEnumerable<int> eventIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(eventIds, nameof(eventIds));
            var events = new IdCollection(eventIds);
            // With no event ids the model is returned empty for this scan without opening a
            // connection.
            if (events.Count == 0)
            {
                return new LegacyEventSubscriptionModel(scanId, Enumerable.Empty<LegacyEventSubscriptionAccessor>());
            }

            IList<LegacyEventSubscriptionAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new LegacyEventSubscriptionPersistManager(conn);

                await mgr.CreateEmailReportScratchTempTableAsync(cancellationToken).ConfigureAwait(false);
                await mgr.SelectForScanAsync(scanId, events, cancellationToken).ConfigureAwait(false);
                accessors = await mgr.ExpandGroupsAndReservedAsync(cancellationToken).ConfigureAwait(false);
            }

            return new LegacyEventSubscriptionModel(scanId, accessors);
        }

        /// <summary>
        /// Finds the event subscriptions corresponding to the specified scan.
        /// </summary>
        /// <param name="scanId">The scan id.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="recipientIds">The recipient ids.</param>
        /// <param name="cancellationToken">The cancellation token to use.</param>
        public async Task<LegacyEventSubscriptionModel> FindForScanAsync(int scanId, int eventId, IEnumerable<int> recipientIds, CancellationToken cancellationToken)
        {
            Argument.NotNull(recipientIds, nameof(recipientIds));
            var recipients = new IdCollection(recipientIds);
            // With no recipients the model is returned empty without opening a connection.
            if (recipients.Count == 0)
            {
                return new LegacyEventSubscriptionModel(scanId, Enumerable.Empty<LegacyEventSubscriptionAccessor>());
            }

            IList<LegacyEventSubscriptionAccessor> accessors;
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new LegacyEventSubscriptionPersistManager(conn);

                await mgr.CreateEmailReportScratchTempTableAsync(cancellationToken).ConfigureAwait(false);
                await mgr.SelectForScanRecipientEventAsync(scanId, eventId, recipients, cancellationToken).ConfigureAwait(false);
                accessors = await mgr.ExpandGroupsAndReservedAsync(cancellationToken).ConfigureAwait(false);
            }

            return new LegacyEventSubscriptionModel(scanId, accessors);
        }

        #endregion
    }
}
