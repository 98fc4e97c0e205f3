using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentPersistManager : PersistManagerBase
    {
        #region Queries

        private const string BulkMergeAndSelectQuery = "[Nix].[PatchDeployment_InsertAndSelect]";

        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of the PersistManager class and uses the requested connection.
        /// </summary>
        internal PatchDeploymentPersistManager(Connection connection) : base(connection) { }
        #endregion

        #region Insert 

        internal async Task<IList<PatchDeploymentAccessor>> BulkMergeAndSelectAsync(IEnumerable<PatchDeploymentAccessor> patchDeployments
            , IEnumerable<PatchDeploymentDetectedPatchAccessor> patchDeploymentDetectedPatches
            , IEnumerable<PatchDeploymentDetectedPatchActionAccessor> patchDeploymentDetectedPatchActions
            , CancellationToken cancellationToken)
        {
           
            if (patchDeployments == null)
            {
                throw new ArgumentNullException("patchDeployments");
            }
                
            if (patchDeploymentDetectedPatches == null)
            {
                throw new ArgumentNullException("patchDeploymentDetectedPatches");
            }
                
            if (patchDeploymentDetectedPatchActions == null)
            {
                throw new ArgumentNullException("patchDeploymentDetectedPatchActions");
            }                   
            

            using (SqlCommand cmd = CreateBulkMergeAndSelectCommand(patchDeployments, patchDeploymentDetectedPatches, patchDeploymentDetectedPatchActions))
            {
                return await PopulateListAsync<PatchDeploymentAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }       

        #endregion Insert

        #region Private methods
        
        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<PatchDeploymentAccessor> patchDeployments, IEnumerable<PatchDeploymentDetectedPatchAccessor> patchDeploymentDetectedPatches, IEnumerable<PatchDeploymentDetectedPatchActionAccessor> patchDeploymentDetectedPatchActions)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                var patchDeploymentsParam = cmd.Parameters.Add(new SqlParameter("@pPatchDeployments", SqlDbType.Structured)
                {
                    TypeName = "[Nix].[PatchDeployment]"
                });
                patchDeploymentsParam.Value = patchDeployments.Any() ? patchDeployments.Select(acc => acc.ToSqlDataRecord()) : null;

                var detectedPatchesParam = cmd.Parameters.Add(new SqlParameter("@pPatchDeploymentDetectedPatches", SqlDbType.Structured)
                {
                    TypeName = "[Nix].[PatchDeploymentDetectedPatch]"
                });
                detectedPatchesParam.Value = patchDeploymentDetectedPatches.Any() ? patchDeploymentDetectedPatches.Select(acc => acc.ToSqlDataRecord()) : null;

                var detectedPatchActionsParam = cmd.Parameters.Add(new SqlParameter("@pPatchDeploymentDetectedPatchActions", SqlDbType.Structured)
                {
                    TypeName = "[Nix].[PatchDeploymentDetectedPatchAction]"
                });
                detectedPatchActionsParam.Value = patchDeploymentDetectedPatchActions.Any() ? patchDeploymentDetectedPatchActions.Select(acc => acc.ToSqlDataRecord()) : null;
                
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        #endregion Private methods
    }
}
