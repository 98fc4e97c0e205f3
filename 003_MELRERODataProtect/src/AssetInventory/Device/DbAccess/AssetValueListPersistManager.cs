using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetValueListPersistManager
        :
        PersistManagerBase
    {
        private const string TableName = "[dbo].[AssetValueList]";
        private static readonly string[] _keyNames = new string[] 
        {
            "assetValueId", 
            "ordinal", 
        };

        private static readonly string[] _columnNames = new string[] 
        {
            "value", 
        };

        internal AssetValueListPersistManager(Connection connection) : base(connection)
        {
        }

        internal Task BulkInsertAsync(
            IEnumerable<AssetValueListAccessor> accessors,
            System.Threading.CancellationToken cancellationToken
            )
        {
            return BulkInsertAsync(
                TableName,
                accessors,
                AssetValueListAccessor.CreateBulkCopyColumnMappings,
                cancellationToken
                );
        }
    }
}
