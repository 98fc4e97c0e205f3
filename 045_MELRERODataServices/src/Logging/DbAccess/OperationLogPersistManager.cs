namespace MELRERO.Data.Services.Logging.DbAccess
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;
    #endregion

    //
    // PersistManager class sans events (from OperationLogPersistManager.cs)
    //
    [GeneratedCode(@"DbalGenerator", @"2.19.34506.0")]
    internal sealed class OperationLogPersistManager : PersistManagerBase
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The database connection.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal OperationLogPersistManager (
            Connection                          connection
            )
            : base(connection)
        {
        }

        #endregion

        #region Insert Query Text
        //
        // See PersistObject method for SP tag explanation.
        //
        private const string
            InsertObjectQuery =

@"INSERT INTO
    [Services].[OperationLog]
    (
    [name],
    [type],
    [status],
    [ownerSid],
    [started],
    [ended],
    [summary],
    [acknowledged]
    )
VALUES
    (
    @pname,
    @ptype,
    @pstatus,
    @pownerSid,
    @pstarted,
    @pended,
    @psummary,
    @packnowledged
    );

SELECT @pid = SCOPE_IDENTITY();";
        #endregion

        #region Insert Methods


        /// <summary>
        /// Persists the accessor object.
        /// </summary>
        /// <param name="accessor">
        /// The accessor which defines data to be inserted into the underlying DB storage.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal void InsertObject (
            OperationLogAccessor        accessor
            )
        {
            //
            // Validate arguments.
            //
            if (accessor == null) throw new ArgumentNullException("accessor");

            //
            // Call PrepareInsert to make sure all non-null fields are populated.
            //
            PrepareInsert(accessor);

            using (
                SqlCommand          command = CreateInsertObjectCommand(accessor)
                )
            {

                //
                // Call the update query with rs=true.
                //
                this.ExecuteNonQuery(command, true);

                //
                // Update the accessor by the output of the stored procedure.
                //
                accessor._data.Id = (Int32)command.Parameters["@pid"].Value;

            }


            //
            // Switch the accessor from insert mode to update mode.
            //
            PostInsertUpdate(accessor);

        }

        /// <summary>
        /// (Asynchronous) Persists the accessor object.
        /// </summary>
        /// <param name="accessor">
        /// The accessor which defines data to be inserted into the underlying DB storage.
        /// </param>
        /// <param name="cancellationToken">
        /// The propagated notification that operation should be canceled.
        /// </param>
        /// <returns>
        /// The (asynchronous) object containing the results returned from the storage.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is NULL.
        /// </exception>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal async Task<OperationLogAccessor>
        InsertObjectAsync
        (
            OperationLogAccessor        accessor,
            CancellationToken           cancellationToken 
            )
        {
            //
            // Validate arguments.
            //
            if (accessor == null) throw new ArgumentNullException("accessor");

            //
            // Call PrepareInsert to make sure all non-null fields are populated.
            //
            PrepareInsert(accessor);

            using (
                SqlCommand          cmd = CreateInsertObjectCommand(accessor)
                )
            {
                //
                // Call the update query with rs=true.
                //
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);

                //
                // Update the accessor by the output of the stored procedure.
                //
                accessor._data.Id = (Int32)cmd.Parameters["@pid"].Value;

            }

            //
            // Switch the accessor from insert mode to update mode.
            //
            PostInsertUpdate(accessor);

            return accessor;

        }

        #endregion

        #region Update Methods


        /// <summary>
        /// Updates the data in the database according to given accessor.
        /// </summary>
        /// <param name="key">
        /// The key of the object to update.
        /// </param>
        /// <param name="accessor">
        /// The accessor which defines the values to be updated in the underlying DB storage.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal void UpdateObject (
            OperationLogKey             key,
            OperationLogAccessor        accessor
            )
        {
            //
            // Validate arguments.
            //
            if (key == null) throw new ArgumentNullException("key");
            if (accessor == null) throw new ArgumentNullException("accessor");

            using (
                SqlCommand                  command = CreateUpdateObjectCommand(key, accessor)
                )
            {

                //
                // Call the update query and return the result.
                //
                this.ExecuteNonQuery(command, true);

            }

            //
            // Switch the accessor from insert mode to update mode.
            //
            PostInsertUpdate(accessor);

        }

        /// <summary>
        /// (Asynchronously) Updates the data in the database according to given accessor.
        /// </summary>
        /// <param name="key">
        /// The key of the object to update.
        /// </param>
        /// <param name="accessor">
        /// The accessor which defines the values to be updated in the underlying DB storage.
        /// </param>
        /// <param name="cancellationToken">
        /// The propagated notification that operation should be canceled.
        /// </param>
        /// <returns>
        /// The (asynchronous) object containing the results returned from the storage.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is NULL.
        /// </exception>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal async Task<OperationLogAccessor>
        UpdateObjectAsync
        (
            OperationLogKey             key,
            OperationLogAccessor        accessor,
            CancellationToken           cancellationToken 
            )
        {
            //
            // Validate arguments.
            //
            if (key == null) throw new ArgumentNullException("key");
            if (accessor == null) throw new ArgumentNullException("accessor");

            using (
                SqlCommand                  cmd = CreateUpdateObjectCommand(key, accessor)
                )
            {
                //
                // Call the update query and return the result.
                //
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken)
                    .ConfigureAwait(false);

            }

            //
            // Switch the accessor from insert mode to update mode.
            //
            PostInsertUpdate(accessor);

            return accessor;

        }

        #endregion

        #region Helper Methods


        /// <summary>
        /// Creates the command for inserting new object into the table.
        /// </summary>
        /// <param name="accessor">
        /// The accessor which defines data to be inserted into the underlying DB storage.
        /// </param>
        /// <returns>
        /// The new command.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        private static SqlCommand CreateInsertObjectCommand (
            OperationLogAccessor        accessor
            )
        {
            SqlCommand      c = null;

            try
            {
                //
                // Create the command.
                //
                c = DbCommandFactory.Create(InsertObjectQuery);

                //
                // Prepare the SQL query as a command, defining all parameters
                c.CommandType = CommandType.Text;
                c.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                c.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                c.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = accessor._data.Type;
                c.Parameters.Add("@pstatus", SqlDbType.TinyInt).Value = accessor._data.Status;
                c.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = accessor._data.OwnerSid;
                c.Parameters.Add("@pstarted", SqlDbType.DateTime).Value = accessor._data.Started;
                c.Parameters.Add("@pended", SqlDbType.DateTime).Value = accessor._data.Ended == null ? (object)DBNull.Value : accessor._data.Ended;
                c.Parameters.Add("@psummary", SqlDbType.NVarChar, -1).Value = accessor._data.Summary ?? (object)DBNull.Value;
                c.Parameters.Add("@packnowledged", SqlDbType.Bit).Value = accessor._data.Acknowledged;




                return c;

            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;

            }

        }

        /// <summary>
        /// Creates the command for updating an existing object in the table.
        /// </summary>
        /// <param name="key">
        /// The key of the object to update.
        /// </param>
        /// <param name="accessor">
        /// The accessor which defines the values to be updated in the underlying DB storage.
        /// </param>
        /// <returns>
        /// The new command.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        private static SqlCommand CreateUpdateObjectCommand (
            OperationLogKey             key,
            OperationLogAccessor        accessor
            )
        {
            SqlCommand      c = null;

            try
            {
                //
                // Create the command.
                //
                c = DbCommandFactory.Create(
                    ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames)
                    );

                //
                // Prepare the SQL query as a command, defining all parameters
                c.CommandType = CommandType.Text;
                if (accessor.IsNameModified())
                {
                    c.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                }
                if (accessor.IsTypeModified())
                {
                    c.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = accessor._data.Type;
                }
                if (accessor.IsStatusModified())
                {
                    c.Parameters.Add("@pstatus", SqlDbType.TinyInt).Value = accessor._data.Status;
                }
                if (accessor.IsOwnerSidModified())
                {
                    c.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = accessor._data.OwnerSid;
                }
                if (accessor.IsStartedModified())
                {
                    c.Parameters.Add("@pstarted", SqlDbType.DateTime).Value = accessor._data.Started;
                }
                if (accessor.IsEndedModified())
                {
                    c.Parameters.Add("@pended", SqlDbType.DateTime).Value = accessor._data.Ended == null ? (object)DBNull.Value : accessor._data.Ended;
                }
                if (accessor.IsSummaryModified())
                {
                    c.Parameters.Add("@psummary", SqlDbType.NVarChar, -1).Value = accessor._data.Summary ?? (object)DBNull.Value;
                }
                if (accessor.IsAcknowledgedModified())
                {
                    c.Parameters.Add("@packnowledged", SqlDbType.Bit).Value = accessor._data.Acknowledged;
                }
                c.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;




                return c;

            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;

            }

        }

        #endregion

        #region Procedures
        //
        // AcknowledgeByIds (from OperationLogPersistManager.cs)
        //
        //
        // Persist Class: OPERATIONLOG
        // Index:  PRIMARY
        // Update Query
        //
        private const string
            AcknowledgeByIdsQuery =

