using System.Windows.Forms;
using AMConsole.Models;
using AM;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Suspends and resumes the drawing of a grid while it is updated.
    /// </summary>
    public interface IGridUpdateHelper
    {
        /// <summary>
        /// Calls are expected in pairs, each SuspendDraw followed by a ResumeDraw.
        /// </summary>
        void SuspendDraw();
        void ResumeDraw();
    }
}
