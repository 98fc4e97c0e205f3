using System.Threading.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// A class used to wrap UserControls to be embedded into the Project Explorer
    /// </summary>
    public class EmbeddedUserControl : STUserControl
    {
        /// <summary>
        /// Performs the actual refreshing of the UserControl if the LoadAsync has completed
        /// Otherwise, it performs a LoadAsync operation
        /// </summary>
        protected virtual Task RefreshInternalAsync()
        {
            return Task.CompletedTask;
        }

        internal Task RefreshAsync()
        {
            // The first refresh before loading has finished performs the load instead. Later
            // refreshes go to RefreshInternalAsync.
            if (!IsLoadComplete) return LoadAsync();
            return RefreshInternalAsync();
        }
    }
}
