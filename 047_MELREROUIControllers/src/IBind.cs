using System.Collections.Generic;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// A view that shows a set of items of one type; a presenter hands it the items to bind.
    /// </summary>
    public interface IBind<T>
    {
        void Bind(IReadOnlyCollection<T> items);
    }
}
