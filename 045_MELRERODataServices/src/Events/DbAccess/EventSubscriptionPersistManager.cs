using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Events.DbAccess
{
    /// <summary>
    /// Wraps the necessary CRUD operations for the [EventSubscription] database object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class EventSubscriptionPersistManager : PersistManagerBase
    {
        private const String InsertObjectQuery = "INSERT INTO [dbo].[EventSubscription] ( [type], [recipientId], [entityId], [responseId] ) VALUES ( @ptype, @precipientId, @pentityId, @presponseId ); SELECT @pid = SCOPE_IDENTITY();";
        private const String DeleteObjectQuery = "DELETE FROM [dbo].[EventSubscription] WHERE [id] = @pid";
        private const String SelectByEventSubscriptionTypeQuery = "SELECT [id], [type], [recipientId], [entityId], [responseId] FROM [dbo].[EventSubscription] WHERE [type] = @ptype";

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscriptionPersistManager"/> class.
        /// </summary>
        /// <param name="connection">The connection to use.</param>
        public EventSubscriptionPersistManager(Connection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// This function inserts a new object record into the database.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        public void InsertObject(EventSubscriptionAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            PersistManagerBase.PrepareInsert(accessor);
            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.Id = (Int32)cmd.Parameters["@pid"].Value;
            }
            PersistManagerBase.PostInsertUpdate(accessor);
        }

        /// <summary>
        /// This function deletes a object record from the database.
        /// </summary>
        /// <param name="key">The key.</param>
        public void DeleteObject(EventSubscriptionKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            using (var cmd = CreateDeleteObjectCommand(key))
            {
                ExecuteNonQuery(cmd, true);
            }
        }

        private static SqlCommand CreateInsertObjectCommand(EventSubscriptionAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = accessor._data.Type;
                cmd.Parameters.Add("@precipientId", SqlDbType.Int).Value = accessor._data.RecipientId;
                cmd.Parameters.Add("@pentityId", SqlDbType.Variant, 0).Value = accessor._data.EntityId;
                cmd.Parameters.Add("@presponseId", SqlDbType.Variant, 0).Value = accessor._data.ResponseId;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateDeleteObjectCommand(EventSubscriptionKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        #region SelectByEventSubscriptionType Methods

        /// <summary>
        /// Populates the accessors list property by reading the records
        /// of the [EventSubscription] database object with the specified type.
        /// </summary>
        /// <param name="type">The subscription type.</param>
        /// <param name="cancellationToken">
        /// A <see cref="CancellationToken"/> object that can be used to request cancellation of the asynchronous operation.
        /// </param>
        public async Task<IList<EventSubscriptionAccessor>> SelectByEventSubscriptionTypeAsync(Byte type, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByEventSubscriptionTypeCommand(type))
            {
                return await PopulateListAsync<EventSubscriptionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByEventSubscriptionTypeCommand(Byte type)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByEventSubscriptionTypeQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = type;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        #endregion
    }
}
