/*
 * Passes every trace event, data item, write and flush straight to a single target listener,
 * adding no filtering or formatting of its own. The target is fixed at construction and used for
 * the wrapper's whole lifetime. The wrapper takes the target's name, so both report the same Name.
 */
namespace MELRERO.Core.Diagnostics {
    using System;
    using System.Diagnostics;

    /// <summary>
    /// A trace listener handing everything it gets to another listener, e.g. one living in another
    /// application domain (listeners are marshalled by reference).
    /// </summary>
    public sealed class ForwarderTraceListener : TraceListener {

        private readonly TraceListener _target;

        public ForwarderTraceListener(TraceListener target) {
            // A null target is refused up front, because every override dereferences it without
            // checking.
            Argument.NotNull(target, nameof(target));

            _target = target;
            Name = target.Name;
        }

        /// <inheritdoc/>
        public override Boolean IsThreadSafe {
            // Thread safety is whatever the target reports, so the tracing infrastructure locks
            // around this wrapper exactly as it would around the target itself.
            get { return _target.IsThreadSafe; }
        }

        /// <inheritdoc/>
        public override void TraceEvent(TraceEventCache eventCache, String source, TraceEventType eventType, Int32 id, String message) {
            _target.TraceEvent(eventCache, source, eventType, id, message);
        }

        /// <inheritdoc/>
        public override void TraceEvent(TraceEventCache eventCache, String source, TraceEventType eventType, Int32 id, String format, params Object[] args) {
            _target.TraceEvent(eventCache, source, eventType, id, format, args);
        }

        /// <inheritdoc/>
        public override void TraceData(TraceEventCache eventCache, String source, TraceEventType eventType, Int32 id, Object data) {
            _target.TraceData(eventCache, source, eventType, id, data);
        }

        /// <inheritdoc/>
        public override void Write(String message) {
            _target.Write(message);
        }

        /// <inheritdoc/>
        public override void WriteLine(String message) {
            _target.WriteLine(message);
        }

        /// <inheritdoc/>
        public override void Flush() {
            _target.Flush();
        }
    }
}
