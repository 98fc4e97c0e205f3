using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    #region ScanTemplatesPersistManager

    /// <summary>
    /// This class provides persistence methods for ScanTemplates.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanTemplatesPersistManager : MELRERO.Data.DbAccessLayer.PersistManagerBase
    {
        #region Members

        private const string TableName = "[dbo].[ScanTemplates]";
        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[ScanTemplates] ( [scantName], [scantDescription], [scantCreatorName], [scantFQFile], [scantHistoryType], [scantSystem], [scantTemp], [scantPatchesFilter], [scantPatchTypes], [scantPatchTypesFilter], [scantSystemCode], [partId], [softwareDistribution], [securityPatchesMask], [nonSecurityPatchesMask], [path], [maxThreadCount] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pscantName, @pscantDescription, @pscantCreatorName, @pscantFQFile, @pscantHistoryType, @pscantSystem, @pscantTemp, @pscantPatchesFilter, @pscantPatchTypes, @pscantPatchTypesFilter, @pscantSystemCode, @ppartId, @psoftwareDistribution, @psecurityPatchesMask, @pnonSecurityPatchesMask, @ppath, @pmaxThreadCount ); SELECT @pversion = ver FROM @t; SELECT @pscantID = SCOPE_IDENTITY();";
        private const string UpdateByPartIdQuery = "[dbo].[ScanTemplate_UpdateByPartId]";
        private const string DeleteByUidQuery = "[dbo].[ScanTemplate_DeleteByPartId]";
        private const string SelectByPartIdsQuery = "SELECT st.[scantID], st.[scantName], st.[scantDescription], st.[scantCreatorName], st.[scantFQFile], st.[scantHistoryType], st.[scantSystem], st.[scantTemp], st.[scantPatchesFilter], st.[scantPatchTypes], st.[scantPatchTypesFilter], st.[scantSystemCode], st.[partId], st.[version], st.[softwareDistribution], st.[securityPatchesMask], st.[nonSecurityPatchesMask], st.[path], st.[maxThreadCount] FROM [dbo].[ScanTemplates] AS st INNER JOIN @ppartIds AS toSelect ON toSelect.[Uid] = st.[partId];";
        private const string SelectAllQuery = "SELECT st.[scantID], st.[scantName], st.[scantDescription], st.[scantCreatorName], st.[scantFQFile], st.[scantHistoryType], st.[scantSystem], st.[scantTemp], st.[scantPatchesFilter], st.[scantPatchTypes], st.[scantPatchTypesFilter], st.[scantSystemCode], st.[partId], st.[version], st.[softwareDistribution], st.[securityPatchesMask], st.[nonSecurityPatchesMask], st.[path], st.[maxThreadCount] FROM [dbo].[ScanTemplates] AS st WHERE @pscantCreatorName IS NULL OR [scantCreatorName] = @pscantCreatorName OR [scantSystem] = 1;";
        private const string SelectByCreatorNameQuery = "SELECT [scantID], [scantName], [scantDescription], [scantCreatorName], [scantFQFile], [scantHistoryType], [scantSystem], [scantTemp], [scantPatchesFilter], [scantPatchTypes], [scantPatchTypesFilter], [scantSystemCode], [partId], [version], [softwareDistribution], [securityPatchesMask], [nonSecurityPatchesMask], [path], [maxThreadCount] FROM [dbo].[ScanTemplates] WHERE @pscantCreatorName IS NULL OR [scantCreatorName] = @pscantCreatorName OR [scantSystem] = 1;";
        private const string SelectByCreatorPathIndexAndCountQuery = "[dbo].[ScanTemplate_SelectByCreatorNamePathIndexAndCount]";
        private const string SelectByPatchGroupIdQuery = "SELECT st.[scantID], st.[scantName], st.[scantDescription], st.[scantCreatorName], st.[scantFQFile], st.[scantHistoryType], st.[scantSystem], st.[scantTemp], st.[scantPatchesFilter], st.[scantPatchTypes], st.[scantPatchTypesFilter], st.[scantSystemCode], st.[partId], st.[version], st.[softwareDistribution], st.[securityPatchesMask], st.[nonSecurityPatchesMask], st.[path], st.[maxThreadCount] FROM [dbo].[ScanTemplates] st LEFT JOIN [LinkTemplatePatchGroups] ltpg ON ltpg.[tpscantID] = st.[scantID] LEFT JOIN [PatchGroup] pg ON pg.[pgrpKey] = ltpg.[tppgrpID] WHERE pg.[pgrpKey] = @ppatchGroupId;";
        private const string SelectByScantIdsQuery = "SELECT [scantID], [scantName], [scantDescription], [scantCreatorName], [scantFQFile], [scantHistoryType], [scantSystem], [scantTemp], [scantPatchesFilter], [scantPatchTypes], [scantPatchTypesFilter], [scantSystemCode], [partId], [version], [softwareDistribution], [securityPatchesMask], [nonSecurityPatchesMask], [path], [maxThreadCount] FROM [dbo].[ScanTemplates] INNER JOIN @pscantID AS candidate ON candidate.[Id] = [scantID];";
        private const string SelectDetailsByTemplateIdsQuery = "SELECT [pgrpKey], [pgrpName], [pgrpCreateDate], [pgrpUpdateDate], [pgrpCreatorName], [version], [path] FROM [dbo].[PatchGroup]; SELECT linkEmail.[erecStID], linkEmail.[erecStscantID], linkEmail.[erecStemailrecID], linkEmail.[erecStReport] FROM [dbo].[LinkEmailRecScanTemplate] AS linkEmail INNER JOIN @pscanTemplateIds AS candidate ON candidate.[Id] = linkEmail.[erecStscantID]; SELECT [tpID], [tppgrpID], [tpscantID] FROM [dbo].[LinkTemplatePatchGroups] AS linkPatchGroup INNER JOIN @pscanTemplateIds AS candidate ON candidate.[Id] = linkPatchGroup.[tpscantID];";
        private const string SelectByNameQuery = "SELECT [scantID], [scantName], [scantDescription], [scantCreatorName], [scantFQFile], [scantHistoryType], [scantSystem], [scantTemp], [scantPatchesFilter], [scantPatchTypes], [scantPatchTypesFilter], [scantSystemCode], [partId], [version], [softwareDistribution], [securityPatchesMask], [nonSecurityPatchesMask], [path], [maxThreadCount] FROM [dbo].[ScanTemplates] WHERE [scantName] = @pName;";

        private static readonly string[] _keyNames = new string[] {
            "scantID" };
        private static readonly string[] _columnNames = new string[] {
            "scantName", "scantDescription", "scantCreatorName", "scantFQFile", "scantHistoryType", "scantSystem", "scantTemp", "scantPatchesFilter", "scantPatchTypes", "scantPatchTypesFilter", "scantSystemCode", "partId", "version", "softwareDistribution", "securityPatchesMask", "nonSecurityPatchesMask", "path", "maxThreadCount" };
        #endregion Members

        #region Constructors / Destructors

        /// <summary>
        /// Instantiates the manager
        /// </summary>
        /// <param name="connection">
        /// A database connection implementation.
        /// </param>
        internal ScanTemplatesPersistManager(MELRERO.Data.DbAccessLayer.Connection connection)
            : base(connection)
        {
        }

        #endregion Constructors / Destructors

        #region Methods

        #region InsertObject

        /// <summary>
        /// Inserts a new record intot the database.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        internal void InsertObject(ScanTemplatesAccessor accessor)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, chkRowCount: true);

                accessor._data.ScantID = (int)cmd.Parameters["@pscantID"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        private static SqlCommand CreateInsertObjectCommand(ScanTemplatesAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@pscantID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pscantName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantName;
                cmd.Parameters.Add("@pscantDescription", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantDescription ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.ScantCreatorName;
                cmd.Parameters.Add("@pscantFQFile", System.Data.SqlDbType.NVarChar, 4000).Value = accessor._data.ScantFQFile ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantHistoryType", System.Data.SqlDbType.TinyInt).Value = accessor._data.ScantHistoryType;
                cmd.Parameters.Add("@pscantSystem", System.Data.SqlDbType.Bit).Value = accessor._data.ScantSystem;
                cmd.Parameters.Add("@pscantTemp", System.Data.SqlDbType.Bit).Value = accessor._data.ScantTemp;
                cmd.Parameters.Add("@pscantPatchesFilter", System.Data.SqlDbType.Int).Value = (object)accessor._data.ScantPatchesFilter ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantPatchTypes", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypes ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantPatchTypesFilter", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypesFilter ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantSystemCode", System.Data.SqlDbType.NVarChar, 10).Value = accessor._data.ScantSystemCode ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@ppartId", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                cmd.Parameters.Add("@pversion", System.Data.SqlDbType.Timestamp).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@psoftwareDistribution", System.Data.SqlDbType.Bit).Value = accessor._data.SoftwareDistribution;
                cmd.Parameters.Add("@psecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.SecurityPatchesMask;
                cmd.Parameters.Add("@pnonSecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.NonSecurityPatchesMask;
                cmd.Parameters.Add("@ppath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pmaxThreadCount", System.Data.SqlDbType.Int).Value = (object)accessor._data.MaxThreadCount ?? (object)System.DBNull.Value;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion InsertObject

        #region UpdateObject

        /// <summary>
        /// Updates a database record from accessor object.
        /// </summary>
        /// <param name="key">The primary key object.</param>
        /// <param name="accessor">The data accessor.</param>
        internal void UpdateObject(ScanTemplatesKey key, ScanTemplatesAccessor accessor)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                ExecuteNonQuery(cmd, chkRowCount: true);

                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        private static SqlCommand CreateUpdateObjectCommand(ScanTemplatesKey key, ScanTemplatesAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 13));
                cmd.CommandType = System.Data.CommandType.Text;

                if (accessor.IsScantNameModified())
                    cmd.Parameters.Add("@pscantName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantName;
                if (accessor.IsScantDescriptionModified())
                    cmd.Parameters.Add("@pscantDescription", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantDescription ?? (object)System.DBNull.Value;
                if (accessor.IsScantCreatorNameModified())
                    cmd.Parameters.Add("@pscantCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.ScantCreatorName;
                if (accessor.IsScantFQFileModified())
                    cmd.Parameters.Add("@pscantFQFile", System.Data.SqlDbType.NVarChar, 4000).Value = accessor._data.ScantFQFile ?? (object)System.DBNull.Value;
                if (accessor.IsScantHistoryTypeModified())
                    cmd.Parameters.Add("@pscantHistoryType", System.Data.SqlDbType.TinyInt).Value = accessor._data.ScantHistoryType;
                if (accessor.IsScantSystemModified())
                    cmd.Parameters.Add("@pscantSystem", System.Data.SqlDbType.Bit).Value = accessor._data.ScantSystem;
                if (accessor.IsScantTempModified())
                    cmd.Parameters.Add("@pscantTemp", System.Data.SqlDbType.Bit).Value = accessor._data.ScantTemp;
                if (accessor.IsScantPatchesFilterModified())
                    cmd.Parameters.Add("@pscantPatchesFilter", System.Data.SqlDbType.Int).Value = (object)accessor._data.ScantPatchesFilter ?? (object)System.DBNull.Value;
                if (accessor.IsScantPatchTypesModified())
                    cmd.Parameters.Add("@pscantPatchTypes", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypes ?? (object)System.DBNull.Value;
                if (accessor.IsScantPatchTypesFilterModified())
                    cmd.Parameters.Add("@pscantPatchTypesFilter", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypesFilter ?? (object)System.DBNull.Value;
                if (accessor.IsScantSystemCodeModified())
                    cmd.Parameters.Add("@pscantSystemCode", System.Data.SqlDbType.NVarChar, 10).Value = accessor._data.ScantSystemCode ?? (object)System.DBNull.Value;
                if (accessor.IsPartIdModified())
                    cmd.Parameters.Add("@ppartId", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                if (accessor.IsSoftwareDistributionModified())
                    cmd.Parameters.Add("@psoftwareDistribution", System.Data.SqlDbType.Bit).Value = accessor._data.SoftwareDistribution;
                if (accessor.IsSecurityPatchesMaskModified())
                    cmd.Parameters.Add("@psecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.SecurityPatchesMask;
                if (accessor.IsNonSecurityPatchesMaskModified())
                    cmd.Parameters.Add("@pnonSecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.NonSecurityPatchesMask;
                if (accessor.IsPathModified())
                    cmd.Parameters.Add("@ppath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                if (accessor.IsMaxThreadCountModified())
                    cmd.Parameters.Add("@pmaxThreadCount", System.Data.SqlDbType.Int).Value = (object)accessor._data.MaxThreadCount ?? (object)System.DBNull.Value;

                cmd.Parameters.Add("@pscantID", System.Data.SqlDbType.Int).Value = key.ScantID;
                cmd.Parameters.Add(new SqlParameter("@pversion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Version;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion UpdateObject

        #region UpdateByPartId

        internal async Task<System.Tuple<ScanTemplatesAccessor, bool, int>> UpdateByPartIdAsync(ScanTemplatesAccessor accessor, MELRERO.Data.Services.IdTypeIncludeCollection patchProductFilters, MELRERO.Data.DbAccessLayer.IdCollection patchGroupIds, CancellationToken cancellationToken)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");
            if (patchProductFilters == null)
                throw new ArgumentNullException("patchProductFilters");
            if (patchGroupIds == null)
                throw new ArgumentNullException("patchGroupIds");

            using (SqlCommand cmd = CreateUpdateByPartIdCommand(accessor, patchProductFilters, patchGroupIds))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(false);

                accessor._data.ScantID = cmd.Parameters["@pscantID"].Value is System.DBNull ? (int?)null : (int)cmd.Parameters["@pscantID"].Value;
                accessor._data.Version = cmd.Parameters["@pversion"].Value is System.DBNull ? null : (byte[])cmd.Parameters["@pversion"].Value;
                var PIsSystem = (bool)cmd.Parameters["@pIsSystem"].Value;
                var PAffectedRows = (int)cmd.Parameters["@pAffectedRows"].Value;

                return System.Tuple.Create<ScanTemplatesAccessor, bool, int>(accessor, PIsSystem, PAffectedRows);
            }
        }

        private static SqlCommand CreateUpdateByPartIdCommand(ScanTemplatesAccessor accessor, MELRERO.Data.Services.IdTypeIncludeCollection patchProductFilters, MELRERO.Data.DbAccessLayer.IdCollection patchGroupIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(UpdateByPartIdQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pscantID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pscantName", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantName;
                cmd.Parameters.Add("@pscantDescription", System.Data.SqlDbType.NVarChar, 255).Value = accessor._data.ScantDescription ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = accessor._data.ScantCreatorName;
                cmd.Parameters.Add("@pscantFQFile", System.Data.SqlDbType.NVarChar, 4000).Value = accessor._data.ScantFQFile ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantHistoryType", System.Data.SqlDbType.TinyInt).Value = accessor._data.ScantHistoryType;
                cmd.Parameters.Add("@pscantSystem", System.Data.SqlDbType.Bit).Value = accessor._data.ScantSystem;
                cmd.Parameters.Add("@pscantTemp", System.Data.SqlDbType.Bit).Value = accessor._data.ScantTemp;
                cmd.Parameters.Add("@pscantPatchesFilter", System.Data.SqlDbType.Int).Value = (object)accessor._data.ScantPatchesFilter ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantPatchTypes", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypes ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantPatchTypesFilter", System.Data.SqlDbType.SmallInt).Value = (object)accessor._data.ScantPatchTypesFilter ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pscantSystemCode", System.Data.SqlDbType.NVarChar, 10).Value = accessor._data.ScantSystemCode ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@ppartId", System.Data.SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                cmd.Parameters.Add("@pversion", System.Data.SqlDbType.Timestamp).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@psoftwareDistribution", System.Data.SqlDbType.Bit).Value = accessor._data.SoftwareDistribution;
                cmd.Parameters.Add("@psecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.SecurityPatchesMask;
                cmd.Parameters.Add("@pnonSecurityPatchesMask", System.Data.SqlDbType.SmallInt).Value = accessor._data.NonSecurityPatchesMask;
                cmd.Parameters.Add("@ppath", System.Data.SqlDbType.NVarChar, 500).Value = accessor._data.Path ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pmaxThreadCount", System.Data.SqlDbType.Int).Value = (object)accessor._data.MaxThreadCount ?? (object)System.DBNull.Value;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pPatchProductFilters", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdTypeIncludeCollection]" }).Value = patchProductFilters.Count == 0 ? null : patchProductFilters;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pPatchGroupIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = patchGroupIds.Count == 0 ? null : patchGroupIds;
                cmd.Parameters.Add("@pIsSystem", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pAffectedRows", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion UpdateByPartId

        #region DeleteByUid

        internal async Task<System.Tuple<bool, bool, bool>> DeleteByUidAsync(Guid partId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateDeleteByUidCommand(partId))
            {
                await ExecuteNonQueryAsync(cmd, chkRowCount: true, cancellationToken: cancellationToken).ConfigureAwait(false);

                var PTemplateExists = (bool)cmd.Parameters["@pTemplateExists"].Value;
                var PIsInUse = (bool)cmd.Parameters["@pIsInUse"].Value;
                var PIsReadOnly = (bool)cmd.Parameters["@pIsReadOnly"].Value;

                return System.Tuple.Create<bool, bool, bool>(PTemplateExists, PIsInUse, PIsReadOnly);
            }
        }

        private static SqlCommand CreateDeleteByUidCommand(Guid partId)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(DeleteByUidQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pPartId", System.Data.SqlDbType.UniqueIdentifier).Value = partId;
                cmd.Parameters.Add("@pTemplateExists", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pIsInUse", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@pIsReadOnly", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion DeleteByUid

        #region SelectByPartIds

        /// <summary>
        /// Reads a collection of rows from the database and converts them to an accessor.
        /// </summary>
        /// <param name="partIds">The collection of part ids to return.</param>
        /// <returns>
        /// An accessor.
        /// </returns>
        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectByPartIdsAsync(MELRERO.Data.DbAccessLayer.UidCollection partIds, CancellationToken cancellationToken)
        {
            if (partIds == null)
                throw new ArgumentNullException("partIds");

            using (SqlCommand cmd = CreateSelectByPartIdsCommand(partIds))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByPartIdsCommand(MELRERO.Data.DbAccessLayer.UidCollection partIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByPartIdsQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ppartIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" }).Value = partIds;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByPartIds

        #region SelectAll

        /// <summary>
        /// Reads all rows from the database and converts them to an accessor.
        /// </summary>
        /// <param name="scantCreatorName">The scant creator's name.</param>
        /// <returns>
        /// An accessor.
        /// </returns>
        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectAllAsync(string scantCreatorName, CancellationToken cancellationToken)
        {
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(scantCreatorName, "scantCreatorName", 256);

            using (SqlCommand cmd = CreateSelectAllCommand(scantCreatorName))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectAllCommand(string scantCreatorName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@pscantCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = scantCreatorName ?? (object)System.DBNull.Value;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectAll

        #region SelectByCreatorName

        /// <summary>
        /// Reads all rows from the database and converts them to an accessor.
        /// </summary>
        /// <param name="scantCreatorName">The scant creator's name.</param>
        /// <returns>
        /// An accessor.
        /// </returns>
        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectByCreatorNameAsync(string scantCreatorName, CancellationToken cancellationToken)
        {
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(scantCreatorName, "scantCreatorName", 256);

            using (SqlCommand cmd = CreateSelectByCreatorNameCommand(scantCreatorName))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByCreatorNameCommand(string scantCreatorName)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByCreatorNameQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@pscantCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = scantCreatorName ?? (object)System.DBNull.Value;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByCreatorName

        #region SelectByCreatorPathIndexAndCount

        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectByCreatorPathIndexAndCountAsync(int count, int? startIndex, string creatorName, string name, string path, CancellationToken cancellationToken)
        {
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(creatorName, "creatorName", 256);
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(name, "name", 255);
            MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(path, "path", 500);

            using (SqlCommand cmd = CreateSelectByCreatorPathIndexAndCountCommand(count, startIndex, creatorName, name, path))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByCreatorPathIndexAndCountCommand(int count, int? startIndex, string creatorName, string name, string path)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByCreatorPathIndexAndCountQuery);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.Add("@pCount", System.Data.SqlDbType.Int).Value = count;
                cmd.Parameters.Add("@pStartIndex", System.Data.SqlDbType.Int).Value = (object)startIndex ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pCreatorName", System.Data.SqlDbType.NVarChar, 256).Value = creatorName ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = name ?? (object)System.DBNull.Value;
                cmd.Parameters.Add("@pPath", System.Data.SqlDbType.NVarChar, 500).Value = path ?? (object)System.DBNull.Value;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByCreatorPathIndexAndCount

        #region SelectByPatchGroupId

        /// <summary>
        /// Reads all rows from the database and converts them to an accessor.
        /// </summary>
        /// <param name="patchGroupId">The patch group id.</param>
        /// <returns>
        /// An accessor.
        /// </returns>
        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectByPatchGroupIdAsync(int patchGroupId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByPatchGroupIdCommand(patchGroupId))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByPatchGroupIdCommand(int patchGroupId)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByPatchGroupIdQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@ppatchGroupId", System.Data.SqlDbType.Int).Value = patchGroupId;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByPatchGroupId

        #region SelectByScantIds

        /// <summary>
        /// Reads a collection of rows from the database and converts them to an accessor.
        /// </summary>
        /// <param name="scantID">The collection of scantID to return.</param>
        /// <returns>
        /// An accessor.
        /// </returns>
        internal async Task<System.Collections.Generic.IList<ScanTemplatesAccessor>> SelectByScantIdsAsync(MELRERO.Data.DbAccessLayer.IdCollection scantID, CancellationToken cancellationToken)
        {
            if (scantID == null)
                throw new ArgumentNullException("scantID");

            using (SqlCommand cmd = CreateSelectByScantIdsCommand(scantID))
            {
                return await PopulateListAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByScantIdsCommand(MELRERO.Data.DbAccessLayer.IdCollection scantID)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByScantIdsQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pscantID", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = scantID;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByScantIds

        #region SelectDetailsByTemplateIds

        internal async Task<System.Tuple<System.Collections.Generic.IList<MELRERO.Data.Protect.Patches.DbAccess.PatchGroupAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Emails.DbAccess.LinkEmailRecScanTemplateAccessor>, System.Collections.Generic.IList<MELRERO.Data.Protect.Patches.DbAccess.LinkTemplatePatchGroupsAccessor>>> SelectDetailsByTemplateIdsAsync(MELRERO.Data.DbAccessLayer.IdCollection scanTemplateIds, CancellationToken cancellationToken)
        {
            if (scanTemplateIds == null)
                throw new ArgumentNullException("scanTemplateIds");

            using (SqlCommand cmd = CreateSelectDetailsByTemplateIdsCommand(scanTemplateIds))
            {
                return await PopulateMultipleResultListAsync<MELRERO.Data.Protect.Patches.DbAccess.PatchGroupAccessor, MELRERO.Data.Protect.Emails.DbAccess.LinkEmailRecScanTemplateAccessor, MELRERO.Data.Protect.Patches.DbAccess.LinkTemplatePatchGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectDetailsByTemplateIdsCommand(MELRERO.Data.DbAccessLayer.IdCollection scanTemplateIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectDetailsByTemplateIdsQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pscanTemplateIds", System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = scanTemplateIds;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectDetailsByTemplateIds

        #region SelectByName

        /// <summary>
        /// Reads an object from the database and converts them to aan accessor.
        /// </summary>
        /// <param name="name">the template scan name.</param>
        /// <returns>An accessor.</returns>
        internal async Task<ScanTemplatesAccessor> SelectByNameAsync(string name, CancellationToken cancellationToken)
        {
            MELRERO.Data.DbAccessLayer.Validation.ValidateParameter(name, "name", 255);

            using (SqlCommand cmd = CreateSelectByNameCommand(name))
            {
                return await PopulateObjectAsync<ScanTemplatesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByNameCommand(string name)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByNameQuery);
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.Parameters.Add("@pName", System.Data.SqlDbType.NVarChar, 255).Value = name;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion SelectByName

        #endregion Methods
    }

    #endregion ScanTemplatesPersistManager
}
