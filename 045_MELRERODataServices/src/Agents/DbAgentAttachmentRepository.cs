/*
 * Stores agent attachments and the links between attachments and agents, and reads them back by
 * console, attachment type, acknowledged flag or agent. Each write acquires a connection from the
 * shared dispenser, opens it inside a new committable transaction, makes one persist-manager call
 * and commits as its last step, so an exception before that point skips the commit. Reads open a
 * connection with no transaction, copy the rows out, dispose the connection and then build models
 * from the rows. Agents are always keyed in storage by the digest of their identity rather than by
 * the identity itself.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Agents.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace MELRERO.Data.Services.Agents;

public sealed class DbAgentAttachmentRepository : IAgentAttachmentRepository
{
    /// <summary>
    /// One dispenser serves the whole instance; every method acquires its own connection from it
    /// and disposes that connection before returning.
    /// </summary>
    readonly ConnectionDispenser _conn;

    /// <summary>
    /// Takes the connection string from the database configuration.
    /// </summary>
    public DbAgentAttachmentRepository()
        : this(DatabaseConfiguration.ConnectionString) { }

    public DbAgentAttachmentRepository(string connectionString) =>
        _conn = new(connectionString);

    /// <summary>
    /// Builds the dispenser around an existing connection instead of a connection string.
    /// </summary>
    public DbAgentAttachmentRepository(Connection connection) =>
        _conn = new(connection);


    /// <summary>
    /// Marks the listed attachments as acknowledged for one agent in one transaction; a null or
    /// empty id collection is rejected before any connection is acquired.
    /// </summary>
    public async Task AcknowledgeAsync(AgentIdentity agentId, IReadOnlyCollection<Guid> attachmentIds, CancellationToken cancellationToken)
    {
        Argument.NotNullOrEmpty(attachmentIds, nameof(attachmentIds));

        var ids = new UidCollection(attachmentIds);

        // The transaction exists before the connection is opened so that OpenAsync can run the
        // connection under it, and the commit comes after the update.
        using var tx = TransactionFactory.CreateCommittableTransaction();
        using var conn = _conn.AcquireConnection();
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        var i = new AgentAttachmentPersistManager(conn);
        await i.AcknowledgeByAttachmentUidsAsync(agentId.GetDigest(), ids, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Writes only the attachment row and links it to no agent; the attachment type enum is stored
    /// as its integer value.
    /// </summary>
    public async Task AddAsync(Attachment attachment, CancellationToken cancellationToken)
    {
        Argument.NotNull(attachment, nameof(attachment));

        var accessor = new AttachmentAccessor
        {
            AttachmentBlob = attachment.GetData(),
            Created = attachment.Created,
            Type = (int)attachment.AttachmentType,
            Uid = attachment.Id
        };

        using var tx = TransactionFactory.CreateCommittableTransaction();
        using var conn = _conn.AcquireConnection();
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        var i = new AttachmentPersistManager(conn);
        await i.InsertObjectAsync(accessor, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Writes the attachment and its links to every given agent through one persist call inside one
    /// transaction; a null or empty agent collection or a null attachment is rejected first.
    /// </summary>
    public async Task AddAsync(IReadOnlyCollection<AgentIdentity> agentIdentities, Attachment attachment, CancellationToken cancellationToken)
    {
        Argument.NotNullOrEmpty(agentIdentities, nameof(agentIdentities));
        Argument.NotNull(attachment, nameof(attachment));

        using var tx = TransactionFactory.CreateCommittableTransaction();
        using var conn = _conn.AcquireConnection();
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        await AddInternalAsync(conn, agentIdentities, attachment, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Works on a connection that is already open, so it neither opens nor commits; the writes
    /// belong to whatever transaction the caller opened the connection with. Each identity is
    /// reduced to its digest, and all digests go to the manager as one collection.
    /// </summary>
    internal static Task AddInternalAsync(Connection connection, IReadOnlyCollection<AgentIdentity> agentIdentities, Attachment attachment, CancellationToken cancellationToken)
    {
        var x = new AgentAttachmentPersistManager(connection);
        return x.InsertAgentAttachmentAndAttachmentAsync(
            new VarBinaryCollection(agentIdentities.Select(agentIdentity => agentIdentity.GetDigest())),
            attachment.Id,
            attachment.GetData(),
            attachment.Created,
            (int)attachment.AttachmentType,
            cancellationToken
        );
    }

    /// <summary>
    /// Writes one agent-to-attachment link, keyed by agent digest and attachment id, through the
    /// manager's insert-or-update call.
    /// </summary>
    public async Task AddLinkAsync(AgentAttachmentLink link, CancellationToken cancellationToken)
    {
        Argument.NotNull(link, nameof(link));

        using var tx = TransactionFactory.CreateCommittableTransaction();
        using var conn = _conn.AcquireConnection();
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        var x = new AgentAttachmentPersistManager(conn);
        await x.InsertOrUpdateAgentAttachmentAsync(link.AgentId.GetDigest(), link.AttachmentUid, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Attachment types are cast to their integer values for the query, and the link list and
    /// attachment list returned by the manager go into the model unchanged.
    /// </summary>
    public async Task<AgentAttachmentModel> FindAsync(
        Guid consoleUid, IReadOnlyCollection<AttachmentType> attachmentTypes, bool acknowledged, CancellationToken cancellationToken)
    {
        Argument.NotNullOrEmpty(attachmentTypes, nameof(attachmentTypes));

        var types = new IdCollection(attachmentTypes.Cast<int>());

        Tuple<IList<AgentAttachmentAccessor>, IList<AttachmentAccessor>> result;
        using (var conn = _conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            var x = new AgentAttachmentPersistManager(conn);
            result = await x.SelectAllByTypeAndAcknowledgedAsync(consoleUid, types, acknowledged, cancellationToken).ConfigureAwait(false);
        }

        return new(result.Item1, result.Item2);
    }

    /// <summary>
    /// Returns every link and attachment whose acknowledged flag is false, with no filter on
    /// console or type.
    /// </summary>
    public async Task<AgentAttachmentModel> GetAsync(CancellationToken cancellationToken)
    {
        Tuple<IList<AgentAttachmentAccessor>, IList<AttachmentAccessor>> result;
        using (var conn = _conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            var x = new AgentAttachmentPersistManager(conn);
            result = await x.SelectAllByAcknowledgedAsync(false, cancellationToken).ConfigureAwait(false);
        }

        return new(result.Item1, result.Item2);
    }

    /// <summary>
    /// Rebuilds Attachment objects from the rows, casting the stored integer back to
    /// AttachmentType; the result is an array built after the connection has been disposed.
    /// </summary>
    public async Task<IReadOnlyList<Attachment>> FindAsync(AgentIdentity agentId, bool acknowledged, CancellationToken cancellationToken)
    {
        IList<AttachmentAccessor> accessors;
        using (var conn = _conn.AcquireConnection())
        {
            await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            var x = new AttachmentPersistManager(conn);
            accessors = await x.SelectByAgentIdAndAcknowledgedAsync(agentId.GetDigest(), acknowledged, cancellationToken).ConfigureAwait(false);
        }

        return
          accessors
          .Select(acc => new Attachment(acc.Uid, (AttachmentType)acc.Type, acc.AttachmentBlob, acc.Created))
          .ToArray();
    }
}
