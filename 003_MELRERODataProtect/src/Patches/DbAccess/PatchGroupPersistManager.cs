namespace MELRERO.Data.Protect.Patches.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;

    using Diagnostics = System.Diagnostics;
    using Validation = MELRERO.Data.DbAccessLayer.Validation;
    
    /// <content>
    /// Defines the OMPatchGroupPersistManager class.
    /// </content>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchGroupPersistManager : PersistManagerBase
    {
        #region Constants and Fields

        /// <summary>
        /// Represents the adhoc query, which inserts OMPatchGroup object.
        /// </summary>
        private const string InsertObjectQuery = @"DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[PatchGroup] ( [pgrpName], [pgrpCreateDate], [pgrpUpdateDate], [pgrpCreatorName], [path] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @ppgrpName, @ppgrpCreateDate, @ppgrpUpdateDate, @ppgrpCreatorName, @ppath ) SELECT @pversion = ver FROM @t;; SELECT @ppgrpKey = SCOPE_IDENTITY();";

        /// <summary>
        /// Represents the stored procedure, which updates a specific OMPatchGroup object.
        /// </summary>
        private const string UpdateByIdQuery = "[dbo].[PatchGroup_UpdateById]";

        /// <summary>
        /// Represents the adhoc query, which deletes OMPatchGroup objects by PatchGroupKey.
        /// Will also delete the group's rows in ApprovedPatchPart whose parts are not referenced in TaskPolicyPart.
        /// </summary>
        private const string DeletePatchGroupDetailsByIdQuery = @"DELETE orphanedPartRef FROM [dbo].[ApprovedPatchPart] AS orphanedPartRef LEFT OUTER JOIN [dbo].[TaskPolicyPart] AS taskPart ON taskPart.[partId] = orphanedPartRef.[partId] WHERE taskPart.[taskId] IS NULL AND orphanedPartRef.[patchGroupId] = @ppgrpKey; DELETE FROM [dbo].[PatchGroupPatch] WHERE [patchGroupId] = @ppgrpKey; DELETE FROM [dbo].[PatchGroup] WHERE [pgrpKey] = @ppgrpKey;";
        /// <summary>
        /// Represents the adhoc query, which selects OMPatchGroup objects for a specific creator.
        /// </summary>
        private const string SelectPatchGroupsByUserQuery = @"SELECT [pgrpKey], [pgrpName], [pgrpCreateDate], [pgrpUpdateDate], [pgrpCreatorName], [version], [path] FROM [dbo].[PatchGroup] WHERE [pgrpCreatorName] = @pcreator OR @pcreator IS NULL";

        /// <summary>
        /// Represents the stored procedure, which selects details for OMPatchGroup objects for a specific creator and a specific Count.
        /// </summary>
        private const string SelectDetailsByUserPathIndexAndCountQuery = "[dbo].[PatchGroup_SelectByUserNamePathIndexAndCount]";

        /// <summary>
        /// Represents the adhoc query, which selects details for OMPatchGroup objects by Name.
        /// </summary>
        private const string SelectDetailsByNameQuery = @"SELECT pg.[pgrpKey], pg.[pgrpName], pg.[pgrpCreateDate], pg.[pgrpUpdateDate], pg.[pgrpCreatorName], pg.[version], pg.[path] FROM [dbo].[PatchGroup] AS pg WHERE pg.[pgrpName] = @pName; SELECT DISTINCT p.[patchID], p.[patchQNumbers], p.[patchBulletinID], p.[patchBulletinTitle], p.[patchType] as patchTypeId, p.[patchBulletinDate] FROM [dbo].[Patches] AS p INNER JOIN [dbo].[PatchGroupPatch] AS pgp ON pgp.[patchId] = p.[patchID] INNER JOIN [dbo].[PatchGroup] AS pg ON pg.[pgrpKey] = pgp.[patchGroupId] WHERE pg.[pgrpName] = @pName;";

        /// <summary>
        /// Represents the adhoc query, which selects details for OMPatchGroup objects by ScanTemplatePartId.
        /// </summary>
        private const string SelectDetailsByScanTemplatePartIdQuery = @"SELECT pg.[pgrpKey], pg.[pgrpName], pg.[pgrpCreateDate], pg.[pgrpUpdateDate], pg.[pgrpCreatorName], pg.[version], pg.[path] FROM [dbo].[PatchGroup] AS pg INNER JOIN [dbo].[LinkTemplatePatchGroups] AS ltpg ON ltpg.[tppgrpID] = pg.[pgrpKey] INNER JOIN [dbo].[ScanTemplates] AS st ON ltpg.[tpscantID] = st.[scantID] WHERE st.[partId] = @pScanTemplatePartId; SELECT pgp.[patchGroupId], pgp.[patchId] FROM [dbo].[PatchGroupPatch] AS pgp INNER JOIN [dbo].[LinkTemplatePatchGroups] AS ltpg ON ltpg.[tppgrpID] = pgp.[patchGroupId] INNER JOIN [dbo].[ScanTemplates] AS st ON ltpg.[tpscantID] = st.[scantID] WHERE st.[partId] = @pScanTemplatePartId; SELECT DISTINCT p.[patchID], p.[patchQNumbers], p.[patchBulletinID], p.[patchBulletinTitle], p.[patchType] as patchTypeId, p.[patchBulletinDate] FROM [dbo].[Patches] AS p INNER JOIN [dbo].[PatchGroupPatch] AS pgp ON p.[patchID] = pgp.[patchId] INNER JOIN [dbo].[LinkTemplatePatchGroups] AS ltpg ON ltpg.[tppgrpID] = pgp.[patchGroupId] INNER JOIN [dbo].[ScanTemplates] AS st ON ltpg.[tpscantID] = st.[scantID] WHERE st.[partId] = @pScanTemplatePartId";

        /// <summary>
        /// Represents the adhoc query to select patch groups and patches with matching ID
        /// </summary>
        private const string SelectPatchGroupAndRelatedPatchesQuery = @"SELECT [pgrpKey], [pgrpName], [pgrpCreateDate], [pgrpUpdateDate], [pgrpCreatorName], [version], [path] FROM [dbo].[PatchGroup] WHERE [pgrpKey] = @pId; SELECT DISTINCT p.[patchID], p.[patchQNumbers], p.[patchBulletinID], p.[patchBulletinTitle], p.[patchType] as patchTypeId, p.[patchBulletinDate] FROM [dbo].[Patches] AS p INNER JOIN [dbo].[PatchGroupPatch] AS pgp ON p.[patchID] = pgp.[patchId] INNER JOIN [dbo].[PatchGroup] AS pg ON pgp.[patchGroupId] = pg.[pgrpKey] WHERE pg.[pgrpKey] = @pId";
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref = "PatchGroupPersistManager" /> class.
        /// </summary>
        /// <param name="connection">The connection to the Data Access Layer.</param>
        internal PatchGroupPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a PatchGroup into the database and assigns the generated key and version.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        internal void InsertObject(PatchGroupAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, chkRowCount: true);

                // Fill up the auto-generated perperties.
                accessor._data.PgrpKey = (int)cmd.Parameters["@ppgrpKey"].Value;

                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        /// <summary>
        /// Creates command that inserts a PatchGroup object.
        /// </summary>
        /// <param name="accessor">Object that provides all the parameters values.</param>
        /// <returns>Command that inserts a PatchGroup object.</returns>
        private static SqlCommand CreateInsertObjectCommand(PatchGroupAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ppgrpKey", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@ppgrpName", SqlDbType.NVarChar, 255).Value = accessor._data.PgrpName;
                cmd.Parameters.Add("@ppgrpCreateDate", SqlDbType.DateTime).Value = accessor._data.PgrpCreateDate ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ppgrpUpdateDate", SqlDbType.DateTime).Value = accessor._data.PgrpUpdateDate ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ppgrpCreatorName", SqlDbType.NVarChar, 256).Value = accessor._data.PgrpCreatorName;
                cmd.Parameters.Add("@ppath", SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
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

        /// <summary>
        /// Update a PatchGroup from database
        /// </summary>
        /// <param name="accessor">PatchGroup accessor</param>
        /// <param name="version">version from UI</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Timestamp of End of Insert and affected row count, null in Timestamp if the version provided is not the latest version</returns>
        internal async Task<Tuple<byte[], int>> UpdateByIdAsync(PatchGroupAccessor accessor, byte[] version, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            using (SqlCommand cmd = CreateUpdateByIdCommand(accessor, version))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken: cancellationToken).ConfigureAwait(false);
                var timeStamp = cmd.Parameters["@pVersion"].Value is DBNull ? null : (byte[])cmd.Parameters["@pVersion"].Value;
                var affectedRowsCount = (int)cmd.Parameters["@pAffectedRows"].Value;
                return Tuple.Create(timeStamp, affectedRowsCount);
            }
        }

        /// <summary>
        /// Delete a PatchGroup by ID and all related records.
        /// </summary>
        /// <param name="pgrpKey">PatchGroup ID</param>
        internal void DeletePatchGroupDetailsById(int pgrpKey)
        {
            using (SqlCommand cmd = CreateDeletePatchGroupDetailsByIdCommand(pgrpKey))
            {
                ExecuteNonQuery(cmd, chkRowCount: true);
            }
        }

        /// <summary>
        /// Delete a PatchGroup by ID and all related records.
        /// </summary>
        /// <param name="pgrpKey">PatchGroup ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        internal async Task DeletePatchGroupDetailsByIdAsync(int pgrpKey, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeletePatchGroupDetailsByIdCommand(pgrpKey))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken: cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Select all Patch Groups by User
        /// </summary>
        /// <param name="creator">Creator Name</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>List of Patch Group objects</returns>
        internal async Task<IList<PatchGroupAccessor>> SelectPatchGroupsByUserAsync(string creator, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(creator, "creator", 256);
            using (SqlCommand cmd = CreateSelectPatchGroupsByUserCommand(creator))
            {
                return await PopulateListAsync<PatchGroupAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Select PatchGroup details by user name, path, index and count.
        /// </summary>
        /// <param name="count">Maximum number of records to return</param>
        /// <param name="startIndex">Start index</param>
        /// <param name="creatorName">Creator name</param>
        /// <param name="name">Patch group name. Use '%' character for multiple character wildcard and '_' character for single wildcard.</param>
        /// <param name="path">Path</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>List of patch groups, patch group patches, bulletins</returns>
        internal async Task<Tuple<IList<PatchGroupAccessor>, IList<PatchGroupPatchAccessor>, IList<BulletinKBAccessor>>> SelectDetailsByUserPathIndexAndCountAsync(int count, int? startIndex, string creatorName, string name, string path, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(creatorName, "creatorName", 256);
            Validation.ValidateNullableParameter(name, "name", 255);
            Validation.ValidateNullableParameter(path, "path", 500);
            using (SqlCommand cmd = CreateSelectDetailsByUserPathIndexAndCountCommand(count, startIndex, creatorName, name, path))
            {
                return await PopulateMultipleResultListAsync<PatchGroupAccessor, PatchGroupPatchAccessor, BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Select PatchGroup details by name.
        /// </summary>
        /// <param name="name">Patch group name.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>List of patch groups and bulletins</returns>
        internal async Task<Tuple<IList<PatchGroupAccessor>, IList<BulletinKBAccessor>>> SelectDetailsByNameAsync(string name, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(name, "name", 255);
            using (SqlCommand cmd = CreateSelectDetailsByNameCommand(name))
            {
                return await PopulateMultipleResultListAsync<PatchGroupAccessor, BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Select PatchGroup details by ScanTemplatePartId.
        /// </summary>
        /// <param name="scanTemplatePartId">ScanTemplate Part ID</param>
        /// <param name="cancellationToken">The cancellation token to monitor for cancellation request</param>
        /// <returns>List of patch groups, patch group patches, bulletins</returns>
        internal async Task<Tuple<IList<PatchGroupAccessor>, IList<PatchGroupPatchAccessor>, IList<BulletinKBAccessor>>> SelectDetailsByScanTemplatePartIdAsync(Guid scanTemplatePartId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectDetailsByScanTemplatePartIdCommand(scanTemplatePartId))
            {
                return await PopulateMultipleResultListAsync<PatchGroupAccessor, PatchGroupPatchAccessor, BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Select a patch group with all patches inside it
        /// </summary>
        /// <param name="id"> The unique identifer of the patch group</param>
        /// <param name="cancellationToken"> The cancellation token to monitor for cancellation requests</param>
        /// <returns> A patch group with all patches inside it</returns>
        internal async Task<Tuple<IList<PatchGroupAccessor>, IList<BulletinKBAccessor>>> SelectPatchGroupAndRelatedPatchesAsync(int id, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectPatchGroupAndRelatedPatchesCommand(id))
            {
                return await PopulateMultipleResultListAsync<PatchGroupAccessor, BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates command that updates a specific OMPatchGroup object by id.
        /// </summary>
        /// <param name="accessor">Object that provides all the parameters values.</param>
        /// <param name="version">version timestamp. </param>
        /// <returns>Command that updates the PatchGroup.</returns>
        private static SqlCommand CreateUpdateByIdCommand(PatchGroupAccessor accessor, byte[] version)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(UpdateByIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ppgrpKey", SqlDbType.Int).Value = accessor._data.PgrpKey;
                cmd.Parameters.Add("@ppgrpName", SqlDbType.NVarChar, 255).Value = accessor._data.PgrpName;
                cmd.Parameters.Add("@ppgrpCreatorName", SqlDbType.NVarChar, 256).Value = accessor._data.PgrpCreatorName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ppgrpUpdateDate", SqlDbType.DateTime).Value = accessor._data.PgrpUpdateDate ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)DBNull.Value;
                cmd.Parameters.Add(new SqlParameter("@pVersion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = version ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pAffectedRows", SqlDbType.Int).Direction = ParameterDirection.Output;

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

        /// <summary>
        /// Creates command that deletes PatchGroup by ID and all related records.
        /// </summary>
        /// <param name="pgrpKey">PatchGroup ID</param>
        private static SqlCommand CreateDeletePatchGroupDetailsByIdCommand(int pgrpKey)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeletePatchGroupDetailsByIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ppgrpKey", SqlDbType.Int).Value = pgrpKey;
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

        /// <summary>
        /// Creates command that selects all Patch Groups by User
        /// </summary>
        /// <param name="creator">Creator Name</param>
        private static SqlCommand CreateSelectPatchGroupsByUserCommand(string creator)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectPatchGroupsByUserQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pcreator", SqlDbType.NVarChar, 256).Value = creator ?? (object)DBNull.Value;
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

        /// <summary>
        /// Creates command that selects PatchGroup details by user name, path, index and count.
        /// </summary>
        /// <param name="count">Maximum number of records to return</param>
        /// <param name="startIndex">Start index</param>
        /// <param name="creatorName">Creator name</param>
        /// <param name="name">Patch group name. Use '%' character for multiple character wildcard and '_' character for single wildcard.</param>
        /// <param name="path">Path</param>
        private static SqlCommand CreateSelectDetailsByUserPathIndexAndCountCommand(int count, int? startIndex, string creatorName, string name, string path)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDetailsByUserPathIndexAndCountQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                cmd.Parameters.Add("@pStartIndex", SqlDbType.Int).Value = startIndex ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pCreatorName", SqlDbType.NVarChar, 256).Value = creatorName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pPath", SqlDbType.NVarChar, 500).Value = path ?? (object)DBNull.Value;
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

        /// <summary>
        /// Creates command that selects PatchGroup details by name.
        /// </summary>
        /// <param name="name">Patch group name.</param>
        private static SqlCommand CreateSelectDetailsByNameCommand(string name)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDetailsByNameQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name ?? (object)DBNull.Value;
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

        /// <summary>
        /// Creates command that selects PatchGroup details by ScanTemplatePartId.
        /// </summary>
        /// <param name="scanTemplatePartId">ScanTemplate Part ID</param>
        private static SqlCommand CreateSelectDetailsByScanTemplatePartIdCommand(Guid scanTemplatePartId)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectDetailsByScanTemplatePartIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pScanTemplatePartId", SqlDbType.UniqueIdentifier).Value = scanTemplatePartId;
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

        /// <summary>
        /// Creates command that selects a patch group and all the patches information inside
        /// </summary>
        /// <param name="id"> ID of a patch group </param>
        /// <returns> Command that selects a patch group and all the patches information inside </returns>
        private static SqlCommand CreateSelectPatchGroupAndRelatedPatchesCommand(int id)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectPatchGroupAndRelatedPatchesQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pId", SqlDbType.Int).Value = id;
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
    }
}
