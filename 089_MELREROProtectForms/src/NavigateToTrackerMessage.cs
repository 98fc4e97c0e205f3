/*
 * Message that carries a deployment id, fixed at construction and visible only inside this
 * assembly.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    public sealed class NavigateToTrackerMessage : Message
    {
        private readonly int _deploymentId;

        /// <summary>
        /// The parameterless form chains to the other constructor with 0, so DeploymentId reads 0
        /// when no id is given.
        /// </summary>
        internal NavigateToTrackerMessage()
            : this(0)
        {
        }

        internal NavigateToTrackerMessage(int deploymentId)
        {
            _deploymentId = deploymentId;
        }

        internal int DeploymentId
        {
            get { return _deploymentId; }
        }
    }
}
