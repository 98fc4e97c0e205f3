/*
 * Exception that carries the DeploymentResult of a failed deployment. For serialization the result
 * is stored as an integer under a fixed key, and the private deserialization constructor reads it
 * back from that key.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Deployment.Protect
{
    [Serializable]
    public sealed class ProtectDeploymentException : Exception
    {
        private readonly DeploymentResult _deploymentResult;

        public ProtectDeploymentException(DeploymentResult deploymentResult)
        {
            _deploymentResult = deploymentResult;
        }

        private ProtectDeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key and the int cast must match what GetObjectData writes, or deserialization
            // fails or restores the wrong result.
            _deploymentResult = (DeploymentResult)info.GetInt32("_deploymentResult");
        }

        public DeploymentResult DeploymentResult
        {
            get { return _deploymentResult; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, nameof(info));
            // The result is added before the base exception data; both ends use the same key name.
            info.AddValue("_deploymentResult", (int)_deploymentResult);
            base.GetObjectData(info, context);
        }
    }
}