@"UPDATE
    log
SET
    log.[acknowledged] = 1
FROM
    [Services].[OperationLog] AS log
INNER JOIN
    @pIds AS selection ON selection.[Id] = log.[id];";

        /// <summary>
        /// (Asynchronous) Operates on the object selected using an index defined in the table.
        /// </summary>
        /// <param name="ids">
        /// The argument for the ids.
        /// </param>
        /// <param name="cancellationToken">
        /// The propagated notification that operation should be canceled.
        /// </param>
        /// <returns>
        /// The (asynchronous) object containing the results returned from the storage.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is NULL.
        /// </exception>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal async Task
        AcknowledgeByIdsAsync
        (
            IdCollection                ids,
            CancellationToken           cancellationToken 
            )
        {
            //
            // Validate arguments.
            //
            if (ids == null) throw new ArgumentNullException("ids");

            using (
                SqlCommand                  cmd = CreateAcknowledgeByIdsCommand(ids)
                )
            {

                //
                // Acknowledge the query.
                //
                await this.ExecuteNonQueryAsync(cmd, false, cancellationToken)
                    .ConfigureAwait(false);

            }

        }

        #region Helper Operations


        /// <summary>
        /// Creates the command for selecting object(s) in the table by ids.
        /// </summary>
        /// <param name="ids">
        /// The argument for the ids.
        /// </param>
        /// <returns>
        /// The new command.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        private static SqlCommand CreateAcknowledgeByIdsCommand (
            IdCollection                ids
            )
        {
            SqlCommand      c = null;

            try
            {
                //
                // Create the command.
                //
                c = DbCommandFactory.Create(AcknowledgeByIdsQuery);

                //
                // Prepare the SQL query as a command, defining all parameters (if there are any).
                c.CommandType = CommandType.Text;
                //
                // IDs table-valued parameter.
                //
                c.Parameters.Add(new SqlParameter("@pIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = ids;




                return c;

            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;

            }

        }
        #endregion

        /// <summary>
        /// (Asynchronous) Deletes OperationLogs with end dates before a cut-off date. Deletes at most batchSize number of OperationLogs each call (child OperationLogSteps are also deleted in same batch). Returns number deleted and number failed in output parameters.
        /// </summary>
        /// <param name="cutOffDate">
        /// The argument for the cutOffDate.
        /// </param>
        /// <param name="batchSize">
        /// The argument for the batchSize.
        /// </param>
        /// <param name="cancellationToken">
        /// The propagated notification that operation should be canceled.
        /// </param>
        /// <returns>
        /// The (asynchronous) object containing the results returned from the storage.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal async Task<(Int32 Deleted, Int32 FailedToDelete)> DeleteHistoricalAsync(DateTime cutOffDate, Int32 batchSize, CancellationToken cancellationToken)
        {
            using (
                SqlCommand                  cmd = CreateDeleteHistoricalCommand(cutOffDate, batchSize)
                )
            {

                //
                // Call the procedure.
                //
                await this.ExecuteNonQueryAsync(cmd, false, cancellationToken)
                    .ConfigureAwait(false);

                var __r = ((Int32)cmd.Parameters["@pDeleted"].Value, (Int32)cmd.Parameters["@pFailedToDelete"].Value);



                return __r;

            }
        }

        #region Helper Etc


        /// <summary>
        /// Creates the command for deleting operationLog in the database specified by "cutOffDate".								
        ///							
        /// Deletes all operationLog where completedAt date is before cutOffDate. By default, only delete a subset, specified by "batchLimit".							
        /// </summary>
        /// <param name="cutOffDate">
        /// The argument for the cutOffDate.
        /// </param>
        /// <param name="batchSize">
        /// The argument for the batchSize.
        /// </param>
        /// <returns>
        /// The new command.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        private static SqlCommand CreateDeleteHistoricalCommand (
            DateTime cutOffDate,
            Int32 batchSize
            )
        {
            SqlCommand      c = null;

            try
            {
                //
                // Create the command.
                //
                c = DbCommandFactory.Create(DeleteHistoricalQuery);

                //
                // Prepare the SQL query as a command, defining all parameters (if there are any).
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Add("@pCutOffDate", SqlDbType.DateTime).Value = cutOffDate;
                c.Parameters.Add("@pBatchSize", SqlDbType.Int).Value = batchSize;
                c.Parameters.Add("@pDeleted", SqlDbType.Int).Direction = ParameterDirection.Output;
                c.Parameters.Add("@pFailedToDelete", SqlDbType.Int).Direction = ParameterDirection.Output;




                return c;

            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;

            }

        }
        #endregion

        #region Operational Metadata

        //
        // From OperationLogPersistManager.cs
        //
        //
        // Persist Class: OPERATIONLOG
        //
        private const string
            DeleteHistoricalQuery =

@"[Services].[OperationLogDeleteHistorical]";

        #endregion



        /// <summary>
        /// (Asynchronous) Operates on the objects selected using maximumCount, [type], [status], [ownerSid], [started] properties of instance.
        /// </summary>
        /// <param name="maxCount">
        /// The maximumCount property of the instance.
        /// </param>
        /// <param name="type">
        /// The [type] property of the instance.
        /// </param>
        /// <param name="status">
        /// The [status] property of the instance.
        /// </param>
        /// <param name="ownerSid">
        /// The [ownerSid] property of the instance.
        /// </param>
        /// <param name="from">
        /// The [started] from property of the instance.
        /// </param>
        /// <param name="to">
        /// The [started] to property of the instance.
        /// </param>
        /// <param name="cancellationToken">
        /// The propagated notification that operation should be canceled.
        /// </param>
        /// <returns>
        /// The (asynchronous) object containing the results returned from the storage.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal async Task<(IList<OperationLogAccessor> op, IList<OperationLogStepAccessor> step)>
        SelectByTypeStatusOwnerSidStartedAsync(
            Int32 maxCount,
            byte? type,
            byte? status,
            Byte[] ownerSid,
            DateTime? from,
            DateTime? to,
            CancellationToken           cancellationToken 
            )
        {
            Validation.ValidateNullableParameter(ownerSid, nameof(ownerSid), 68);


            using (
                SqlCommand                  cmd = CreateSelectByTypeStatusOwnerSidStartedCommand(maxCount, type, status, ownerSid, from, to)
                )
            {
                //
                // Execute the query and collect both result sets.
                //
                var __t = (await this.PopulateMultipleResultListAsync<OperationLogAccessor, OperationLogStepAccessor>(cmd, cancellationToken)
                    .ConfigureAwait(false)).ToValueTuple();



                return __t;

            }

        }



        /// <summary>
        /// Creates the command for selecting operationLog in database where all of the given criteria match.								
        ///							
        /// &lt;p&gt;Only returns maxCount records. To page the results call this method multiple times with the from/to values adjusted to the oldest returned record. &lt;/p&gt;							
        /// </summary>
        /// <param name="maxCount">
        /// The maximumCount property of the instance.
        /// </param>
        /// <param name="type">
        /// The [type] property of the instance.
        /// </param>
        /// <param name="status">
        /// The [status] property of the instance.
        /// </param>
        /// <param name="ownerSid">
        /// The [ownerSid] property of the instance.
        /// </param>
        /// <param name="from">
        /// The [started] from property of the instance.
        /// </param>
        /// <param name="to">
        /// The [started] to property of the instance.
        /// </param>
        /// <returns>
        /// The new command.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        private static SqlCommand CreateSelectByTypeStatusOwnerSidStartedCommand (
            Int32 maxCount,
            byte? type,
            byte? status,
            Byte[] ownerSid,
            DateTime? from,
            DateTime? to
            )
        {
            SqlCommand      c = null;

            try
            {
                //
                // Create the command.
                //
                c = DbCommandFactory.Create(SelectByTypeStatusOwnerSidStartedQuery);

                //
                // Prepare the SQL query as a command, defining all parameters (if there are any).
                c.CommandType = CommandType.Text;
                c.Parameters.Add("@pmaxCount", SqlDbType.Int).Value = maxCount;
                c.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = type == null ? (object)DBNull.Value : type;
                c.Parameters.Add("@pstatus", SqlDbType.TinyInt).Value = status == null ? (object)DBNull.Value : status;
                c.Parameters.Add("@pownerSid", SqlDbType.VarBinary, 68).Value = ownerSid ?? (object)DBNull.Value;
                c.Parameters.Add("@pfrom", SqlDbType.DateTime).Value = from == null ? (object)DBNull.Value : from;
                c.Parameters.Add("@pto", SqlDbType.DateTime).Value = to == null ? (object)DBNull.Value : to;




                return c;

            }
            catch (Exception)
            {
                if (c != null)
                {
                    c.Dispose();
                }

                throw;

            }

        }

        //
        // SelectByTypeStatusOwnerSidStarted (from OperationLogPersistManager.cs)
        //
        //
        // Persist Class: OPERATIONLOG
        //
        private const string
            SelectByTypeStatusOwnerSidStartedQuery =

