namespace MELRERO.Core.Messaging {
    using System;
    using System.Threading;

    /// <summary>
    /// Runs message deliveries on a synchronization context (for example the UI thread), or on
    /// the calling thread when there is none.
    /// </summary>
    public sealed class Dispatcher {

        private readonly SynchronizationContext _context;

        /// <summary>
        /// Creates the dispatcher; a null context runs every delivery inline on the caller's
        /// thread.
        /// </summary>
        public Dispatcher(SynchronizationContext context) {
            _context = context;
        }

        /// <summary>
        /// A dispatcher on the calling thread's synchronization context (the UI thread's in a
        /// window; none, so inline, in a service or console).
        /// </summary>
        public static Dispatcher CreateDefault() {
            return new Dispatcher(SynchronizationContext.Current);
        }

        /// <summary>The context deliveries run on, or null.</summary>
        public SynchronizationContext Context {
            get { return _context; }
        }

        /// <summary>
        /// Runs the action asynchronously on the context (inline when there is no context).
        /// </summary>
        public void Post(Action action) {
            Argument.NotNull(action, nameof(action));

            if (_context == null) {
                action();
            }
            else {
                _context.Post(state => ((Action)state)(), action);
            }
        }

        /// <summary>
        /// Runs the action synchronously on the context: inline when there is no context or the
        /// caller already runs on it.
        /// </summary>
        public void Send(Action action) {
            Argument.NotNull(action, nameof(action));

            if (_context == null || SynchronizationContext.Current == _context) {
                action();
            }
            else {
                _context.Send(state => ((Action)state)(), action);
            }
        }
    }
}
