#pragma warning disable 1591

namespace MELRERO.Data.Protect.Nix.DbAccess {

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.DbAccess;

    /// <summary>
    /// Manager to query database to CRUD PatchGroup objects.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class PatchGroupPersistManager : PersistManagerBase {

        #region Constants
        private const string TableName = "[Nix].[PatchGroup]";
        private const string UpdateByIdQuery = "[Nix].[PatchGroup_UpdateById]";
        private const string DeleteByIdQuery = "[Nix].[PatchGroup_Delete]";
        private const string InsertOrUpdateQuery = "[Nix].[PatchGroup_InsertOrUpdate]";
        private const string SelectConfigurationNamesByPatchGroupIdQuery = "[Nix].[PatchGroup_SelectConfigurationNamesByPatchGroupId]";
        private const string SelectByIdQuery = "[Nix].[PatchGroup_SelectById]";
        private const string SelectByUserAndPathQuery = "[Nix].[PatchGroup_SelectByUserAndPath]";

        private static readonly string[] _keyNames = new[] { "Id" };
        private static readonly string[] _columnNames = new[] { "Name", "CreatedBy", "Path", "Version" };
        #endregion

        #region Constructors
        internal PatchGroupPersistManager(Connection connection) : base(connection)
        {

        }
        #endregion

        #region Public functions

        internal async Task<PatchGroupAccessor> UpdateObjectAsync(PatchGroupKey key, PatchGroupAccessor accessor, CancellationToken cancellationToken)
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
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Version = (byte[])cmd.Parameters["@pVersion"].Value;
            }

            PostInsertUpdate(accessor);

            return accessor;
        }

        private static System.Data.SqlClient.SqlCommand CreateUpdateObjectCommand(PatchGroupKey key, PatchGroupAccessor accessor)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 4));
                cmd.CommandType = System.Data.CommandType.Text;

                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                }
                if (accessor.IsCreatedByModified())
                {
                    cmd.Parameters.Add("@pCreatedBy", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy;
                }
                if (accessor.IsPathModified())
                {
                    cmd.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                }

                cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = key.Id;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pVersion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Version;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(byte[] Version, int AffectedRows)> UpdateByIdAsync(PatchGroupAccessor accessor, byte[] version, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            using (var cmd = CreateUpdateByIdCommand(accessor, version))
            {
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                var _versionValue = cmd.Parameters["@pVersion"].Value is DBNull ? null : (byte[])cmd.Parameters["@pVersion"].Value;
                var _affectedRowsValue = (Int32)cmd.Parameters["@pAffectedRows"].Value;
                return (_versionValue, _affectedRowsValue);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateUpdateByIdCommand(PatchGroupAccessor accessor, byte[] version)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateByIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = accessor._data.Id;
                cmd.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                cmd.Parameters.Add("@pCreatedBy", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pVersion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = version ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pAffectedRows", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
        internal void DeleteById(int id)
        {
            using (var cmd = CreateDeleteByIdCommand(id))
            {
                this.ExecuteNonQuery(cmd, true);
            }
        }
        internal async Task DeleteByIdAsync(int id, CancellationToken cancellationToken)
        {
            using (var cmd = CreateDeleteByIdCommand(id))
            {
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateDeleteByIdCommand(int id)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = id;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(PatchGroupAccessor accessor, bool StaleData, bool NoRowsAffected)> InsertOrUpdateAsync(PatchGroupAccessor accessor, IEnumerable<MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor> patchGroupItemsToMerge, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            if (patchGroupItemsToMerge == null)
            {
                throw new ArgumentNullException("patchGroupItemsToMerge");
            }

            PrepareInsert(accessor);
            using (var cmd = CreateInsertOrUpdateCommand(accessor, patchGroupItemsToMerge))
            {
                await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Id = (Int32)cmd.Parameters["@pId"].Value;
                accessor._data.Version = cmd.Parameters["@pVersion"].Value is DBNull ? null : (byte[])cmd.Parameters["@pVersion"].Value;
                var _staleDataValue = (bool)cmd.Parameters["@pStaleData"].Value;
                var _noRowsAffectedValue = (bool)cmd.Parameters["@pNoRowsAffected"].Value;
                PostInsertUpdate(accessor);
                return (accessor, _staleDataValue, _noRowsAffectedValue);
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateInsertOrUpdateCommand(PatchGroupAccessor accessor, IEnumerable<MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor> patchGroupItemsToMerge)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertOrUpdateQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pId", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Id;
                cmd.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                cmd.Parameters.Add("@pCreatedBy", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.CreatedBy;
                cmd.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pVersion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Version ?? (object)System.DBNull.Value;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pPatchGroupItemsToMerge", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdUidSelection]" }).Value = patchGroupItemsToMerge.Any() ? patchGroupItemsToMerge.Select(acc => acc.ToSqlDataRecord()) : null;
                cmd.Parameters.Add("@pStaleData", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pNoRowsAffected", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(IList<MELRERO.Data.Protect.DbAccess.NCharSelectionAccessor> _configurationNameAccessors, IList<MELRERO.Data.Protect.DbAccess.NCharSelectionAccessor> _patchScanConfigurationNameAccessors)> SelectConfigurationNamesByPatchGroupIdAsync(Int32 patchGroupId, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectConfigurationNamesByPatchGroupIdCommand(patchGroupId))
            {
                return (await this.PopulateMultipleResultListAsync<MELRERO.Data.Protect.DbAccess.NCharSelectionAccessor, MELRERO.Data.Protect.DbAccess.NCharSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectConfigurationNamesByPatchGroupIdCommand(Int32 patchGroupId)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectConfigurationNamesByPatchGroupIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pPatchGroupId", System.Data.SqlDbType.Int).Value = patchGroupId;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(IList<PatchGroupAccessor> _accessors, IList<MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor> _selectedItems)> SelectByIdAsync(Int32 id, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByIdCommand(id))
            {
                return (await this.PopulateMultipleResultListAsync<PatchGroupAccessor, MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectByIdCommand(Int32 id)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pId", System.Data.SqlDbType.Int).Value = id;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(IList<PatchGroupAccessor> _accessors, IList<MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor> _selectedItems)> SelectByUserAndPathAsync(String createdBy, String path, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(createdBy, "createdBy", 256);
            Validation.ValidateNullableParameter(path, "path", 500);

            using (var cmd = CreateSelectByUserAndPathCommand(createdBy, path))
            {
                return (await this.PopulateMultipleResultListAsync<PatchGroupAccessor, MELRERO.Data.Protect.DbAccess.IdUidSelectionAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectByUserAndPathCommand(String createdBy, String path)
        {
            System.Data.SqlClient.SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByUserAndPathQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pCreatedBy", System.Data.SqlDbType.NVarChar, 256).Value = createdBy ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = path ?? (object)System.DBNull.Value;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
        #endregion
    } // PatchGroupPersistManager

} // MELRERO.Data.Protect.Nix.DbAccess
