using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    /// <summary>
    /// This is a database type class. Its functions are (not limited to) inserting, updating,
    /// deleting and performing selects in a database.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetScanTemplatesPersistManager : PersistManagerBase
    {
        /// <summary>
        /// SQL table name, or view on which a certain operation is to be performed.
        /// </summary>
        private const string TableName = "[dbo].[AssetScanTemplates]";
        
        /// <summary>
        /// Contains comma delimited column names of the primary keys. Used for CUD operations.
        /// </summary>
        private static readonly string[] _keyNames = new string[]
        {
            "id"
        };

        /// <summary>
        /// Contains comma delimited column names.
        /// </summary>
        private static readonly string[] _columnNames = new string[]
        {
            "name",
            "description",
            "creatorName",
            "softwareScan",
            "hardwareScan",
            "scanAllHardware",
            "partId",
            "version"
        };

        /// <summary>
        /// Primary constructor.
        /// </summary>
        internal AssetScanTemplatesPersistManager(Connection connection) 
            : base(connection)
        {
        }

        /// <summary>
        /// Calls a database insert operation to insert an instance of accessor's class as a row in SQL.
        /// </summary>
        internal void InsertObject(AssetScanTemplatesAccessor accessor)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);

                // Assign out parameters to accessor values.
                accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }
		
		/// <summary>
        /// Calls a database update operation with the modifications saved.
        /// </summary>
        internal void UpdateObject(AssetScanTemplatesKey key, AssetScanTemplatesAccessor accessor)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                ExecuteNonQuery(cmd, true);

                // Assign out parameters to accessor values.
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

			PostInsertUpdate(accessor);
        }

        /// <summary>
        /// Creates and returns the SqlCommand instance to be used by the calling method.
        /// </summary>
        private static SqlCommand CreateInsertObjectCommand(AssetScanTemplatesAccessor accessor)
        {
			const string query =
@"DECLARE @t TABLE(ver [BINARY](8)); INSERT INTO [dbo].[AssetScanTemplates] ( [name], [description], [creatorName], [softwareScan], [hardwareScan], [scanAllHardware], [partId] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @pname, @pdescription, @pcreatorName, @psoftwareScan, @phardwareScan, @pscanAllHardware, @ppartId ); SELECT @pversion = ver FROM @t; SELECT @pid = SCOPE_IDENTITY();";

            SqlCommand command = null;
            try
            {
				command = DbCommandFactory.Create(query);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                command.Parameters.Add("@pdescription", SqlDbType.NVarChar, 255).Value = accessor._data.Description ?? (object)DBNull.Value;
                command.Parameters.Add("@pcreatorName", SqlDbType.NVarChar, 256).Value = accessor._data.CreatorName;
                command.Parameters.Add("@psoftwareScan", SqlDbType.Bit).Value = accessor._data.SoftwareScan;
                command.Parameters.Add("@phardwareScan", SqlDbType.Bit).Value = accessor._data.HardwareScan;
                command.Parameters.Add("@pscanAllHardware", SqlDbType.Bit).Value = accessor._data.ScanAllHardware;
                command.Parameters.Add("@ppartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;
                command.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;

                return command;
            }
            catch (Exception)
            {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }
		
		/// <summary>
        /// Creates and returns the SqlCommand instance to be used by the calling method.
        /// </summary>
        private static SqlCommand CreateUpdateObjectCommand(AssetScanTemplatesKey key, AssetScanTemplatesAccessor accessor)
        {
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName,
					_keyNames, _columnNames, 8));
                command.CommandType = CommandType.Text;

                if (accessor.IsNameModified())
                    command.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;

                if (accessor.IsDescriptionModified())
                    command.Parameters.Add("@pdescription", SqlDbType.NVarChar, 255).Value = accessor._data.Description ?? (object)DBNull.Value;

                if (accessor.IsCreatorNameModified())
                    command.Parameters.Add("@pcreatorName", SqlDbType.NVarChar, 256).Value = accessor._data.CreatorName;

                if (accessor.IsSoftwareScanModified())
                    command.Parameters.Add("@psoftwareScan", SqlDbType.Bit).Value = accessor._data.SoftwareScan;

                if (accessor.IsHardwareScanModified())
                    command.Parameters.Add("@phardwareScan", SqlDbType.Bit).Value = accessor._data.HardwareScan;

                if (accessor.IsScanAllHardwareModified())
                    command.Parameters.Add("@pscanAllHardware", SqlDbType.Bit).Value = accessor._data.ScanAllHardware;

                if (accessor.IsPartIdModified())
                    command.Parameters.Add("@ppartId", SqlDbType.UniqueIdentifier).Value = accessor._data.PartId;

                command.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                command.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version;

                return command;
            }
            catch (Exception)
            {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }
        
        internal async Task<Tuple<bool, bool, bool>> DeleteByPartIdAsync(Guid partId, CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateDeleteByPartIdCommand(partId))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                var templateExists = (bool)cmd.Parameters["@pTemplateExists"].Value;
                var isInUse = (bool)cmd.Parameters["@pIsInUse"].Value;
                var isReadOnly = (bool)cmd.Parameters["@pIsReadOnly"].Value;
                return Tuple.Create(templateExists, isInUse, isReadOnly);
			}
		}

		private static SqlCommand CreateDeleteByPartIdCommand(Guid partId)
        {
            const string query = "[dbo].[AssetScanTemplate_DeleteByPartId]";

            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(query);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@pPartId", SqlDbType.UniqueIdentifier).Value = partId;
                command.Parameters.Add("@pTemplateExists", SqlDbType.Bit).Direction = ParameterDirection.Output;
                command.Parameters.Add("@pIsInUse", SqlDbType.Bit).Direction = ParameterDirection.Output;
                command.Parameters.Add("@pIsReadOnly", SqlDbType.Bit).Direction = ParameterDirection.Output;

                return command;
            }
            catch (Exception)
            {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }


        internal async Task<Tuple<IList<AssetScanTemplatesAccessor>, IList<AssetScanTemplateCategoryAccessor>, IList<EventSubscriptionAccessor>>> SelectByCreatorNameIndexAndCountAsync(int count, int? startId, string creatorName, string templateName, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(creatorName, "creatorName", AssetScanTemplatesAccessor.CreatorNameLength);
            Validation.ValidateNullableParameter(templateName, "templateName", AssetScanTemplatesAccessor.NameLength);

			using (SqlCommand cmd = CreateSelectByCreatorNameIndexAndCountCommand(count, startId, creatorName, templateName))
            {
				return await PopulateMultipleResultListAsync<AssetScanTemplatesAccessor, AssetScanTemplateCategoryAccessor, EventSubscriptionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

		private static SqlCommand CreateSelectByCreatorNameIndexAndCountCommand(int count, int? startId, string creatorName, string templateName)
        {
            const string query = "[dbo].[AssetScanTemplate_SelectByCreatorNameIndexAndCount]";

            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(query);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                command.Parameters.Add("@pStartId", SqlDbType.Int).Value = startId.HasValue ? (object)startId.GetValueOrDefault() : System.DBNull.Value;
                command.Parameters.Add("@pCreatorName", SqlDbType.NVarChar, 256).Value = creatorName ?? (object)System.DBNull.Value;
                command.Parameters.Add("@pTemplateName", SqlDbType.NVarChar, 255).Value = templateName ?? (object)System.DBNull.Value;

                return command;
            }
            catch (Exception)
            {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }

        internal async Task<Tuple<IList<AssetScanTemplatesAccessor>, IList<AssetScanTemplateCategoryAccessor>, IList<EventSubscriptionAccessor>>> SelectByPartIdsAsync(UidCollection partIds, CancellationToken cancellationToken)
        {
			if (partIds == null)
                throw new ArgumentNullException("partIds");

            using (SqlCommand cmd = CreateSelectByPartIdsCommand(partIds))
            {
				return await PopulateMultipleResultListAsync<AssetScanTemplatesAccessor, AssetScanTemplateCategoryAccessor, EventSubscriptionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

		private static SqlCommand CreateSelectByPartIdsCommand(UidCollection partIds)
        {
            const string query = "[dbo].[AssetScanTemplate_SelectByPartIds]";

            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(query);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@pPartIds", SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[UidSelection]"
                    }).Value = partIds;

                return command;
            }
            catch (Exception)
            {
                if (command != null)
                    command.Dispose();
                throw;
            }
        }
    }
}
