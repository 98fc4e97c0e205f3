/*
 * Exceptions for a target machine that cannot be reached or used, plus a narrower type for
 * failures of its remote registry. Both pass the message and inner exception straight to their
 * base types.
 */
using System;

using MELRERO.Deployment.Distribution;

namespace MELRERO.Deployment
{
    /// <summary>A target machine could not be reached or used.</summary>
    [Serializable]
    public class TargetMachineException : DeploymentException
    {
        public TargetMachineException(string message) : base(message) { }

        public TargetMachineException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The serialization constructor lets the exception be rebuilt from serialized data, and it
        /// is protected so derived types can chain to it.
        /// </summary>
        protected TargetMachineException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>The target's remote registry could not be used.</summary>
    [Serializable]
    public sealed class TargetMachineRegistryException : TargetMachineException
    {
        public TargetMachineRegistryException(string message) : base(message) { }

        public TargetMachineRegistryException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Private because the type is sealed, so no type can chain to it.
        /// </summary>
        private TargetMachineRegistryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
