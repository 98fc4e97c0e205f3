using MELRERO.Data.DbAccessLayer;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchScanConfigurationPatchGroupPersistManager : PersistManagerBase
    {
        private const string MergeQuery = "[Nix].[PatchScanConfigurationPatchGroup_Merge]";

        internal PatchScanConfigurationPatchGroupPersistManager(Connection connection) : base(connection) { }

        internal void Merge(int patchScanConfigurationId, IdCollection patchGroupsToMerge)
        {
            if (patchGroupsToMerge == null) throw new ArgumentNullException(nameof(patchGroupsToMerge));
            using (SqlCommand cmd = CreateMergeCommand(patchScanConfigurationId, patchGroupsToMerge))
            {
                ExecuteNonQuery(cmd, false);
            }
        }

        private static SqlCommand CreateMergeCommand(int patchScanConfigurationId, IdCollection patchGroupsToMerge)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(MergeQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pPatchScanConfigurationId", SqlDbType.Int).Value = patchScanConfigurationId;
                SqlParameter patchGroupsParameter = cmd.Parameters.Add(new SqlParameter("@pPatchGroupsToMerge", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" });
                patchGroupsParameter.Value = ((SqlDataRecordCollection)patchGroupsToMerge).Count == 0 ? null : patchGroupsToMerge;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null) cmd.Dispose();
                throw;
            }
        }
    }
}
