namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    #region using directives.

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    #endregion using directives.

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellResultPersistManager : PersistManagerBase
    {
        #region Fields.

        private const string CreateTempTableQuery =
"CREATE TABLE [#PowerShellResult] ( [id] [int] NULL, [powerShellRunId] [int] NOT NULL, [machineId] [int] NOT NULL, [machineGroupName] [nvarchar](100) COLLATE DATABASE_DEFAULT NULL, [resultFolder] [nvarchar](260) COLLATE DATABASE_DEFAULT NULL, [ended] [datetime] NOT NULL, [displayResult] [nvarchar](100) COLLATE DATABASE_DEFAULT NOT NULL )";

        private const string BulkMergeAndSelectQuery =
"INSERT INTO [dbo].[PowerShellResult] ( [powerShellRunId], [machineId], [machineGroupName], [resultFolder], [ended], [displayResult] ) OUTPUT INSERTED.[id], INSERTED.[powerShellRunId], INSERTED.[machineId], INSERTED.[machineGroupName], INSERTED.[resultFolder], INSERTED.[ended], INSERTED.[displayResult] SELECT newResult.[powerShellRunId], newResult.[machineId], newResult.[machineGroupName], newResult.[resultFolder], newResult.[ended], newResult.[displayResult] FROM [#PowerShellResult] AS newResult DROP TABLE [#PowerShellResult];";

        #endregion Fields.

        #region Internal non-generated members.

        internal async Task BulkMergeAsync(IEnumerable<PowerShellResultAccessor> resultAccessors, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(resultAccessors, cancellationToken).ConfigureAwait(false);

            Dictionary<ScriptResultNaturalKey, PowerShellResultAccessor> dbIdLookup =
                (await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false)).ToDictionary(accessor => new ScriptResultNaturalKey(accessor));

            foreach (PowerShellResultAccessor accessor in resultAccessors)
            {
                ScriptResultNaturalKey nonDbKey = new ScriptResultNaturalKey(accessor);
                accessor._data.Id = dbIdLookup[nonDbKey].Id;
            }
        }

        #endregion

        #region Constructors.

        internal PowerShellResultPersistManager(MELRERO.Data.DbAccessLayer.Connection connection)
            : base(connection)
        {
        }

        #endregion Constructors.

        #region Methods.

        internal Task BulkInsertAsync(IEnumerable<PowerShellResultAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("#PowerShellResult", accessors, PowerShellResultAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, chkRowCount: false, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal async Task<IList<PowerShellResultAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
            {
                return await base.PopulateListAsync<PowerShellResultAccessor>(cmd, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        #endregion Methods.

        #region Private static methods.

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch
            {
                cmd?.Dispose();
                throw;
            }
        }
        #endregion

        #region Private classes
        private sealed class ScriptResultNaturalKey : IEquatable<ScriptResultNaturalKey>
        {
            private readonly int _machineId;
            private readonly int _runId;

            internal ScriptResultNaturalKey(PowerShellResultAccessor accessor)
            {
                this._machineId = accessor.MachineId;
                this._runId = accessor.PowerShellRunId;
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as ScriptResultNaturalKey);
            }

            public override int GetHashCode()
            {
                return _machineId ^ _runId;
            }

            public bool Equals(ScriptResultNaturalKey other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                else if (other == null)
                {
                    return false;
                }
                return 
                    this._machineId == other._machineId &&
                    this._runId == other._runId;
            }
        }
        #endregion
    }
}
