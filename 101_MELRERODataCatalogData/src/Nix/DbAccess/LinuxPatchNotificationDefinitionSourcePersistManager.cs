using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
    /// <summary>
    /// Class with Persist manager for LinuxPatchNotificationDefinitionSource.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinuxPatchNotificationDefinitionSourcePersistManager : PersistManagerBase
    {
        #region Temp Table Related Code

        private const string CreateTempTableQuery = "CREATE TABLE [#LinuxPatchNotificationDefinitionSource] ( [NotificationId] UNIQUEIDENTIFIER NOT NULL, [PatchId] UNIQUEIDENTIFIER NOT NULL )";

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchNotificationDefinitionSourcePersistManager"/> class.
        /// </summary>
        /// <param name="connection">Connection to the database</param>
        internal LinuxPatchNotificationDefinitionSourcePersistManager(Connection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Implementation of BulkInsert function.
        /// </summary>
        /// <param name="accessors">The accessors describes the records to insert</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> representing inserting records to the temporary table on the server.</returns>
        internal Task BulkInsertAsync(IEnumerable<LinuxPatchNotificationDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
        {
            return BulkInsertAsync(
                "#LinuxPatchNotificationDefinitionSource",
                accessors,
                LinuxPatchNotificationDefinitionSourceAccessor.CreateBulkCopyColumnMappings,
                cancellationToken);
        }

        /// <summary>
        /// Implementation of CreateTempTable function.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task"/> representing creating the temporary table on the server.</returns>
        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
        #endregion
    }
}
