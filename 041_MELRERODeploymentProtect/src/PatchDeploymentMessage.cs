/*
 * Immutable message carrying a deployment uid, the deploy operation it concerns and a text, sent
 * through the messaging base type. All three values are set once in the constructor and exposed
 * read-only.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Deployment.Protect
{
    public sealed class PatchDeploymentMessage : Message
    {
        private readonly System.Guid _deploymentUid;
        private readonly string _message;
        private readonly DeployOperation _operation;

        public PatchDeploymentMessage(System.Guid deploymentId, DeployOperation operation, string message)
        {
            _deploymentUid = deploymentId;
            _operation = operation;
            _message = message;
        }

        public System.Guid DeploymentUid => _deploymentUid;
        public string Message => _message;
        public DeployOperation Operation => _operation;
    }
}
