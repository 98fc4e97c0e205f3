using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class BulletinKBPersistManager : PersistManagerBase
    {
        private const string SelectByCountIndexBulletinIdKbsQuery = "[dbo].[BulletinKb_SelectByCountIndexBulletinIdKbs]";
        private const string SelectByIdQuery = "[dbo].[BulletinKb_SelectById]";

        internal BulletinKBPersistManager(Connection connection) : base(connection) { }

        internal async Task<IList<BulletinKBAccessor>> SelectByCountIndexBulletinIdKbsAsync(int count, int startIndex, NCharNCharCollection bulletinKbSelection, CancellationToken cancellationToken)
        {
            if (bulletinKbSelection is null)
                throw new ArgumentNullException(nameof(bulletinKbSelection));

            using var cmd = CreateSelectByCountIndexBulletinIdKbsCommand(count, startIndex, bulletinKbSelection);
            return await PopulateListAsync<BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<BulletinKBAccessor?> SelectByIdAsync(int? id, CancellationToken cancellationToken)
        {
            using var cmd = CreateSelectByIdCommand(id);
            return await PopulateObjectAsync<BulletinKBAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }


        private static SqlCommand CreateSelectByCountIndexBulletinIdKbsCommand(int count, int startIndex, NCharNCharCollection bulletinKbSelection)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByCountIndexBulletinIdKbsQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                cmd.Parameters.Add("@pStartIndex", SqlDbType.Int).Value = startIndex;
                var pbulletinKbSelection = cmd.Parameters.Add(new SqlParameter("@pbulletinKbSelection", SqlDbType.Structured) { TypeName = "[dbo].[NCharNCharSelection]" });
                pbulletinKbSelection.Value = bulletinKbSelection.Count == 0 ? null : bulletinKbSelection;

                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByIdCommand(int? id)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                var pId = cmd.Parameters.Add("@pId", SqlDbType.Int);
                pId.Value = id ?? (object)DBNull.Value;

                return cmd;
            }
            catch (System.Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    } // end of class BulletinKBPersistManager
}
