/*
 * Fetches the detected power status recorded for one scan, looked up by the scan's Guid.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.PowerStatus
{
    public interface IDetectedPowerStatusRepository : IRepository
    {
        #region Methods

        Task<DetectedPowerStatus> FindAsync(Guid scanUid,
            CancellationToken cancellationToken);

        #endregion
    } //End interface IDetectedPowerStatusRepository
}
