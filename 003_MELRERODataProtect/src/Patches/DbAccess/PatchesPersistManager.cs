using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class PatchesPersistManager : PersistManagerBase
    {
        private const string BulkInsertAndSelectQuery = "[dbo].[Patches_InsertAndSelect]";

        public PatchesPersistManager(Connection connection)
            : base(connection)
        {
        }

        public async Task<IList<PatchesAccessor>> BulkInsertAndSelectAsync(IEnumerable<PatchesAccessor> patches, CancellationToken cancellationToken)
        {
            if (patches == null)
            {
                throw new ArgumentNullException("patches");
            }

            using (SqlCommand cmd = CreateBulkInsertAndSelectCommand(patches))
            {
                return await PopulateListAsync<PatchesAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateBulkInsertAndSelectCommand(IEnumerable<PatchesAccessor> patches)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkInsertAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter = cmd.Parameters.Add(new SqlParameter("@pPatches", SqlDbType.Structured) { TypeName = "[dbo].[Patches]" });
                parameter.Value = patches.Any() ? patches.Select(acc => acc.ToSqlDataRecord()) : null;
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
