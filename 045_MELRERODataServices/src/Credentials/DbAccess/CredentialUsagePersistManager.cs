using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34506.0" )]
    internal sealed class CredentialUsagePersistManager : PersistManagerBase
    {
        #region Constructors

        internal CredentialUsagePersistManager( Connection connection )
            : base( connection )
        {
        }

        #endregion

        #region Internal methods

        internal async Task<(bool conflictsFound, bool noAccessFound)> InsertIfMissingAsync( IEnumerable<CredentialUsageAccessor> credentialUsages, bool blockOnConflict, CancellationToken cancellationToken )
        {
            if ( credentialUsages == null )
            {
                throw new ArgumentNullException( "credentialUsages" );
            }

            using ( var cmd = CreateInsertIfMissingCommand( credentialUsages, blockOnConflict ) )
            {
                await base.ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
                bool conflictsFound = ( bool )cmd.Parameters[ "@pConflictsFound" ].Value;
                bool noAccessFound = ( bool )cmd.Parameters[ "@pNoAccessFound" ].Value;
                return ( ( conflictsFound, noAccessFound ) );
            }
        }

        internal async Task InsertOrUpdateAsync( IEnumerable<CredentialUsageAccessor> credentialUsage, CancellationToken cancellationToken )
        {
            if ( credentialUsage == null )
            {
                throw new ArgumentNullException( "credentialUsage" );
            }

            using ( var cmd = CreateInsertOrUpdateCommand( credentialUsage ) )
            {
                await base.ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
            }
        }

        internal async Task DeleteAsync( IEnumerable<CredentialUsageAccessor> usagesToDelete, CancellationToken cancellationToken )
        {
            if ( usagesToDelete == null )
            {
                throw new ArgumentNullException( "usagesToDelete" );
            }

            using ( var cmd = CreateDeleteCommand( usagesToDelete ) )
            {
                await base.ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
            }
        }

        internal async Task<IList<CredentialUsageAccessor>> SelectByCredentialUsageAsync( IEnumerable<CredentialUsageFilterAccessor> credentialUsage, CancellationToken cancellationToken )
        {
            if ( credentialUsage == null )
            {
                throw new ArgumentNullException( "credentialUsage" );
            }

            using ( var cmd = CreateSelectByCredentialUsageCommand( credentialUsage ) )
            {
                return ( await PopulateListAsync<CredentialUsageAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) );
            }
        }

        #endregion

        #region Internal members

        private static System.Data.SqlClient.SqlCommand CreateInsertIfMissingCommand( IEnumerable<CredentialUsageAccessor> credentialUsages, Boolean blockOnConflict )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( InsertIfMissingQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pCredentialUsages",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[CredentialUsage]"
                 }
                 );
                p.Value = credentialUsages.Select(
                  acc =>
                   acc.ToSqlDataRecord()
                 );
                c.Parameters.Add( "@pBlockOnConflict", System.Data.SqlDbType.Bit ).Value = blockOnConflict;
                c.Parameters.Add( "@pConflictsFound", System.Data.SqlDbType.Bit ).Direction = System.Data.ParameterDirection.Output;
                c.Parameters.Add( "@pNoAccessFound", System.Data.SqlDbType.Bit ).Direction = System.Data.ParameterDirection.Output;
                return ( c );
            }
            catch ( Exception )
            {
                if ( c != null )
                {
                    c.Dispose();
                }
                throw;
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateInsertOrUpdateCommand( IEnumerable<CredentialUsageAccessor> credentialUsage )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( InsertOrUpdateQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pCredentialUsage",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[CredentialUsage]"
                 }
                 );
                p.Value = credentialUsage.Select(
                  acc =>
                   acc.ToSqlDataRecord()
                 );
                return ( c );
            }
            catch ( Exception )
            {
                if ( c != null )
                {
                    c.Dispose();
                }
                throw;
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateDeleteCommand( IEnumerable<CredentialUsageAccessor> usagesToDelete )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( DeleteQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pUsagesToDelete",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[CredentialUsage]"
                 }
                 );
                p.Value = usagesToDelete.Select(
                  acc =>
                   acc.ToSqlDataRecord()
                 );
                return ( c );
            }
            catch ( Exception )
            {
                if ( c != null )
                {
                    c.Dispose();
                }
                throw;
            }
        }

        private static System.Data.SqlClient.SqlCommand CreateSelectByCredentialUsageCommand( IEnumerable<CredentialUsageFilterAccessor> credentialUsage )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectByCredentialUsageQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pCredentialUsage",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[CredentialUsageFilter]"
                 }
                 );
                p.Value = credentialUsage.Select(
                  acc =>
                   acc.ToSqlDataRecord()
                 );
                return ( c );
            }
            catch ( Exception )
            {
                if ( c != null )
                {
                    c.Dispose();
                }
                throw;
            }
        }

        #endregion

        #region Private fields

        private const string InsertIfMissingQuery = "[dbo].[CredentialUsage_InsertIfMissing]";
        private const string InsertOrUpdateQuery = "[dbo].[CredentialUsage_InsertOrUpdate]";
        private const string DeleteQuery = "[dbo].[CredentialUsage_Delete]";
        private const string SelectByCredentialUsageQuery = "[dbo].[CredentialUsage_SelectByCredentialUsage]";

        #endregion
    }
}
