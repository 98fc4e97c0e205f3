/*
 * Carries the view control and its work-item controller for an operations-monitor task-closed
 * event; both are set once in the constructor and exposed read-only.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor;

using System;
using System.Windows.Forms;

using MELRERO.UI.Controllers.Tasks;

internal sealed class OperationsMonitorTaskClosedEventArgs : EventArgs
{
    private readonly IWorkItemController _controller;
    private readonly Control _view;

    internal OperationsMonitorTaskClosedEventArgs(Control view, IWorkItemController controller)
    {
        this._view = view;
        this._controller = controller;
    }

    internal IWorkItemController Controller => this._controller;

    internal Control View => this._view;
}
