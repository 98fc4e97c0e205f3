namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the PatchProductFilter Persist Manager
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchProductFilterPersistManager : PersistManagerBase
    {
        /// <summary>
        /// A query to merge a scantemplate Id and a list of PatchProductFilter Accessors.
        /// </summary>
        private const string MergeByScanTemplateIdQuery = "[dbo].[PatchProductFilter_MergeByScanTemplateId]";

        /// <summary>
        /// A query to delete a PatchProductFilter.
        /// </summary>
        private const string DeleteByScanTemplateIdQuery = @"DELETE FROM [dbo].[PatchProductFilter] WHERE [scanTemplateId] = @pscanTemplateId";

        /// <summary>
        /// A query to select PatchProductFilters by scanTemplateId in the data storage layer.
        /// </summary>
        private const string SelectByscanTemplateIdQuery = @"SELECT [id], [scanTemplateId], [catalogId], [type], [isIncluded] FROM [dbo].[PatchProductFilter] WHERE [scanTemplateId] = @pscanTemplateId";

        private const string SelectByScanTemplateIdsQuery = @"SELECT filter.[id], filter.[scanTemplateId], filter.[catalogId], filter.[type], filter.[isIncluded] FROM [dbo].[PatchProductFilter] AS filter INNER JOIN @pscanTemplateIds AS candidate ON candidate.[Id] = filter.[scanTemplateId];";

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchProductFilterPersistManager"/> class.
        /// </summary>
        /// <param name="connection">The database connection object to be used by all data access methods within this instance.</param>
        internal PatchProductFilterPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal void MergeByScanTemplateId(int scanTemplateId, IEnumerable<PatchProductFilterAccessor> patchProductFilter)
        {
            if (patchProductFilter == null)
            {
                throw new ArgumentNullException("patchProductFilter");
            }

            using (var cmd = CreateMergeByScanTemplateIdCommand(scanTemplateId, patchProductFilter))
            {
                base.ExecuteNonQuery(cmd, false);
            }
        }

        /// <summary>
        /// Synchronous method to delete a PatchProductFilter by scanTemplateId.
        /// </summary>
        /// <param name="scanTemplateId">Column Value</param>
        internal void DeleteByScanTemplateId(int scanTemplateId)
        {
            using (var cmd = CreateDeleteByScanTemplateIdCommand(scanTemplateId))
            {
                base.ExecuteNonQuery(cmd, false);
            }
        }

        /// <summary>
        /// Asynchronously select PatchProductFilters by scanTemplateId.
        /// </summary>
        /// <param name="scanTemplateId">Column Value</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>A task that produces an IList of PatchProductFilterAccessor.</returns>
        internal async Task<IList<PatchProductFilterAccessor>> SelectByscanTemplateIdAsync(int scanTemplateId, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectByscanTemplateIdCommand(scanTemplateId))
            {
                return await base.PopulateListAsync<PatchProductFilterAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<PatchProductFilterAccessor>> SelectByScanTemplateIdsAsync(IdCollection scanTemplateIds, CancellationToken cancellationToken)
        {
            if (scanTemplateIds == null)
            {
                throw new ArgumentNullException("scanTemplateIds");
            }

            using (var cmd = CreateSelectByScanTemplateIdsCommand(scanTemplateIds))
            {
                return await base.PopulateListAsync<PatchProductFilterAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create the command for use in the MergeByScanTemplateId method.
        /// </summary>
        /// <param name="scanTemplateId">A Template Scan Id.</param>
        /// <param name="patchProductFilter">PatchProductFilters to process.</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateMergeByScanTemplateIdCommand(int scanTemplateId, IEnumerable<PatchProductFilterAccessor> patchProductFilter)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(MergeByScanTemplateIdQuery);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pscanTemplateId", SqlDbType.Int).Value = scanTemplateId;

                var filters = cmd.Parameters.Add(new SqlParameter("@pPatchProductFilter", SqlDbType.Structured) { TypeName = "[dbo].[PatchProductFilter]" });
                filters.Value = patchProductFilter.Any() ? patchProductFilter.Select(acc => acc.ToSqlDataRecord()) : null;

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

        /// <summary>
        /// Create the command for use in the DeleteByScanTemplateId method.
        /// </summary>
        /// <param name="scanTemplateId">Column Value</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateDeleteByScanTemplateIdCommand(int scanTemplateId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteByScanTemplateIdQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pscanTemplateId", SqlDbType.Int).Value = scanTemplateId;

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

        /// <summary>
        /// Create the command for use in the SelectByscanTemplateIdAsync method.
        /// </summary>
        /// <param name="scanTemplateId">Column Value</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectByscanTemplateIdCommand(int scanTemplateId)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByscanTemplateIdQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pscanTemplateId", SqlDbType.Int).Value = scanTemplateId;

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

        private static SqlCommand CreateSelectByScanTemplateIdsCommand(IdCollection scanTemplateIds)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectByScanTemplateIdsQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@pscanTemplateIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = scanTemplateIds;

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
