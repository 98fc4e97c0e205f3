/*
 * Pairs a binary SID with an account name, either read from SQL Server catalog views or translated
 * from a Windows account.
 */
namespace MELRERO.Data.SchemaInstaller.SqlPrincipals
{
	sealed class SqlSecurityPrincipal
	{
		private readonly byte[] _sqlSid;
		private readonly string _userName;

		internal SqlSecurityPrincipal( byte[] sid, string userName )
		{
			_sqlSid = sid;
			_userName = userName;
		}

		internal string AccountName
		{
			get { return _userName; }
		}

		internal byte[] SqlSid
		{
			get { return _sqlSid; }
		}
	}
}
