using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;


namespace MELRERO.Data.Services.Maintenance.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DbMaintenancePersistManager : PersistManagerBase
    {
        internal DbMaintenancePersistManager(Connection connection) :
            base(connection)
        { }

        internal async Task BackupAsync(string databaseName, string backupPath, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(databaseName, "databaseName", 128);
            using (SqlCommand cmd = CreateBackupCommand(databaseName, backupPath))
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task RebuildIndexesAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateRebuildIndexesCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        #region Query constants

        private const string BackupQuery = "[Services].[BackupDatabase]";
        private const string RebuildIndexesQuery = "[Services].[RebuildIndexes]";

        #endregion

        #region Factory methods

        private static SqlCommand CreateBackupCommand(string databaseName, string backupPath)
        {
            SqlCommand result = null;

            try
            {
                result = DbCommandFactory.Create(BackupQuery);

                result.CommandType = CommandType.StoredProcedure;
                result.Parameters.Add("@pDatabaseName", SqlDbType.NVarChar, 128).Value = databaseName;
                result.Parameters.Add("@pBackupPath", SqlDbType.NVarChar, -1).Value = backupPath;

                return result;
            }
            catch (Exception)
            {
                if (result != null) { result.Dispose(); }

                throw;
            }
        }

        private static SqlCommand CreateRebuildIndexesCommand()
        {
            SqlCommand result = null;

            try
            {
                result = DbCommandFactory.Create(RebuildIndexesQuery);

                result.CommandType = CommandType.StoredProcedure;

                return result;
            }
            catch (Exception)
            {
                if (result != null) { result.Dispose(); }

                throw;
            }
        }

        #endregion
    }
}
