namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the ScanMachineDomain Persist Manager
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachineDomainPersistManager : PersistManagerBase
    {
        /// <summary>
        /// A query to select all Domains from all scanmachines.
        /// </summary>
        private const string SelectAllQuery = @"SELECT DISTINCT [smachDomainName] AS [Name] FROM [dbo].[ScanMachines] WHERE ISNULL([smachDomainName], N'') <> N''";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanMachineDomainPersistManager"/> class.
        /// </summary>
        /// <param name="connection">The database connection object to be used by all data access methods within this instance.</param>
        internal ScanMachineDomainPersistManager(Connection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Asynchronously select all ScanMachineDomain.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>A task that produces an IList of ScanMachineDomainAccessor.</returns>
        internal async Task<IList<ScanMachineDomainAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllCommand())
            {
                return await base.PopulateListAsync<ScanMachineDomainAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create the command for use in the SelectAllAsync method.
        /// </summary>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);

                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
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
