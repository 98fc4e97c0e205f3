using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Run patch deploy.
    /// </summary>
    public sealed class RunPatchDeployMessage : Message
    {
        private readonly WorkItemController _controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunPatchDeployMessage" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public RunPatchDeployMessage(WorkItemController controller)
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