@"DECLARE @log AS TABLE
(
    [id] [int] NOT NULL,
    [name] [nvarchar](100) NOT NULL,
    [type] [tinyint] NOT NULL,
    [status] [tinyint] NOT NULL,
    [ownerSid] [varbinary](68) NOT NULL,
    [started] [datetime] NOT NULL,
    [ended] [datetime] NULL,
    [summary] [nvarchar](MAX) NULL,
    [acknowledged] [bit] NOT NULL
);

INSERT INTO
    @log
SELECT TOP
    (@pmaxCount)
    [id],
    [name],
    [type],
    [status],
    [ownerSid],
    [started],
    [ended],
    [summary],
    [acknowledged]
FROM
    [Services].[OperationLog] 
WHERE
    [type] = ISNULL(@ptype, [type]) AND
    [status] = ISNULL(@pstatus, [status]) AND
    [ownerSid] = ISNULL(@pownerSid, [ownerSid]) AND
    ISNULL([started], N'1753-01-01T00:00:00.000') >= ISNULL(@pfrom, N'1753-01-01T00:00:00.000') AND
    ISNULL([started], N'9999-12-31T23:59:59.997') <= ISNULL(@pto, N'9999-12-31T23:59:59.997')
ORDER BY
    [started] DESC;


SELECT
    [id],
    [name],
    [type],
    [status],
    [ownerSid],
    [started],
    [ended],
    [summary],
    [acknowledged]
FROM @log;

SELECT
    steps.[id],
    steps.[operationLogId],
    steps.[parentId],
    steps.[sequence],
    steps.[name],
    steps.[status],
    steps.[started],
    steps.[ended],
    steps.[summary]
FROM
    [Services].[OperationLogStep] AS steps
INNER JOIN
    @log AS logs
ON
    steps.[operationLogId] = logs.[id]";

        #endregion

        #region Member Fields

        //
        // Table containing the accessed object(s).
        //
        private const string TableName = "[Services].[OperationLog]";

        //
        // Primary key(s).
        //
        private static readonly String[] _keyNames =
            {
            "id",
            };

        //
        // Column name(s).
        //
        private static readonly String[] _columnNames =
            {
            "name",
            "type",
            "status",
            "ownerSid",
            "started",
            "ended",
            "summary",
            "acknowledged",
            };

        #endregion
    }
}
