using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// A presentation messaging Power State Task executions.
    /// </summary>
    public sealed class PowerStateTaskMessage : Message
    {
        /// <summary>
        /// The executed task; never null once constructed.
        /// </summary>
        private readonly PowerStateTask _task;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerStateTaskMessage" /> class.
        /// </summary>
        /// <param name="task">The task that was executed.</param>
        public PowerStateTaskMessage(PowerStateTask task)
        {
            // Rejects a null task so Task is always set.
            MELRERO.Core.Argument.NotNull(task, nameof(task));
            _task = task;
        }

        /// <summary>
        /// Gets the task that was executed.
        /// </summary>
        public PowerStateTask Task
        {
            get { return _task; }
        }
    }
}
