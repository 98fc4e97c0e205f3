using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class MachineDeploymentStatusPersistManager: PersistManagerBase
    {
        // ▼▼▼ TokenReplace:KeyNamesClassMember ▼▼▼
        private static readonly string[] _keyNames = new string[ ]
        {
            "id"
        };
        // ▲▲▲ TokenReplace:KeyNamesClassMember ▲▲▲
        // ▼▼▼ TokenReplace:ColumnNamesClassMember ▼▼▼
        private static readonly string[] _columnNames = new string[ ]
        {
            "machineDeploymentId",
            "code",
            "created",
            "message",
            "nativeCode",
            "overallState",
            "sequence"
        };
        // ▲▲▲ TokenReplace:ColumnNamesClassMember ▲▲▲
        // ▼▼▼ TokenReplace:FullTableNameClassMember ▼▼▼
        private const string TableName = "[dbo].[MachineDeploymentStatus]";
        // ▲▲▲ TokenReplace:FullTableNameClassMember ▲▲▲
        #region Constructors

        internal MachineDeploymentStatusPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Methods
        internal Task BulkInsertAsync ( IEnumerable<MachineDeploymentStatusAccessor> accessors, CancellationToken cancellationToken )
        {
            return BulkInsertAsync(TableName, accessors, MachineDeploymentStatusAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        #endregion
    }
}
