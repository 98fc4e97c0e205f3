using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Run power status scan message.
    /// </summary>
    /// <seealso cref="MELRERO.Core.Messaging.Message" />
    public sealed class RunPowerStatusScanMessage : Message
    {
        /// <summary>
        /// Unlike the other run messages, this one also carries the agentless operation to perform.
        /// </summary>
        private readonly WorkItemController _controller;
        private readonly AgentlessOperation _operation;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunPowerStatusScanMessage"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="operation">The operation.</param>
        public RunPowerStatusScanMessage(WorkItemController controller, AgentlessOperation operation)
        {
            // Both the controller and the operation are required, so readers never see either as
            // null.
            Argument.NotNull(controller, "controller");
            Argument.NotNull(operation, "operation");
            _controller = controller;
            _operation = operation;
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public WorkItemController Controller
        {
            get
            {
                return _controller;
            }
        }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public AgentlessOperation Operation
        {
            get
            {
                return _operation;
            }
        }
    }
}
