using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls {
  /// <summary>
  /// Marks the console's task windows (<see cref="STForm"/>, <see cref="STToolbarForm"/>).
  /// </summary>
  public interface ITaskForm : IWin32Window {
    /// <summary>
    /// Scheduler that runs work on the window's UI thread.
    /// </summary>
    TaskScheduler UIScheduler { get; }
  }
}
