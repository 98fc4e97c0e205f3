using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    /// <summary>
    /// This is a generated class and is not intended for modification!
    /// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class FavoritesPersistManager : PersistManagerBase
    {
        #region Query string and table name constants

        private const string TableName = "[dbo].[Favorites]";

        private static readonly string[] _keyNames = new string[]
			{
				"favKey",
			};

        private static readonly string[] _columnNames = new string[]
			{
				"favName",
				"favDescription",
				"favCreateDate",
				"favUpdateDate",
				"favCreatorName",
				"favTemp",
				"favType",
				"templateId",
				"version",
			};

		private const string SelectObjectQuery = @"SELECT [favKey], [favName], [favDescription], [favCreateDate], [favUpdateDate], [favCreatorName], [favTemp], [favType], [templateId], [version] FROM [dbo].[Favorites] WHERE [favKey] = @pfavKey;";

        private const string InsertObjectQuery = @"DECLARE @t TABLE(ver BINARY(8));
 INSERT INTO [dbo].[Favorites] ( [favName], [favDescription], [favCreateDate], [favUpdateDate], [favCreatorName], [favTemp], [favType], [templateId] )
 OUTPUT INSERTED.[version] INTO @t
 VALUES ( @pfavName, @pfavDescription, @pfavCreateDate, @pfavUpdateDate, @pfavCreatorName, @pfavTemp, @pfavType, @ptemplateId );
 SELECT @pversion = ver FROM @t;
 SELECT @pfavKey = SCOPE_IDENTITY();";

        private const string DeleteFavoriteDetailsQuery = @"UPDATE [dbo].[Scans] SET [ScanfavKey] = NULL WHERE [ScanfavKey] = @pfavKey;
 DELETE FROM [dbo].[LinkFavoriteGroups] WHERE [lfgfavKey] = @pfavKey;
 DELETE FROM [dbo].[Favorites] WHERE [favKey] = @pfavKey;";

        private const string SelectByCreatorNameTempQuery =
            @"SELECT [favKey], [favName], [favDescription], [favCreateDate], [favUpdateDate], [favCreatorName], [favTemp], [favType], [templateId], [version] FROM [dbo].[Favorites] WHERE ( @pfavCreatorName IS NULL OR [favCreatorName] = @pfavCreatorName ) AND [favTemp] = @pfavTemp";

        private const string SelectByTypeTemplateIdQuery =
            @"SELECT [favKey], [favName], [favDescription], [favCreateDate], [favUpdateDate], [favCreatorName], [favTemp], [favType], [templateId], [version] FROM [dbo].[Favorites] WHERE [favType] = @pfavType AND [templateId] = @ptemplateId AND [favTemp] = 0";

        private const string SelectByMachineGroupIdQuery = @"SELECT f.[favKey], f.[favName], f.[favDescription], f.[favCreateDate], f.[favUpdateDate], f.[favCreatorName], f.[favTemp], f.[favType], f.[templateId], f.[version] FROM [dbo].[Favorites] f INNER JOIN [dbo].[LinkFavoriteGroups] lfg ON lfg.[lfgfavKey] = f.[favKey] WHERE lfg.[lfggrpKey] = @pmachineGroupId AND f.[favTemp] = 0";

        #endregion

        #region Public methods

        internal FavoritesPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal async Task<FavoritesAccessor> SelectObjectAsync(FavoritesKey key, CancellationToken cancellationToken)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            using (var cmd = CreateSelectObjectCommand(key))
                return await PopulateObjectAsync<FavoritesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal void InsertObject(FavoritesAccessor accessor)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.FavKey = (int) cmd.Parameters["@pfavKey"].Value;
                accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        internal void UpdateObject(FavoritesKey key, FavoritesAccessor accessor)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            using (var cmd = CreateUpdateObjectCommand(key, accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }

            PostInsertUpdate(accessor);
        }

        #endregion
        #region Command creation

        private static SqlCommand CreateSelectObjectCommand(FavoritesKey key)
		{
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pfavKey", SqlDbType.Int).Value = key.FavKey;

                #endregion

                return cmd;
            }
            catch (Exception) 
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
		}

        private static SqlCommand CreateInsertObjectCommand(FavoritesAccessor accessor)
		{
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pfavKey", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pfavName", SqlDbType.NVarChar, FavoritesAccessor.FavNameLength).Value = accessor._data.FavName;
                cmd.Parameters.Add("@pfavDescription", SqlDbType.NVarChar, FavoritesAccessor.FavDescriptionLength).Value = (object)accessor._data.FavDescription ?? DBNull.Value;
                cmd.Parameters.Add("@pfavCreateDate", SqlDbType.DateTime).Value = accessor._data.FavCreateDate;
                cmd.Parameters.Add("@pfavUpdateDate", SqlDbType.DateTime).Value = accessor._data.FavUpdateDate;
                cmd.Parameters.Add("@pfavCreatorName", SqlDbType.NVarChar, FavoritesAccessor.FavCreatorNameLength).Value = (object)accessor._data.FavCreatorName ?? DBNull.Value;
                cmd.Parameters.Add("@pfavTemp", SqlDbType.Bit).Value = accessor._data.FavTemp;
                cmd.Parameters.Add("@pfavType", SqlDbType.Int).Value = accessor._data.FavType;
                cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = accessor._data.TemplateId;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
		}

        private static SqlCommand CreateUpdateObjectCommand(FavoritesKey key, FavoritesAccessor accessor)
		{
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames,  9));
				cmd.CommandType = CommandType.Text;

                #region Parameters

                if (accessor.IsFavNameModified())
                    cmd.Parameters.Add("@pfavName", SqlDbType.NVarChar, FavoritesAccessor.FavNameLength).Value = accessor._data.FavName;
                if (accessor.IsFavDescriptionModified())
                    cmd.Parameters.Add("@pfavDescription", SqlDbType.NVarChar, FavoritesAccessor.FavDescriptionLength).Value = (object)accessor._data.FavDescription ?? DBNull.Value;
                if (accessor.IsFavCreateDateModified())
                    cmd.Parameters.Add("@pfavCreateDate", SqlDbType.DateTime).Value = accessor._data.FavCreateDate;
                if (accessor.IsFavUpdateDateModified())
                    cmd.Parameters.Add("@pfavUpdateDate", SqlDbType.DateTime).Value = accessor._data.FavUpdateDate;
                if (accessor.IsFavCreatorNameModified())
                    cmd.Parameters.Add("@pfavCreatorName", SqlDbType.NVarChar, FavoritesAccessor.FavCreatorNameLength).Value = (object)accessor._data.FavCreatorName ?? DBNull.Value;
                if (accessor.IsFavTempModified())
                    cmd.Parameters.Add("@pfavTemp", SqlDbType.Bit).Value = accessor._data.FavTemp;
                if (accessor.IsFavTypeModified())
                    cmd.Parameters.Add("@pfavType", SqlDbType.Int).Value = accessor._data.FavType;
                if (accessor.IsTemplateIdModified())
                    cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = accessor._data.TemplateId;

                cmd.Parameters.Add("@pfavKey", SqlDbType.Int).Value = key.FavKey;
                cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version;

                #endregion

                return cmd;
            }
            catch (Exception) 
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
		}
        #endregion

        #region Stored procedures

        internal void DeleteFavoriteDetails(Int32 favKey)
        {
            using (var cmd = CreateDeleteFavoriteDetailsCommand(favKey))
                ExecuteNonQuery(cmd, true);
        }

        #endregion

        #region Additional queries

        internal async Task<IList<FavoritesAccessor>> SelectByCreatorNameTempAsync(String favCreatorName, Boolean favTemp, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(favCreatorName, "favCreatorName", FavoritesAccessor.FavCreatorNameLength);
            
            using (var cmd = CreateSelectByCreatorNameTempCommand(favCreatorName, favTemp))
                return await PopulateListAsync<FavoritesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<IList<FavoritesAccessor>> SelectByTypeTemplateIdAsync(Int32 favType, Int32 templateId, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByTypeTemplateIdCommand(favType, templateId))
                return await PopulateListAsync<FavoritesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<IList<FavoritesAccessor>> SelectByMachineGroupIdAsync(Int32 machineGroupId, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByMachineGroupIdCommand(machineGroupId))
                return await PopulateListAsync<FavoritesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        private static SqlCommand CreateDeleteFavoriteDetailsCommand(Int32 favKey)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteFavoriteDetailsQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pfavKey", SqlDbType.Int).Value = favKey;

                #endregion

                return cmd;
            }
            catch (Exception) 
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByCreatorNameTempCommand(String favCreatorName, Boolean favTemp)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByCreatorNameTempQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pfavCreatorName", SqlDbType.NVarChar, FavoritesAccessor.FavCreatorNameLength).Value = (object) favCreatorName ?? DBNull.Value;
                cmd.Parameters.Add("@pfavTemp", SqlDbType.Bit).Value = favTemp;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByTypeTemplateIdCommand(Int32 favType, Int32 templateId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByTypeTemplateIdQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pfavType", SqlDbType.Int).Value = favType;
                cmd.Parameters.Add("@ptemplateId", SqlDbType.Int).Value = templateId;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByMachineGroupIdCommand(int machineGroupId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByMachineGroupIdQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@pmachineGroupId", SqlDbType.Int).Value = machineGroupId;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion

    }
}
