namespace MELRERO.Data.Services.Logging.DbAccess
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;
    #endregion

    //
    // PersistManager class sans events (from OperationLogStepPersistManager.cs)
    //
    [GeneratedCode(@"DbalGenerator", @"2.19.34467.0")]
    internal sealed class OperationLogStepPersistManager : PersistManagerBase
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogStepPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// The database connection.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34475.0")]
        internal OperationLogStepPersistManager (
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
    [Services].[OperationLogStep]
    (
    [operationLogId],
    [parentId],
    [sequence],
    [name],
    [status],
    [started],
    [ended],
    [summary]
    )
VALUES
    (
    @poperationLogId,
    @pparentId,
    @psequence,
    @pname,
    @pstatus,
    @pstarted,
    @pended,
    @psummary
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
            OperationLogStepAccessor        accessor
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
        internal async Task<OperationLogStepAccessor>
        InsertObjectAsync
        (
            OperationLogStepAccessor        accessor,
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
            OperationLogStepKey             key,
            OperationLogStepAccessor        accessor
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
        internal async Task<OperationLogStepAccessor>
        UpdateObjectAsync
        (
            OperationLogStepKey             key,
            OperationLogStepAccessor        accessor,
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
            OperationLogStepAccessor        accessor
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
                c.Parameters.Add("@poperationLogId", SqlDbType.Int).Value = accessor._data.OperationLogId;
                c.Parameters.Add("@pparentId", SqlDbType.Int).Value = accessor._data.ParentId == null ? (object)DBNull.Value : accessor._data.ParentId;
                c.Parameters.Add("@psequence", SqlDbType.SmallInt).Value = accessor._data.Sequence;
                c.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                c.Parameters.Add("@pstatus", SqlDbType.TinyInt).Value = accessor._data.Status;
                c.Parameters.Add("@pstarted", SqlDbType.DateTime).Value = accessor._data.Started;
                c.Parameters.Add("@pended", SqlDbType.DateTime).Value = accessor._data.Ended == null ? (object)DBNull.Value : accessor._data.Ended;
                c.Parameters.Add("@psummary", SqlDbType.NVarChar, -1).Value = accessor._data.Summary ?? (object)DBNull.Value;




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
            OperationLogStepKey             key,
            OperationLogStepAccessor        accessor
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
                if (accessor.IsOperationLogIdModified())
                {
                    c.Parameters.Add("@poperationLogId", SqlDbType.Int).Value = accessor._data.OperationLogId;
                }
                if (accessor.IsParentIdModified())
                {
                    c.Parameters.Add("@pparentId", SqlDbType.Int).Value = accessor._data.ParentId == null ? (object)DBNull.Value : accessor._data.ParentId;
                }
                if (accessor.IsSequenceModified())
                {
                    c.Parameters.Add("@psequence", SqlDbType.SmallInt).Value = accessor._data.Sequence;
                }
                if (accessor.IsNameModified())
                {
                    c.Parameters.Add("@pname", SqlDbType.NVarChar, 100).Value = accessor._data.Name;
                }
                if (accessor.IsStatusModified())
                {
                    c.Parameters.Add("@pstatus", SqlDbType.TinyInt).Value = accessor._data.Status;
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

        #region Member Fields

        //
        // Table containing the accessed object(s).
        //
        private const string TableName = "[Services].[OperationLogStep]";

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
            "operationLogId",
            "parentId",
            "sequence",
            "name",
            "status",
            "started",
            "ended",
            "summary",
            };

        #endregion
    }
}
