/*
 * Delegate types for asynchronous delete and rename commands, each taking an owner window and an
 * EventViewerView and resolving to a bool.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.AC.EventViewer
{
    internal delegate Task<bool> ViewDeleteAsync(IWin32Window owner, EventViewerView view);

    internal delegate Task<bool> ViewRenameAsync(IWin32Window owner, EventViewerView view);
}
