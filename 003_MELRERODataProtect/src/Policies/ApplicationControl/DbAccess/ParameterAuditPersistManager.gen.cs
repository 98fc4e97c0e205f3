namespace MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationVersionPersistManager : MELRERO.Data.DbAccessLayer.PersistManagerBase
    {
        private const string SelectObjectQuery = "SELECT [Id], [Blob], [ConfigurationVersion], [Comment], [Description], [IsEventCollectionEnabled], [LastModifiedTime], [LastModifiedUser], [SchemaVersion], [ACConfigurationId], [RowVersion] FROM [ApplicationControl].[ACConfigurationVersion] WHERE [Id] = @pId";
        private const string DeleteQuery = "[ApplicationControl].[ACConfigurationVersion_Delete]";
        private const string InsertOrUpdateQuery = "[ApplicationControl].[ACConfigurationVersion_InsertOrUpdate]";
        private const string SelectAllVersionsByACConfigurationIdQuery = "[ApplicationControl].[ACConfigurationVersion_SelectAllVersionsByACConfigurationId]";
        private const string SelectLatestVersionByACConfigurationIdQuery = "[ApplicationControl].[ACConfigurationVersion_SelectLatestVersionByACConfigurationId]";

        internal ACConfigurationVersionPersistManager(MELRERO.Data.DbAccessLayer.Connection connection) : base(connection)
        {
        }

        internal async System.Threading.Tasks.Task<ACConfigurationVersionAccessor> SelectObjectAsync(ACConfigurationVersionKey key, System.Threading.CancellationToken cancellationToken)
        {
            if (key is null)
            {
                throw new System.ArgumentNullException(nameof(key));
            }
            using (System.Data.SqlClient.SqlCommand cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<ACConfigurationVersionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectObjectCommand(ACConfigurationVersionKey key)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = key.Id;
                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async System.Threading.Tasks.Task DeleteAsync(MELRERO.Data.DbAccessLayer.IdCollection aCVersionIds, System.Threading.CancellationToken cancellationToken)
        {
            if (aCVersionIds is null)
            {
                throw new System.ArgumentNullException(nameof(aCVersionIds));
            }
            using (System.Data.SqlClient.SqlCommand cmd = CreateDeleteCommand(aCVersionIds))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateDeleteCommand(MELRERO.Data.DbAccessLayer.IdCollection aCVersionIds)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(DeleteQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pACVersionIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = aCVersionIds;
                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async System.Threading.Tasks.Task<System.Tuple<ACConfigurationVersionAccessor, bool, bool>> InsertOrUpdateAsync(ACConfigurationVersionAccessor accessor, System.Threading.CancellationToken cancellationToken)
        {
            if (accessor is null)
            {
                throw new System.ArgumentNullException(nameof(accessor));
            }
            PrepareInsert(accessor);
            using (System.Data.SqlClient.SqlCommand cmd = CreateInsertOrUpdateCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (int)cmd.Parameters["@pId"].Value;
                bool retVal_StaleData = (bool)cmd.Parameters["@pStaleData"].Value;
                bool retVal_NoRowsAffected = (bool)cmd.Parameters["@pNoRowsAffected"].Value;
                accessor._data.RowVersion = cmd.Parameters["@pRowVersion"].Value is System.DBNull ? null : (byte[])cmd.Parameters["@pRowVersion"].Value;
                return new(accessor, retVal_StaleData, retVal_NoRowsAffected);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateInsertOrUpdateCommand(ACConfigurationVersionAccessor accessor)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(InsertOrUpdateQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pId", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Id;
                cmd.Parameters.Add("@pBlob", System.Data.SqlDbType.VarBinary, -1).Value = accessor._data.Blob;
                cmd.Parameters.Add("@pComment", System.Data.SqlDbType.NVarChar, 255).Value = (object)accessor._data.Comment ?? System.DBNull.Value;
                cmd.Parameters.Add("@pDescription", System.Data.SqlDbType.NVarChar, 255).Value = (object)accessor._data.Description ?? System.DBNull.Value;
                cmd.Parameters.Add("@pIsEventCollectionEnabled", System.Data.SqlDbType.Bit).Value = accessor._data.IsEventCollectionEnabled;
                cmd.Parameters.Add("@pLastModifiedTime", System.Data.SqlDbType.DateTime2).Value = accessor._data.LastModifiedTime;
                cmd.Parameters.Add("@pLastModifiedUser", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.LastModifiedUser;
                cmd.Parameters.Add("@pSchemaVersion", System.Data.SqlDbType.NVarChar, 43).Value = accessor._data.SchemaVersion;
                cmd.Parameters.Add("@pACConfigurationId", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.ACConfigurationId;
                cmd.Parameters.Add("@pStaleData", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pNoRowsAffected", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pRowVersion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = (object)accessor._data.RowVersion ?? System.DBNull.Value;
                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async System.Threading.Tasks.Task<System.Collections.Generic.IList<ACConfigurationVersionAccessor>> SelectAllVersionsByACConfigurationIdAsync(System.Guid aCConfigurationId, System.Threading.CancellationToken cancellationToken)
        {
            using (System.Data.SqlClient.SqlCommand cmd = CreateSelectAllVersionsByACConfigurationIdCommand(aCConfigurationId))
            {
                return await PopulateListAsync<ACConfigurationVersionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectAllVersionsByACConfigurationIdCommand(System.Guid aCConfigurationId)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectAllVersionsByACConfigurationIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@pACConfigurationId", System.Data.SqlDbType.UniqueIdentifier).Value = aCConfigurationId;
                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async System.Threading.Tasks.Task<ACConfigurationVersionAccessor> SelectLatestVersionByACConfigurationIdAsync(System.Guid aCConfigurationId, System.Threading.CancellationToken cancellationToken)
        {
            using (System.Data.SqlClient.SqlCommand cmd = CreateSelectLatestVersionByACConfigurationIdCommand(aCConfigurationId))
            {
                return await PopulateObjectAsync<ACConfigurationVersionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectLatestVersionByACConfigurationIdCommand(System.Guid aCConfigurationId)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectLatestVersionByACConfigurationIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@pACConfigurationId", System.Data.SqlDbType.UniqueIdentifier).Value = aCConfigurationId;
                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    }
}
