namespace MELRERO.Backup.Protect.DbAccess
{
    using MELRERO.Data.DbAccessLayer;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class RelayServerPersistManager : PersistManagerBase
    {
        private const string SelectAllQuery = @"SELECT [relayID], [relayName], [relayConsolePath], [relayClientType], [relayClientPath], [relayClientSSL], [relayClientHttpPort], [version], [autoSync] FROM [dbo].[RelayServer]";

        internal RelayServerPersistManager(MELRERO.Data.DbAccessLayer.Connection connection) : base(connection)
        {
        }

        internal async Task<IList<RelayServerAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllCommand())
            {
                return await base.PopulateListAsync<RelayServerAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectAllQuery);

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
