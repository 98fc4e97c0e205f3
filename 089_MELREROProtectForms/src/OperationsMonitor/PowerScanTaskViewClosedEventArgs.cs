using System;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// This class contains the event args for closed.
    /// </summary>
    internal sealed class PowerScanTaskViewClosedEventArgs : EventArgs
    {
        private readonly PowerScanTaskView _view;

        /// <summary>
        /// The view is stored as given and may be null, since the constructor does not check it.
        /// </summary>
        internal PowerScanTaskViewClosedEventArgs(PowerScanTaskView view)
        {
            _view = view;
        }

        internal PowerScanTaskView View => _view;
    }
}
