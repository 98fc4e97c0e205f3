/*
 * Builds a resolution result export model from a sequence of import/export result entries,
 * asynchronously and cancellably.
 */
using MELRERO.Data.Services.ImportExport;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Resolution
{
    public interface IResolutionResultRepository : IRepository
    {
        #region Methods

        Task<ResolutionResultExportModel> FindAsync(IEnumerable<ResultImportExport> resultImportExports, CancellationToken cancellationToken);

        #endregion
    } //End interface IResolutionResultRepository
} //End namespace MELRERO.Data.Protect.Resolution
