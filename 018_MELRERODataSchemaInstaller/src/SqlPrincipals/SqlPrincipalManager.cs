/*
 * Works out the account that services connect as, checks whether SQL Server logins and database
 * users exist, and creates Windows logins. Server-level checks copy the connection string with its
 * catalog set to master, then query sys.server_principals or the current session. Whether the
 * server's reported machine name is this host decides between the fixed local service account and
 * the DOMAIN\COMPUTER$ machine account. A remote server on a machine outside a domain gets no
 * account. SIDs move between these methods in SqlSecurityPrincipal instances, which
 * GetSqlPrincipal or Windows account translation build and QueryNameBySid reads.
 */
namespace MELRERO.Data.SchemaInstaller.SqlPrincipals
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Globalization;
	using System.Security.Principal;
	using Core;
	using Core.Net;
	using Core.Win32;
	using DbAccessLayer;

	/// <summary>
	/// Provides methods for creating SQL Server logins and database users.
	/// </summary>
	public static class SqlPrincipalManager
	{
		/// <summary>
		/// This is the service account chosen when SQL Server runs on this machine. It is also the
		/// only account IsValidIntegratedServiceAccount accepts on a machine that is not joined to
		/// a domain.
		/// </summary>
		public const string IsolatedLocalServiceAccount = @"NT SERVICE\STConsoleSvc";

		/// <summary>
		/// A service string that names its own login (SQL or a specific Windows user) supplies the
		/// account through its User ID. Only plain integrated security falls back to an account
		/// derived from where the server runs.
		/// </summary>
		public static string GetServiceAccountName( string connectionString, string serviceConnectionString )
		{
			if ( SqlAuthentication.GetAuthenticationMode( serviceConnectionString ) != AuthenticationMode.IntegratedWindows )
			{
				SqlConnectionStringBuilder connectionParser = new SqlConnectionStringBuilder( serviceConnectionString );
				return connectionParser.UserID;
			}
			else
			{
				return GetIntegratedServiceAccountName( connectionString );
			}
		}

		public static bool IsExistingLoginName( string connectionString, string loginName )
		{
			SqlConnectionStringBuilder connectionParser = new SqlConnectionStringBuilder( connectionString );
			// Pointing at master lets the check run even when the database the string names does
			// not exist yet.
			connectionParser.InitialCatalog = "master";

			bool found = false;

			using ( SqlConnection connection = new SqlConnection( connectionParser.ToString() ) )
			{
				Connection.Open( connection );
				// The collation makes the match case-insensitive whatever the server collation is,
				// so "domain\svc" finds "DOMAIN\Svc".
				using ( SqlCommand command = new SqlCommand( "SELECT [sid] FROM [sys].[server_principals] WHERE [name] COLLATE Latin1_General_CI_AS = @pLoginName", connection ) )
				{
					command.Parameters.AddWithValue( "pLoginName", loginName );
					object cr = command.ExecuteScalar();
					// ExecuteScalar returns null when no row matches. DBNull covers a row whose
					// sid is NULL.
					if ( cr != null && cr != DBNull.Value )
					{
						found = true;
					}
				}
			}

			return found;
		}

		/// <summary>
		/// The string is opened with its own credentials, and the principal found is discarded.
		/// </summary>
		public static bool IsExistingUser( string connectionString )
		{
			SqlSecurityPrincipal securityPrincipal;
			return IsExistingUser( new SqlConnectionStringBuilder( connectionString ), out securityPrincipal );
		}

		/// <summary>
		/// The string is opened unchanged rather than against master, so the user lookup runs in
		/// whichever database it names.
		/// </summary>
		public static bool IsExistingUser( string connectionString, string accountName )
		{
			using ( SqlConnection testConnection = new SqlConnection( connectionString ) )
			{
				Connection.Open( testConnection );

				bool isLocalSqlServer = IsLocalSqlServer( testConnection );
				// No service account is made in this case, so nothing needs to exist and the check
				// reports success.
				if ( !EnvironmentExtensions.IsDomainJoined && !isLocalSqlServer )
				{
					Trace.Out().Information( "Integrated Windows authentication is selected for services on a non-domain joined machine. No service account will be created." );
					return true;
				}

				return IsExistingUser( testConnection, accountName );
			}
		}

		public static bool IsValidIntegratedServiceAccount( string connectionString )
		{
			string accountName = GetIntegratedServiceAccountName( connectionString );

			// Outside a domain only the local service account can work, so a machine account name
			// is rejected without querying the server.
			if ( !EnvironmentExtensions.IsDomainJoined &&
				 accountName != IsolatedLocalServiceAccount )
			{
				return false;
			}

			try
			{
				SqlSecurityPrincipal serviceSecurityPrincipal = TranslatedWindowsAccountName( accountName );

				SqlConnectionStringBuilder connectionParser = new SqlConnectionStringBuilder( connectionString );
				connectionParser.InitialCatalog = "master";

				using ( SqlConnection serverConnection = new SqlConnection( connectionParser.ToString() ) )
				{
					Connection.Open( serverConnection );
					// A null or empty name from SUSER_SNAME means the server did not resolve the
					// SID, so the account is reported invalid.
					return ( !String.IsNullOrEmpty( QueryNameBySid(serverConnection, "SELECT SUSER_SNAME(@pSid)", serviceSecurityPrincipal) ) );
				}
			}
			catch ( IdentityNotMappedException ex )
			{
				Trace.Out().Error( ex, "Invalid machine or service account on the local system." );
				return false;
			}
		}

		internal static SqlSecurityPrincipal AttemptLogOn( SqlConnectionStringBuilder connectionStringParser )
		{
			using ( Trace.Out().Operation( "AttemptLogOn" ) )
			{
				//
				// Use 'master' database to verify server login.
				//
				SqlConnectionStringBuilder serverConnectionParser = new SqlConnectionStringBuilder( connectionStringParser.ConnectionString );
				// The catalog is changed on a copy, so the caller's builder keeps its own
				// database.
				serverConnectionParser.InitialCatalog = "master";

				try
				{
					using ( SqlConnection serverConnection = new SqlConnection( serverConnectionParser.ConnectionString ) )
					{
						Connection.Open( serverConnection );
						
						using ( SqlCommand cmd = new SqlCommand( "SELECT [security_id], [login_name] FROM [sys].[dm_exec_sessions] where [session_id] = @@SPID", serverConnection ) )
						{
							// GetSqlPrincipal reads column 0 as the SID and column 1 as the name,
							// so the select order must stay as it is.
							return GetSqlPrincipal( cmd );
						}
					}
				}
				catch ( DbAccessLayerException ex )
				{
					Trace.Out().Error( ex );
					return null;
				}
				catch ( SqlException ex )
				{
					Trace.Out().Error( ex );
					return null;
				}
			}
		}

		/// <summary>
		/// Creates a Windows login for the service account if it is missing and returns the account
		/// name. Returns null with createLoginFailure false when no account applies.
		/// </summary>
		internal static string GetCreateServiceAccountLogin( SqlConnection connection, out bool createLoginFailure )
		{
			using ( Trace.Out().Operation( "GetCreateServiceAccountLogin" ) )
			{
				bool isLocalSqlServer = IsLocalSqlServer( connection );

				if ( !EnvironmentExtensions.IsDomainJoined && !isLocalSqlServer )
				{
					Trace.Out().Information( "Integrated Windows authentication is selected for services on a non-domain joined machine. No service account will be created." );
					createLoginFailure = false;
					return null;
				}

				// A local server gets the fixed service account and a remote server gets the
				// machine account. An IdentityNotMappedException from translation is not caught
				// here and reaches the caller.
				SqlSecurityPrincipal serverAccount =
					isLocalSqlServer ?
						ValidateServiceAccountName() :
						ValidateMachineAccountName();
				// The translated NTAccount.Value is used rather than the formatted input string.
				return GetCreateAccountLogin( connection, serverAccount.AccountName, out createLoginFailure );
			}
		}

		internal static SqlSecurityPrincipal GetCurrentUserSecurityPrincipal( SqlConnection testConnection )
		{
			// CURRENT_USER is the user the login maps to in the connection's current database, so
			// the result depends on Initial Catalog.
			using ( SqlCommand cmd = new SqlCommand( "SELECT [sid], [name] FROM [sys].[database_principals] WHERE [name] = CURRENT_USER", testConnection ) )
			{
				return GetSqlPrincipal( cmd );
			}
		}

		internal static SqlSecurityPrincipal GetUserSecurityPrincipalByName( SqlConnection connection, string userName )
		{
			SqlSecurityPrincipal securityPrincipal;

			// The match is case-insensitive, as in the login lookup. The length of 128 matches the
			// sysname length used for principal names.
			using ( SqlCommand cmd = new SqlCommand( "SELECT [sid], [name] FROM [sys].[database_principals] WHERE [name] COLLATE Latin1_General_CI_AS = @pName", connection ) )
			{
				cmd.Parameters.Add( "@pName", SqlDbType.NVarChar, 128 ).Value = userName;
				securityPrincipal = GetSqlPrincipal( cmd );
			}

			return securityPrincipal;
		}

		internal static string GetExistingServerLoginNameBySid( SqlConnection connection, SqlSecurityPrincipal login )
		{
			// Matches the SID exactly and returns null when no server login has it.
			return QueryNameBySid(connection, "SELECT [name] FROM[sys].[server_principals] WHERE [sid] = @pSid", login);
		}

		internal static SqlSecurityPrincipal GetSqlPrincipal( SqlCommand cmd )
		{
			using ( SqlDataReader rdr = cmd.ExecuteReader() )
			{
				if ( rdr.Read() )
				{
					// The buffer is sized for the largest possible SID, and GetBytes returns how
					// many bytes it copied. If 28 bytes are copied, the array is trimmed to 28.
					// Only the first row is read.
					byte[] sqlSid = new byte[SecurityIdentifier.MaxBinaryLength];
					long length = rdr.GetBytes( 0, 0, sqlSid, 0, SecurityIdentifier.MaxBinaryLength );
					Array.Resize( ref sqlSid, (int)length );
					string domainUser = rdr.GetString( 1 );

					return new SqlSecurityPrincipal( sqlSid, domainUser );
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Existence is judged by whether the connection opens and the query runs. When both
		/// succeed, the result is true even if no row matched, in which case securityPrincipal is
		/// null.
		/// </summary>
		internal static bool IsExistingUser( SqlConnectionStringBuilder connectionParser, out SqlSecurityPrincipal securityPrincipal )
		{
			try
			{
				using ( SqlConnection testDbConnection = new SqlConnection( connectionParser.ConnectionString ) )
				{
					Connection.Open( testDbConnection );
					securityPrincipal = GetCurrentUserSecurityPrincipal( testDbConnection );
					Trace.Out().Verbose( "User '{0}' already exists for database '{1}'.", connectionParser.UserID, connectionParser.InitialCatalog );
					return true;
				}
			}
			catch ( ConnectionException ex )
			{
				// A failure to open or query means these credentials cannot use this database. The
				// out value is set to null because every path must assign it.
				Trace.Out().Error( ex, "Current user is not a valid security principal for the database '{0}'.", connectionParser.InitialCatalog );
				securityPrincipal = null;
				return false;
			}
			catch ( SqlException ex )
			{
				Trace.Out().Error( ex, "Current user is not a valid security principal for the database '{0}'.", connectionParser.InitialCatalog );
				securityPrincipal = null;
				return false;
			}
		}

		private static string GetCreateAccountLogin( SqlConnection connection, string accountName, out bool createLoginFailure )
		{
			using ( Trace.Out().Operation( "GetCreateAccountLogin" ) )
			{
				try
				{
					// CREATE LOGIN cannot take a variable as the login name, so the parameter is
					// spliced in through QUOTENAME and run as dynamic SQL. IF NOT EXISTS turns a
					// repeat call into a no-op.
					string cmdText =
						"IF NOT EXISTS (SELECT * FROM [sys].[server_principals] WHERE [name] = @pName) " +
						"BEGIN DECLARE @sql nvarchar(max) = N'CREATE LOGIN ' + QUOTENAME(@pName) + N' FROM WINDOWS'; EXEC (@sql); END";

					using ( SqlCommand cmd = new SqlCommand( cmdText, connection ) )
					{
						cmd.Parameters.Add( "@pName", SqlDbType.NVarChar, 128 ).Value = accountName;
						cmd.ExecuteNonQuery();
					}

					createLoginFailure = false;
				}
				catch ( SqlException ex )
				{
					Trace.Out().Error( ex );
					// The name is still returned after a failure, so the caller can report which
					// account failed.
					createLoginFailure = true;
				}

				return accountName;
			}
		}

		/// <summary>
		/// Makes the same local/remote choice as GetCreateServiceAccountLogin, but only formats the
		/// name and never translates it. For example, machine WEB01 in domain CORP with a remote
		/// server gives "CORP\WEB01$".
		/// </summary>
		private static string GetIntegratedServiceAccountName( string connectionString )
		{
			SqlConnectionStringBuilder connectionParser = new SqlConnectionStringBuilder( connectionString );
			connectionParser.InitialCatalog = "master";
			using ( SqlConnection serverConnection = new SqlConnection( connectionParser.ToString() ) )
			{
				Connection.Open( serverConnection );
				if ( IsLocalSqlServer( serverConnection ) )
				{
					return IsolatedLocalServiceAccount;
				}

				return String.Format(
					CultureInfo.InvariantCulture,
					"{0}\\{1}$",
					EnvironmentExtensions.MachineDomainOrWorkgroup,
					EnvironmentExtensions.GetComputerName() );
			}
		}

		private static bool IsExistingUser( SqlConnection connection, string userName )
		{
			try
			{
				// Any SQL or connection error is logged and falls through to false, the same
				// result as a missing user.
				if ( GetUserSecurityPrincipalByName( connection, userName ) != null )
				{
					Trace.Out().Verbose( "User '{0}' exists in database.", userName );
					return true;
				}
			}
			catch ( ConnectionException ex )
			{
				Trace.Out().Error( ex, "Invalid database connection." );
			}
			catch ( SqlException ex )
			{
				Trace.Out().Error( ex, "Insufficient permission to query users." );
			}

			return false;
		}

		/// <summary>
		/// The connection must already be open. The server's own view of its host name is checked
		/// against this machine.
		/// </summary>
		private static bool IsLocalSqlServer( SqlConnection connection )
		{
			string machineName;

			using ( SqlCommand cmd = connection.CreateCommand() )
			{
				cmd.CommandText = "SELECT SERVERPROPERTY(N'MachineName')";
				machineName = (string)cmd.ExecuteScalar();
			}
			
			return DnsExtensions.IsLocalMachine( machineName );
		}

		private static string QueryNameBySid( SqlConnection connection, string query, SqlSecurityPrincipal principal )
		{
			using ( Trace.Out().Operation( "QueryNameBySid" ) )
			{
				using ( SqlCommand cmd = new SqlCommand( query, connection ) )
				{
					SqlParameter parameter = cmd.CreateParameter();
					parameter.ParameterName = "pSid";
					parameter.Direction = ParameterDirection.Input;
					parameter.SqlDbType = SqlDbType.VarBinary;
					parameter.IsNullable = false;
					// The VarBinary size is the SID's own length, so the principal and its SID
					// must be non-null.
					parameter.Size = principal.SqlSid.Length;
					parameter.Value = principal.SqlSid;

					cmd.Parameters.Add( parameter );

					object crObj = cmd.ExecuteScalar();

					return ( crObj == null || crObj == DBNull.Value ) ? null : (string)crObj;
				}
			}
		}

		private static SqlSecurityPrincipal TranslatedWindowsAccountName( string accountName )
		{
			try
			{
				NTAccount ntAccount = new NTAccount( accountName );
				// Translate resolves the account to a SID, and ToBinaryForm gives the byte layout
				// that SQL Server stores in its sid columns.
				return new SqlSecurityPrincipal( ((SecurityIdentifier)ntAccount.Translate( typeof( SecurityIdentifier ) )).ToBinaryForm(), ntAccount.Value );
			}
			catch ( IdentityNotMappedException )
			{
				// Rethrown unchanged so that the broader SystemException clause below does not
				// wrap it.
				throw;
			}
			catch ( SystemException ex )
			{
				// Other system failures during translation are wrapped, so callers handle a single
				// exception type.
				throw new IdentityNotMappedException( ex.Message, ex );
			}
		}

		private static SqlSecurityPrincipal ValidateMachineAccountName()
		{
			return TranslatedWindowsAccountName( String.Format(
					CultureInfo.InvariantCulture,
					"{0}\\{1}$",
					EnvironmentExtensions.MachineDomainOrWorkgroup,
					EnvironmentExtensions.GetComputerName() ) );
		}

		private static SqlSecurityPrincipal ValidateServiceAccountName()
		{
			return TranslatedWindowsAccountName( IsolatedLocalServiceAccount );
		}
	}

	/// <summary>
	/// Provides well-known names for default roles in MELRERO database.
	/// </summary>
	public static class WellKnownRoles
	{
		/// <summary>
		/// The well-known role name 'db_datareader'.
		/// <para/>
		/// Members of the fixed database role db_datareader can run any SELECT statement in a database.
		/// </summary>
		public const string DataReader = "db_datareader";

		/// <summary>
		/// The well-known role name 'db_datawriter'.
		/// <para/>
		/// Members of the fixed database role db_datawriter can add, delete, or change data in all user tables for a database.
		/// </summary>
		public const string DataWriter = "db_datawriter";

		/// <summary>
		/// The well-known role name 'db_owner'.
		/// <para/>
		/// Members of the db_owner role can perform all configuration and maintenance activities on the database.
		/// </summary>
		public const string DbOwner = "db_owner";

		/// <summary>
		/// The well-known role name 'STExec'.
		/// </summary>
		public const string STExec = "STExec";

		/// <summary>
		/// The well-known role name 'STCatalogUpdate'.
		/// </summary>
		public const string STCatalogUpdate = "STCatalogUpdate";
	}
}
