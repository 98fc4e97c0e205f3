using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Run asset scan message.
    /// </summary>
    public sealed class RunAssetScanMessage : Message
    {
        private readonly WorkItemController _controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunAssetScanMessage" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public RunAssetScanMessage(WorkItemController controller)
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
