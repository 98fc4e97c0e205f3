/*
 * Reads the server's edition, product version and machine name with a single SERVERPROPERTY query
 * and turns the row into a ServerProfileAccessor. SelectAsync builds the text command through
 * CreateSelectCommand and passes it, with the cancellation token, to the base class's
 * PopulateObjectAsync. It then disposes the command once that await finishes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

using CodeGenerationAttribute = System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace MELRERO.Services.Administration.DbAccess
{
	[CodeGeneration("DbalGenerator", "2.19.34467.0")]
	internal sealed class ServerProfilePersistManager: PersistManagerBase
	{
		// ===============================================
		// Public constructors
		// ===============================================

		#region Constructors

		internal ServerProfilePersistManager(Connection connection)
			: base(connection)
		{
		}

		#endregion

		// ===============================================
		// Public protected/private methods
		// ===============================================

		#region Methods

		internal async Task<ServerProfileAccessor> SelectAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = ServerProfilePersistManager.CreateSelectCommand())
			{
				// The using block keeps the command alive until the awaited population completes,
				// and ConfigureAwait(false) means the method does not resume on the caller's
				// context.
				return await this.PopulateObjectAsync<ServerProfileAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		// ===============================================
		// Private protected/private methods
		// ===============================================

		private static SqlCommand CreateSelectCommand()
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(ServerProfilePersistManager.SelectQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				// If setting up the command fails after it was created, it is disposed here, so
				// the caller never receives a half-built command. The bare throw keeps the
				// original stack trace.
				if (cmd != null)
					cmd.Dispose();
				
				throw;
			}
		}

		#endregion

		// ===============================================
		// Private members
		// ===============================================

		#region Private constants

		private const string SelectQuery =
    "SELECT CAST(SERVERPROPERTY(N'Edition') AS NVARCHAR(128)) AS Edition, " +
    "CAST(SERVERPROPERTY(N'ProductVersion') AS NVARCHAR(128)) AS ProductVersion, " +
    "CAST(SERVERPROPERTY(N'MachineName') AS NVARCHAR(128)) AS MachineName";

		#endregion
	}
}
