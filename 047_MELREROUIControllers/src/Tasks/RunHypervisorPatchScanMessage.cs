using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Run hypervisor patch scan.
    /// </summary>
    public sealed class RunHypervisorPatchScanMessage : Message
    {
        /// <summary>
        /// Set once in the constructor and never changed.
        /// </summary>
        private readonly WorkItemController _controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunHypervisorPatchScanMessage" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public RunHypervisorPatchScanMessage(WorkItemController controller)
        {
            // The controller is required; a null one is rejected at construction.
            Argument.NotNull(controller, "controller");
            _controller = controller;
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
    }
}
