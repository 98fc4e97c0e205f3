using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    /// <summary>
    /// Manager for the Virtual.VirtualOwnership object. Handles inserting, updating, and selecting based upon a variety
    /// of criteria.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class VirtualOwnershipPersistManager : PersistManagerBase
    {
        #region Constants

        private const string InsertObjectQuery = "INSERT INTO [Virtual].[VirtualOwnership] ( [entityId], [usageType], [ownerSid] ) VALUES ( @pentityId, @pusageType, @pownerSid )";
        private const string DeleteUnreferencedVirtualDataQuery = "[Virtual].[DeleteUnreferencedVirtualData]";

        #endregion

        #region Constructors

        internal VirtualOwnershipPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Instance methods

        internal void InsertObject(
            VirtualOwnershipAccessor accessor)
        {
            if (accessor is null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            PrepareInsert(accessor);
            using var cmd = CreateInsertObjectCommand(accessor);
            ExecuteNonQuery(cmd, true);
        }

        private static SqlCommand CreateInsertObjectCommand(VirtualOwnershipAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(
                    "@pentityId",
                    SqlDbType.Int).Value = accessor._data.EntityId;

                cmd.Parameters.Add(
                    "@pusageType",
                    SqlDbType.TinyInt).Value = accessor._data.UsageType;

                cmd.Parameters.Add(
                    "@pownerSid",
                    SqlDbType.VarBinary,
                    68).Value = accessor._data.OwnerSid;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<(int vCenterDeleteCount, int failedvCenterDeleteCount, int hypervisorDeleteCount, int failedHypervisorDeleteCount)> DeleteUnreferencedVirtualDataAsync(
            int batchSize,
            CancellationToken cancellationToken)
        {
            using var cmd = CreateDeleteUnreferencedVirtualDataCommand(batchSize);
            await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            int vCenterDeleteCount = (int)cmd.Parameters["@pvCenterDeleteCount"].Value;
            int failedvCenterDeleteCount = (int)cmd.Parameters["@pFailedvCenterDeleteCount"].Value;
            int hypervisorDeleteCount = (int)cmd.Parameters["@pHypervisorDeleteCount"].Value;
            int failedHypervisorDeleteCount = (int)cmd.Parameters["@pFailedHypervisorDeleteCount"].Value;

            return (vCenterDeleteCount, failedvCenterDeleteCount, hypervisorDeleteCount, failedHypervisorDeleteCount);
        }

        private static SqlCommand CreateDeleteUnreferencedVirtualDataCommand(int batchSize)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteUnreferencedVirtualDataQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(
                    "@pBatchSize",
                    SqlDbType.Int).Value = batchSize;

                cmd.Parameters.Add(
                    "@pvCenterDeleteCount",
                    SqlDbType.Int).Direction = ParameterDirection.Output;

                cmd.Parameters.Add(
                    "@pFailedvCenterDeleteCount",
                    SqlDbType.Int).Direction = ParameterDirection.Output;

                cmd.Parameters.Add(
                    "@pHypervisorDeleteCount",
                    SqlDbType.Int).Direction = ParameterDirection.Output;

                cmd.Parameters.Add(
                    "@pFailedHypervisorDeleteCount",
                    SqlDbType.Int).Direction = ParameterDirection.Output;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        #endregion
    }
}
