using System.Collections.Generic;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Represents an operation that is explicitly triggered, such as a task or realtime resource.
    /// </summary>
    /// <typeparam name="T">type of operation.</typeparam>
    public abstract class ScheduledOperation<T> : ScheduleItem where T : Operation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="description">error message returned if scheduling fails on device.</param>
        /// <param name="operation">operation to trigger.</param>
        /// <param name="triggers">triggers that will cause the task to start running.</param>
        /// <param name="onDemand">whether or not the task can be started on demand.</param>
        protected ScheduledOperation(string description, T operation, IEnumerable<Trigger> triggers, bool onDemand)
            : base(description, operation, triggers, onDemand)
        {
        }

        /// <summary>
        /// Gets the operation to trigger.
        /// </summary>
        public new T Operation
        {
            get { return base.Operation as T; }
        }
    }
}
