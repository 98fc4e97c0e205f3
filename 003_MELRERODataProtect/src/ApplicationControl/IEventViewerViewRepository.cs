/*
 * Declares the repository contract for stored event-viewer views: read them as a whole list or
 * singly by name or numeric id, and write them through a combined add-or-update or a remove by id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.ApplicationControl
{
    public interface IEventViewerViewRepository : IRepository
    {
        Task<IReadOnlyList<EventViewerView>> FindAsync(CancellationToken cancellationToken);
        Task<EventViewerView> FindAsync(string name, CancellationToken cancellationToken);
        Task<EventViewerView> FindAsync(int id, CancellationToken cancellationToken);
        Task AddOrUpdateAsync(EventViewerView view, CancellationToken cancellationToken);
        Task RemoveAsync(int id, CancellationToken cancellationToken);
    }
}
