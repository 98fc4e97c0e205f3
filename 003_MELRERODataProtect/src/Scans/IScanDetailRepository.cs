/*
 * Loads one scan's details by int id, either in full or without machine information.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IScanDetailRepository : IRepository
    {
        #region Methods

        Task<ScanDetail> FindAsync(int scanId,
            CancellationToken cancellationToken);

        Task<ScanDetail> FindWithoutMachineInformationAsync(int scanId, CancellationToken cancellationToken);

        #endregion
    }
}
