/*
 * Lists the installable service packs that match a product name and a service pack name, with an
 * optional latestOrdinal argument.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.ServicePacks
{
    public interface IInstallableServicePackRepository : IRepository
    {
        #region Methods

        Task<IReadOnlyList<InstallableServicePack>> FindAsync(string productName, string servicePackName, int? latestOrdinal, CancellationToken cancellationToken);

        #endregion
    }
}
