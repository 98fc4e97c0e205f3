/*
 * Immutable message reporting that a remote file operation failed for a managed machine, carrying
 * the failure type and a text description. Its constructor is internal, so only code in this
 * assembly creates it.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Deployment.Protect.Scheduling
{
    public sealed class RemoteFileFailedMessage : Message
    {
        readonly FailureType _failureType;
        readonly ManagedMachineDetailsItem _managedMachine;
        readonly string _message;

        internal RemoteFileFailedMessage(ManagedMachineDetailsItem managedMachine, FailureType failureType, string message)
        {
            _managedMachine = managedMachine;
            _failureType = failureType;
            _message = message;
        }

        public FailureType FailureType => _failureType;
        public ManagedMachineDetailsItem ManagedMachine => _managedMachine;
        public string Message => _message;
    }
}
