/*
 * Wraps a ConsoleScheduledTasksView in a Message so it can travel through the messaging layer; the
 * view is set once in the constructor, not checked for null, and read back through View.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    public sealed class NavigateToConsoleScheduledTasksViewMessage : Message
    {
        #region fields

        private readonly ConsoleScheduledTasksView _view;

        #endregion

        public NavigateToConsoleScheduledTasksViewMessage(ConsoleScheduledTasksView view)
        {
            _view = view;
        }

        #region properties

        public ConsoleScheduledTasksView View
        {
            get { return _view; }
        }

        #endregion
    }
}
