/*
 * Each public method checks its arguments, asks RepositoryFactory.Current for an
 * IEventViewerViewRepository and hands that single repository call to
 * ThreadingExtensions.RunOnDefaultAsync, returning the resulting task. No state is kept between
 * calls, so the four operations can be used in any order.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.UI.Controllers
{
    public static class ACEventViewerViewController
    {
        public static Task DeleteAsync(EventViewerView view, CancellationToken cancellationToken)
        {
            // A null view fails here on the calling thread, before anything is queued.
            Argument.NotNull(view, nameof(view));
            // The repository removes by view.Id alone, so only the identifier of the passed view
            // is used.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IEventViewerViewRepository>().RemoveAsync(view.Id, cancellationToken), cancellationToken);
        }

        public static Task<IReadOnlyList<EventViewerView>> FindAsync(CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IEventViewerViewRepository>().FindAsync(cancellationToken));
        }

        public static Task<EventViewerView> FindByNameAsync(string name, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            // Null or empty names are rejected before the lookup; what comes back for a name with
            // no match depends on the repository.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IEventViewerViewRepository>().FindAsync(name, cancellationToken));
        }

        public static Task SaveAsync(EventViewerView view, CancellationToken cancellationToken)
        {
            Argument.NotNull(view, nameof(view));
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IEventViewerViewRepository>().AddOrUpdateAsync(view, cancellationToken), cancellationToken);
        }
    }
}
