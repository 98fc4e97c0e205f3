/*
 * Base class that raises ItemChanged with the given arguments when a subclass calls OnItemChanged.
 */
using System;

namespace MELRERO.CustomPatch.Data
{
    public class ChangeNotifyItem : IChangeNotifyItem
    {
        public event EventHandler ItemChanged;

        protected void OnItemChanged(EventArgs e)
        {
            ItemChanged?.Invoke(this, e);
        }
    }
}
