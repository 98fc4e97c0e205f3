using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DistributionPersistManager : PersistManagerBase
    {
        #region Queries

        private const string SelectAllQuery = "SELECT [Id], [Value], [Description] FROM [Nix].[Distribution]";

        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of the PersistManager class and uses the requested connection.
        /// </summary>
        internal DistributionPersistManager(Connection connection) : base(connection) { }
        #endregion

        #region SelectAll

        /// <summary>
        /// Reads all record in the database and loads data one by one to a list.
        /// </summary>
        /// <param name="cancellationToken">The token to cancel this async call.</param>
        /// <returns>An IList(of DistributionAccessor) containing the loaded data.</returns>
        internal async Task<IList<DistributionAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllCommand())
            {
                return await PopulateListAsync<DistributionAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion SelectAll

        #region Private methods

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
                cmd?.Dispose();
                throw;
            }
        }

        #endregion Private methods
    }
}
