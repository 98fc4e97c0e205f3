#pragma warning disable 1591  // Disable warning on missing comments.
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SqlServer;
using System.Threading.Tasks;
using System.Threading;


namespace MELRERO.Data.Protect.Policies.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class ApprovedServicePackPartPersistManager
        : PersistManagerBase
    {
        private const string TableName = "[dbo].[ApprovedServicePackPart]";
        private static readonly string[] _keyNames = { "partId" };
        private static readonly string[] _columnNames = { "servicePackGroupId", "flags", "maxServicePacksPerDay", "downloadWindowMinutes", "name", "version" };
        private const    string SelectObjectQuery = "SELECT [partId], [servicePackGroupId], [flags], [maxServicePacksPerDay], [downloadWindowMinutes], [name], [version] FROM [dbo].[ApprovedServicePackPart] WHERE [partId] = @ppartId";
        private const    string InsertObjectQuery = "INSERT INTO [dbo].[ApprovedServicePackPart] ( [partId], [servicePackGroupId], [flags], [maxServicePacksPerDay], [downloadWindowMinutes], [name], [version] ) VALUES ( @ppartId, @pservicePackGroupId, @pflags, @pmaxServicePacksPerDay, @pdownloadWindowMinutes, @pname, @pversion )";
        private const    string DeleteByPartIdQuery = "DECLARE @id int; SET @id = ( SELECT count([partId]) FROM [dbo].[ApprovedServicePackPart] WHERE [partId] = @ppartId ); IF (@id = 0) BEGIN SET @pIsInUse = 0; SET @pTemplateExists = 0; END ELSE BEGIN SET @pTemplateExists = 1; IF EXISTS ( SELECT 1 FROM [dbo].[TaskPolicyPart] WHERE [partId] = @ppartId ) BEGIN SET @pIsInUse = 1; END ELSE BEGIN DELETE FROM [dbo].[ApprovedServicePackPart] WHERE [partId] = @ppartId SET @pIsInUse = 0; END END";
        private const string SelectByPartIdsQuery = @"SELECT asp.[partId], asp.[servicePackGroupId], asp.[flags], asp.[maxServicePacksPerDay], asp.[downloadWindowMinutes], asp.[name], asp.[version] FROM [dbo].[ApprovedServicePackPart] as asp INNER JOIN @ppartIds AS toSelect ON toSelect.[Uid] = asp.[partId];";


        /// <summary>
        /// Initialize a new instance of the <see cref="ApprovedServicePackPartPersistManager"/> class.
        /// </summary>
        /// <param name="connection">
        /// <para>Database connection to be used for all database communications.</para>
        /// </param>
        internal ApprovedServicePackPartPersistManager( Connection connection )
            : base(connection)
        {
        }

        internal async Task<ApprovedServicePackPartAccessor> SelectObjectAsync( ApprovedServicePackPartKey key, CancellationToken cancellationToken )
        {
            if (key == null)
            {
                throw new ArgumentNullException( "key" );
            }

            using ( var cmd = CreateSelectObjectCommand( key ) )
            {
                return await PopulateObjectAsync<ApprovedServicePackPartAccessor>( cmd, cancellationToken ).ConfigureAwait( false );
            }
        }

        internal void InsertObject( ApprovedServicePackPartAccessor accessor )
        {
            if (accessor == null)
            {
                throw new ArgumentNullException( "accessor" );
            }
            PrepareInsert( accessor );

            using ( var cmd = CreateInsertObjectCommand( accessor ) )
            {
                ExecuteNonQuery( cmd, chkRowCount: true );
            }

            PostInsertUpdate( accessor );
        }

        internal void UpdateObject( ApprovedServicePackPartKey key, ApprovedServicePackPartAccessor accessor )
        {
            if (key == null)
            {
                throw new ArgumentNullException( "key" );
            }
            if (accessor == null)
            {
                throw new ArgumentNullException( "accessor" );
            }

            using ( var cmd = CreateUpdateObjectCommand( key, accessor ) )
            {
                ExecuteNonQuery( cmd, chkRowCount: true );
            }

            PostInsertUpdate( accessor );
        }

        private static SqlCommand CreateSelectObjectCommand( ApprovedServicePackPartKey key ) 
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create( SelectObjectQuery );
                
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( "@ppartId", SqlDbType.UniqueIdentifier ).Value = key.PartId;

                return cmd;
            }
            catch
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateInsertObjectCommand( ApprovedServicePackPartAccessor accessor ) 
        {
            SqlCommand cmd = null;
            try
            {
                
                cmd = DbCommandFactory.Create( InsertObjectQuery );
                
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add( "@ppartId", SqlDbType.UniqueIdentifier ).Value = accessor._data.PartId;
                cmd.Parameters.Add( "@pservicePackGroupId", SqlDbType.Int ).Value = accessor._data.ServicePackGroupId.HasValue ? (object) accessor._data.ServicePackGroupId.Value : (object) DBNull.Value;
                cmd.Parameters.Add( "@pflags", SqlDbType.SmallInt ).Value = accessor._data.Flags;
                cmd.Parameters.Add( "@pmaxServicePacksPerDay", SqlDbType.TinyInt ).Value = accessor._data.MaxServicePacksPerDay;
                cmd.Parameters.Add( "@pdownloadWindowMinutes", SqlDbType.Int ).Value = accessor._data.DownloadWindowMinutes;
                cmd.Parameters.Add( "@pname", SqlDbType.NVarChar, 256).Value = accessor._data.Name;
                cmd.Parameters.Add( "@pversion", SqlDbType.UniqueIdentifier ).Value = accessor._data.Version;

                return cmd;
            }
            catch
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }
        private static SqlCommand CreateUpdateObjectCommand( ApprovedServicePackPartKey key, ApprovedServicePackPartAccessor accessor )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create( ConstructUpdateSql( accessor, TableName, _keyNames, _columnNames ) );

                cmd.CommandType = CommandType.Text;

                if (accessor.IsServicePackGroupIdModified())
                {
                    cmd.Parameters.Add( "@pservicePackGroupId", SqlDbType.Int ).Value = accessor._data.ServicePackGroupId.HasValue ? (object) accessor._data.ServicePackGroupId.Value : (object) DBNull.Value;
                }
                if (accessor.IsFlagsModified())
                {
                    cmd.Parameters.Add( "@pflags", SqlDbType.SmallInt ).Value = accessor._data.Flags;
                }
                if (accessor.IsMaxServicePacksPerDayModified())
                {
                    cmd.Parameters.Add( "@pmaxServicePacksPerDay", SqlDbType.TinyInt ).Value = accessor._data.MaxServicePacksPerDay;
                }
                if (accessor.IsDownloadWindowMinutesModified())
                {
                    cmd.Parameters.Add( "@pdownloadWindowMinutes", SqlDbType.Int ).Value = accessor._data.DownloadWindowMinutes;
                }
                if (accessor.IsNameModified())
                {
                    cmd.Parameters.Add( "@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
                }
                if (accessor.IsVersionModified())
                {
                    cmd.Parameters.Add( "@pversion", SqlDbType.UniqueIdentifier ).Value = accessor._data.Version;
                }

                cmd.Parameters.Add( "@ppartId", SqlDbType.UniqueIdentifier ).Value = key.PartId;

                return cmd;
            }
            catch
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        internal async Task<Tuple<bool, bool>> DeleteByPartIdAsync( Guid partId, CancellationToken cancellationToken )
        {
                using ( var cmd = CreateDeleteByPartIdCommand( partId ) )
                {
                    await ExecuteNonQueryAsync(cmd, true, cancellationToken ).ConfigureAwait( false );
                    var templateFound = (bool)cmd.Parameters["@pTemplateExists"].Value;
                    var templateIsInUse = (bool) cmd.Parameters["@pIsInUse"].Value;
                    return Tuple.Create( templateFound, templateIsInUse );
                }
        }

        internal async Task<IList<ApprovedServicePackPartAccessor>> SelectByPartIdsAsync( UidCollection partIds, CancellationToken cancellationToken )
        {
            if ( partIds == null )
            {
                throw new ArgumentNullException( "partIds" );
            }

            using ( var cmd = CreateSelectByPartIdsCommand( partIds ) )
            {
                return await PopulateListAsync< ApprovedServicePackPartAccessor >( cmd, cancellationToken ).ConfigureAwait( false );
            }
        }

        private static SqlCommand CreateDeleteByPartIdCommand( Guid partId )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create( DeleteByPartIdQuery );

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( "@ppartId", SqlDbType.UniqueIdentifier ).Value = partId;
                cmd.Parameters.Add( "@pTemplateExists", SqlDbType.Bit ).Direction = ParameterDirection.Output;
                cmd.Parameters.Add( "@pIsInUse", SqlDbType.Bit ).Direction = ParameterDirection.Output;

                return cmd;
            }
            catch
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateSelectByPartIdsCommand( UidCollection partIds )
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create( SelectByPartIdsQuery );

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add( new SqlParameter( "@ppartIds", SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" } ).Value = partIds;

                return cmd;
            }
            catch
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
#pragma warning restore 1591  // Restore warning on missing comments.
