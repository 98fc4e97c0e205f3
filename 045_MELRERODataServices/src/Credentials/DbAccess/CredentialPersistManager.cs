using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Credentials.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34521.0" )]
    internal sealed class CredentialPersistManager : PersistManagerBase
    {
        #region Constructors

        internal CredentialPersistManager( Connection connection )
            : base( connection )
        {
        }

        #endregion

        #region Internal methods

        internal async Task<CredentialAccessor> InsertOrUpdateAsync( CredentialAccessor accessor, VarBinaryCollection access, CancellationToken cancellationToken )
        {
            if ( accessor == null )
            {
                throw new ArgumentNullException( "accessor" );
            }
            if ( access == null )
            {
                throw new ArgumentNullException( "access" );
            }

            PrepareInsert( accessor );
            using ( var cmd = CreateInsertOrUpdateCommand( accessor, access ) )
            {
                await ExecuteNonQueryAsync( cmd, true, cancellationToken ).ConfigureAwait( false );
                accessor._data.Id = ( int )cmd.Parameters[ "@pId" ].Value;
                return accessor;
            }
        }

        internal async Task DeleteByUidSelectionAsync( UidCollection uidSelection, CancellationToken cancellationToken )
        {
            if ( uidSelection == null )
            {
                throw new ArgumentNullException( "uidSelection" );
            }

            using ( var cmd = CreateDeleteByUidSelectionCommand( uidSelection ) )
            {
                await ExecuteNonQueryAsync( cmd, false, cancellationToken ).ConfigureAwait( false );
            }
        }

        internal async Task<(IList<CredentialAccessor> values0, IList<CredentialAccessAccessor> values1)> SelectInvalidByOwnerSidOwnerMachineSidAsync( byte[] ownerSid, byte[] ownerMachineSid, byte[] subjectKeyIdentifier, CancellationToken cancellationToken )
        {
            Validation.ValidateParameter( ownerSid, "ownerSid", 68 );
            Validation.ValidateParameter( ownerMachineSid, "ownerMachineSid", 68 );
            Validation.ValidateParameter( subjectKeyIdentifier, "subjectKeyIdentifier", 20 );

            using ( var cmd = CreateSelectInvalidByOwnerSidOwnerMachineSidCommand( ownerSid, ownerMachineSid, subjectKeyIdentifier ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        internal async Task<(IList<CredentialAccessor> values0, IList<CredentialAccessAccessor> values1)> SelectInvalidServiceAsync( byte[] serviceSubjectKeyIdentifier, byte[] ownerCurrentMachineSid, CancellationToken cancellationToken )
        {
            Validation.ValidateParameter( serviceSubjectKeyIdentifier, "serviceSubjectKeyIdentifier", 20 );
            Validation.ValidateParameter( ownerCurrentMachineSid, "ownerCurrentMachineSid", 68 );

            using ( var cmd = CreateSelectInvalidServiceCommand( serviceSubjectKeyIdentifier, ownerCurrentMachineSid ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        internal async Task<(IList<CredentialAccessor> values0, IList<CredentialAccessAccessor> values1)> SelectByUidsAsync( UidCollection uidSelection, CancellationToken cancellationToken )
        {
            if ( uidSelection == null )
            {
                throw new ArgumentNullException( "uidSelection" );
            }

            using ( var cmd = CreateSelectByUidsCommand( uidSelection ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        internal async Task<(IList<CredentialAccessor> values0, IList<CredentialAccessAccessor> values1)> SelectBySubjectKeyIdentifierAsync( byte[] subjectKeyIdentifier, CancellationToken cancellationToken )
        {
            Validation.ValidateParameter( subjectKeyIdentifier, "subjectKeyIdentifier", 20 );

            using ( var cmd = CreateSelectBySubjectKeyIdentifierCommand( subjectKeyIdentifier ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        internal async Task<(IList<CredentialAccessor> values0, IList<CredentialAccessAccessor> values1, IList<CredentialUsageAccessor> values2)> SelectByUsagesAsync( IEnumerable<CredentialUsageKeyAccessor> usageKeys, CancellationToken cancellationToken )
        {
            if ( usageKeys == null )
            {
                throw new ArgumentNullException( "usageKeys" );
            }

            using ( var cmd = CreateSelectByUsagesCommand( usageKeys ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor, CredentialUsageAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        internal async Task<(IList<CredentialAccessor> credentials, IList<CredentialAccessAccessor> accesses, IList<CredentialMappingAccessor> mappings)> MergeCredentialsAndUsagesAsync( byte[] ownerSid, byte[] ownerMachineSid, byte[] subjectKeyIdentifier, IEnumerable<CredentialAccessor> credentials, CancellationToken cancellationToken )
        {
            if ( credentials == null )
            {
                throw new ArgumentNullException( "credentials" );
            }

            Validation.ValidateParameter( ownerSid, "ownerSid", 68 );
            Validation.ValidateParameter( ownerMachineSid, "ownerMachineSid", 68 );
            Validation.ValidateParameter( subjectKeyIdentifier, "subjectKeyIdentifier", 20 );

            using ( var cmd = CreateMergeCredentialsAndUsagesCommand( ownerSid, ownerMachineSid, subjectKeyIdentifier, credentials ) )
            {
                return ( ( await PopulateMultipleResultListAsync<CredentialAccessor, CredentialAccessAccessor, CredentialMappingAccessor>( cmd, cancellationToken ).ConfigureAwait( false ) ).ToValueTuple() );
            }
        }

        #endregion

        #region Internal members

        private static System.Data.SqlClient.SqlCommand CreateInsertOrUpdateCommand( CredentialAccessor accessor, VarBinaryCollection access )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( InsertOrUpdateQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add( "@pUid", System.Data.SqlDbType.UniqueIdentifier ).Value = accessor._data.Uid;
                c.Parameters.Add( "@pId", System.Data.SqlDbType.Int ).Direction = System.Data.ParameterDirection.Output;
                c.Parameters.Add( "@pName", System.Data.SqlDbType.NVarChar, 100 ).Value = accessor._data.Name;
                c.Parameters.Add( "@pUserName", System.Data.SqlDbType.NVarChar, 256 ).Value = accessor._data.UserName;
                c.Parameters.Add( "@pEncryptedPassword", System.Data.SqlDbType.VarBinary, -1 ).Value = accessor._data.EncryptedPassword;
                c.Parameters.Add( "@pOwnerSid", System.Data.SqlDbType.VarBinary, 68 ).Value = accessor._data.OwnerSid;
                c.Parameters.Add( "@pOwnerMachineSid", System.Data.SqlDbType.VarBinary, 68 ).Value = accessor._data.OwnerMachineSid;
                c.Parameters.Add(
                    new System.Data.SqlClient.SqlParameter(
                     "@pAccess",
                     System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[VarBinarySelection]"
                 }
                 ).Value = access;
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

        private static System.Data.SqlClient.SqlCommand CreateDeleteByUidSelectionCommand( UidCollection uidSelection )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( DeleteByUidSelectionQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add(
                    new System.Data.SqlClient.SqlParameter(
                     "@pUidSelection",
                     System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[UidSelection]"
                 }
                 ).Value = uidSelection;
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

        private static System.Data.SqlClient.SqlCommand CreateSelectInvalidByOwnerSidOwnerMachineSidCommand( Byte[] ownerSid, Byte[] ownerMachineSid, Byte[] subjectKeyIdentifier )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectInvalidByOwnerSidOwnerMachineSidQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add( "@pOwnerSid", System.Data.SqlDbType.VarBinary, 68 ).Value = ownerSid;
                c.Parameters.Add( "@pOwnerMachineSid", System.Data.SqlDbType.VarBinary, 68 ).Value = ownerMachineSid;
                c.Parameters.Add( "@pSubjectKeyIdentifier", System.Data.SqlDbType.Binary, 20 ).Value = subjectKeyIdentifier;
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

        private static System.Data.SqlClient.SqlCommand CreateSelectInvalidServiceCommand( Byte[] serviceSubjectKeyIdentifier, Byte[] ownerCurrentMachineSid )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectInvalidServiceQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add( "@pServiceSubjectKeyIdentifier", System.Data.SqlDbType.Binary, 20 ).Value = serviceSubjectKeyIdentifier;
                c.Parameters.Add( "@pOwnerCurrentMachineSid", System.Data.SqlDbType.VarBinary, 68 ).Value = ownerCurrentMachineSid;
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

        private static System.Data.SqlClient.SqlCommand CreateSelectByUidsCommand( UidCollection uidSelection )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectByUidsQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add(
                    new System.Data.SqlClient.SqlParameter(
                     "@pUidSelection",
                     System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[UidSelection]"
                 }
                 ).Value = uidSelection;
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

        private static System.Data.SqlClient.SqlCommand CreateSelectBySubjectKeyIdentifierCommand( Byte[] subjectKeyIdentifier )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectBySubjectKeyIdentifierQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add( "@pSubjectKeyIdentifier", System.Data.SqlDbType.Binary, 20 ).Value = subjectKeyIdentifier;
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

        private static System.Data.SqlClient.SqlCommand CreateSelectByUsagesCommand( IEnumerable<CredentialUsageKeyAccessor> usageKeys )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( SelectByUsagesQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pUsageKeys",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[CredentialUsageKey]"
                 }
                 );
                p.Value = !usageKeys.Any() ? null
                                                          : usageKeys.Select(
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

        private static System.Data.SqlClient.SqlCommand CreateMergeCredentialsAndUsagesCommand( byte[] ownerSid, byte[] ownerMachineSid, byte[] subjectKeyIdentifier, IEnumerable<CredentialAccessor> credentials )
        {
            System.Data.SqlClient.SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create( MergeCredentialsAndUsagesQuery );
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.Add( "@pOwnerSid", System.Data.SqlDbType.VarBinary, 68 ).Value = ownerSid;
                c.Parameters.Add( "@pOwnerMachineSid", System.Data.SqlDbType.VarBinary, 68 ).Value = ownerMachineSid;
                c.Parameters.Add( "@pSubjectKeyIdentifier", System.Data.SqlDbType.Binary, 20 ).Value = subjectKeyIdentifier;
                var p = c.Parameters.Add(
                 new System.Data.SqlClient.SqlParameter(
                  "@pCredentials",
                  System.Data.SqlDbType.Structured )
                 {
                     TypeName = "[dbo].[Credential]"
                 }
                 );
                p.Value = !credentials.Any() ? null
                                                          : credentials.Select(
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

        private const string InsertOrUpdateQuery = "[dbo].[Credential_InsertOrUpdate]";
        private const string DeleteByUidSelectionQuery = "[dbo].[Credential_DeleteByUidSelection]";
        private const string SelectInvalidByOwnerSidOwnerMachineSidQuery = "[dbo].[Credential_SelectInvalidByOwnerSidOwnerMachineSid]";
        private const string SelectInvalidServiceQuery = "[dbo].[Credential_SelectInvalidService]";
        private const string SelectByUidsQuery = "[dbo].[Credential_SelectByUids]";
        private const string SelectBySubjectKeyIdentifierQuery = "[dbo].[Credential_SelectBySubjectKeyIdentifier]";
        private const string SelectByUsagesQuery = "[dbo].[Credential_SelectByUsages]";
        private const string MergeCredentialsAndUsagesQuery = "[dbo].[Credential_MergeCredentials]";

        #endregion
    }
}
