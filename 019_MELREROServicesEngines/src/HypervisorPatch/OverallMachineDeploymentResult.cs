/*
 * Read-only record of a machine's deployment outcome: the message level, status code and status
 * text. They are set once in the constructor and exposed through read-only properties.
 */
using MELRERO.Engines.HypervisorPatch.Data;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class OverallMachineDeploymentResult
    {
        private readonly HypervisorOperationMessageLevel _hypervisorOperationMessageLevel;
        private readonly HypervisorOperationStatusCode _hypervisorOperationStatusCode;
        private readonly string _statusMessage;

        /// <summary>
        /// No argument is checked, so a null message is passed through unchanged to StatusMessage.
        /// </summary>
        internal OverallMachineDeploymentResult(
            HypervisorOperationMessageLevel hypervisorOperationMessageLevel,
            HypervisorOperationStatusCode hypervisorOperationStatusCode,
            string statusMessage)
        {
            _hypervisorOperationMessageLevel = hypervisorOperationMessageLevel;
            _hypervisorOperationStatusCode = hypervisorOperationStatusCode;
            _statusMessage = statusMessage;
        }

        internal HypervisorOperationMessageLevel HypervisorOperationMessageLevel => _hypervisorOperationMessageLevel;

        internal HypervisorOperationStatusCode HypervisorOperationStatusCode => _hypervisorOperationStatusCode;

        internal string StatusMessage => _statusMessage;
    }
}
