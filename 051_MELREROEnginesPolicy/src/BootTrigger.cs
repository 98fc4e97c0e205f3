using System;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// The trigger for a task to run when the machine is booted.
    /// </summary>
    public sealed class BootTrigger : Trigger
    {
        private TimeSpan? _delay;

        private BootTrigger()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BootTrigger"/> class.
        /// </summary>
        /// <param name="start">The starting time for the trigger.</param>
        /// <param name="delay">The delay after boot.</param>
        public BootTrigger(DateTime start, TimeSpan? delay)
            : base(start, null)
        {
            // Only the delay is kept beyond the start; boot triggers are passed without an
            // interval.
            _delay = delay;
        }

        /// <summary>
        /// Gets the delay for the trigger.
        /// </summary>
        public Duration Delay => _delay == null ? null : new Duration(_delay.Value);
    }
}
