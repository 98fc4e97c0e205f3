namespace MELRERO.Data.Protect.SmartFilters.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    ///	Database persisting manager for SmartFilterRule.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterRulePersistManager : PersistManagerBase
    {
        #region Query
        private const string TableName = "[dbo].[SmartFilterRule]";
        private const string InsertObjectQuery = "INSERT INTO [dbo].[SmartFilterRule] ( [field], [searchText], [searchOperator], [smartFilterId] ) VALUES ( @pfield, @psearchText, @psearchOperator, @psmartFilterId ); SELECT @pid = SCOPE_IDENTITY();";

        static readonly string[] _keyNames = new string[] { "id" };
        static readonly string[] _columnNames = new string[] { "field", "searchText", "searchOperator", "smartFilterId" };

        private const string DeleteQuery = "[dbo].[SmartFilterRule_Delete]";

        #endregion

        internal SmartFilterRulePersistManager(Connection connection)
            : base(connection)
        {
        }

        #region Insert
        internal async Task<SmartFilterRuleAccessor> InsertObjectAsync(SmartFilterRuleAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        private static SqlCommand CreateInsertObjectCommand(SmartFilterRuleAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);

                cmd.CommandType = CommandType.Text;

                // @pid
                cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;

                // @pfield
                cmd.Parameters.Add("@pfield", SqlDbType.NVarChar, 50).Value = accessor._data.Field;

                // @psearchText
                cmd.Parameters.Add("@psearchText", SqlDbType.NVarChar, 100).Value = accessor._data.SearchText;

                // @psearchOperator
                cmd.Parameters.Add("@psearchOperator", SqlDbType.Int).Value = accessor._data.SearchOperator;

                // @psmartFilterId
                cmd.Parameters.Add("@psmartFilterId", SqlDbType.Int).Value = accessor._data.SmartFilterId;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
        #endregion

        #region Update

        internal async Task<SmartFilterRuleAccessor> UpdateObjectAsync(SmartFilterRuleKey key, SmartFilterRuleAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            using (var cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        private static SqlCommand CreateUpdateObjectCommand(SmartFilterRuleKey key, SmartFilterRuleAccessor accessor)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsFieldModified() == true)
                {
                    cmd.Parameters.Add("@pfield", SqlDbType.NVarChar, 50).Value = accessor._data.Field;
                }

                if (accessor.IsSearchTextModified() == true)
                {
                    cmd.Parameters.Add("@psearchText", SqlDbType.NVarChar, 100).Value = accessor._data.SearchText;
                }

                if (accessor.IsSearchOperatorModified() == true)
                {
                    cmd.Parameters.Add("@psearchOperator", SqlDbType.Int).Value = accessor._data.SearchOperator;
                }

                if (accessor.IsSmartFilterIdModified() == true)
                {
                    cmd.Parameters.Add("@psmartFilterId", SqlDbType.Int).Value = accessor._data.SmartFilterId;
                }

                // For the key columns, always add the parameter - used in where clause.
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
        #endregion

        internal async Task DeleteAsync(IdCollection idsToDelete, CancellationToken cancellationToken)
        {
            if (idsToDelete == null)
            {
                throw new ArgumentNullException("idsToDelete");
            }

            using (var cmd = CreateDeleteCommand(idsToDelete))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private static SqlCommand CreateDeleteCommand(IdCollection idsToDelete)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteQuery);

                cmd.CommandType = CommandType.StoredProcedure;

                var parameter = cmd.Parameters.Add(new SqlParameter("@pIdsToDelete", SqlDbType.Structured){ TypeName = "[dbo].[IdSelection]" });
                parameter.Value = idsToDelete;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
    }
}
