/*
 * Works out which of three authentication modes a connection string uses from its Integrated
 * Security flag and User ID. The public methods use that mode to compare the logins of two
 * connection strings and to check whether an account name fits a mode.
 */
namespace MELRERO.Data.SchemaInstaller.SqlPrincipals
{
	using System;
	using System.Data.SqlClient;
	using Core.Win32;

	/// <summary>
	/// Provides SQL Server authentication related logic.
	/// </summary>
	public static class SqlAuthentication
	{
		/// <summary>
		/// The string is parsed by SqlConnectionStringBuilder, so a malformed string throws there
		/// before any mode is worked out.
		/// </summary>
		public static AuthenticationMode GetAuthenticationMode(string connectionString)
		{
			SqlConnectionStringBuilder connectionParser = new SqlConnectionStringBuilder(connectionString);
			return GetAuhenicationModeInernal(connectionParser);
		}
		public static bool AreSqlUsersEqual(string connectionStringA, string connectionStringB)
		{
			SqlConnectionStringBuilder connectionParserA = new SqlConnectionStringBuilder(connectionStringA);
			SqlConnectionStringBuilder connectionParserB = new SqlConnectionStringBuilder(connectionStringB);
			AuthenticationMode authenticationModeA = GetAuhenicationModeInernal(connectionParserA);
			AuthenticationMode authenticationModeB = GetAuhenicationModeInernal(connectionParserB);

			// Two integrated Windows strings never count as equal, because no User ID names the
			// account. Otherwise the modes must match and the User IDs compare case-insensitively,
			// so "Sa" and "sa" under SQL authentication are equal.
			return authenticationModeA != AuthenticationMode.IntegratedWindows &&
				   authenticationModeA == authenticationModeB &&
				   String.Equals(connectionParserA.UserID, connectionParserB.UserID, StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsValidAccountFormat( AuthenticationMode authenticationMode, string accountName )
		{
			// A specific Windows user must pass the Windows account format check.
			if( authenticationMode == AuthenticationMode.SpecificWindowsUser )
			{
				return WindowsAccount.IsValidAccountFormat( accountName );
			}
			else
			{
				// SQL mode only needs a non-empty name. Integrated Windows accepts any name,
				// including null or empty.
				return authenticationMode != AuthenticationMode.Sql || !String.IsNullOrEmpty( accountName );
			}
		}

		/// <summary>
		/// Integrated Security=true with a User ID gives SpecificWindowsUser, and without one gives
		/// IntegratedWindows. Any non-integrated string gives Sql, even when it has no User ID.
		/// </summary>
		private static AuthenticationMode GetAuhenicationModeInernal(SqlConnectionStringBuilder connectionParser)
		{
			if (connectionParser.IntegratedSecurity)
			{
				if (!String.IsNullOrEmpty(connectionParser.UserID))
				{
					return AuthenticationMode.SpecificWindowsUser;
				}
				else
				{
					return AuthenticationMode.IntegratedWindows;
				}
			}
			else
			{
				return AuthenticationMode.Sql;
			}
		}
	}

	/// <summary>
	/// Defines the standard authentication mode types.
	/// </summary>
	public enum AuthenticationMode
	{
		/// <summary>
		/// Windows authentication.
		/// </summary>
		IntegratedWindows = 0,
		/// <summary>
		/// Specific Windows user authentication.
		/// </summary>
		SpecificWindowsUser = 1,
		/// <summary>
		/// SQL login authentication.
		/// </summary>
		Sql = 2
	}
}
