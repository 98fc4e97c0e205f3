#pragma warning disable 1591

namespace MELRERO.Data.Services.Machines.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.DbAccessLayer.Exceptions;
    using Microsoft.SqlServer.Server;
    using CodeGenHelpers = MELRERO.Data.DbAccessLayer.CodeGenHelpers;


    /// <summary>
    /// Implementation of the 'Platform_SelectByIds', 'Platform_InsertAndSelect' DBAL command set.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PlatformPersistManager : PersistManagerBase
    {
        private const String SelectByIdsQuery = @"SELECT existing.[Id], existing.[OSType], existing.[Architecture], existing.[Distribution], existing.[PlatformVersion] FROM [dbo].[Platform] AS existing INNER JOIN [dbo].[ScanMachines] AS sm ON sm.[platformId] = existing.[Id] INNER JOIN @pmachineIds AS selection ON sm.[smachID] = selection.[Id];";
        private const String InsertAndSelectQuery = "[dbo].[Platform_InsertAndSelect]";


        // ----- Public methods -----
        internal async Task<IList<PlatformAccessor>> SelectByIdsAsync(IdCollection machineIds, CancellationToken cancellationToken)
        {
            if (machineIds == null)
                throw new ArgumentNullException("machineIds");

            using (var cmd = CreateSelectByIdsCommand(machineIds))
            {
                return await base.PopulateListAsync<PlatformAccessor>(cmd, cancellationToken)
                                 .ConfigureAwait(false);
            }
        }


        internal async Task<IList<PlatformAccessor>> InsertAndSelectAsync(IEnumerable<PlatformAccessor> platformSpec, CancellationToken cancellationToken)
        {
            if (platformSpec == null)
                throw new ArgumentNullException("platformSpec");

            using (var cmd = CreateInsertAndSelectCommand(platformSpec))
            {
                return await base.PopulateListAsync<PlatformAccessor>(cmd, cancellationToken)
                                 .ConfigureAwait(false);
            }
        }


        // ----- Private methods -----
        private static SqlCommand CreateSelectByIdsCommand(IdCollection machineIds)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByIdsQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@pmachineIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = machineIds;
                return cmd;
            }
            catch (Exception /* ignore */)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }


        private static SqlCommand CreateInsertAndSelectCommand(IEnumerable<PlatformAccessor> platformSpec)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@pPlatformSpec", SqlDbType.Structured) { TypeName = "[dbo].[PlatformSpec]" }).Value = platformSpec.Any() ? platformSpec.Select(acc => acc.ToSqlDataRecord()) : null;
                return cmd;
            }
            catch (Exception /* ignore */)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }


        // ----- Ctors -----
        internal PlatformPersistManager(Connection connection) : base(connection)
        {
            // Nothing needed here yet.
        }
    }
}
