using MachineSystem = MELRERO.UI.Controllers.Machines.Machine;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Values that describe which machine properties a bulk update changes.
    /// </summary>
    public sealed class MachinePropertyBulkUpdateSpec
    {
        /// <summary>
        /// Passed through unchecked; the constructor never enforces that it is null when no
        /// credential update is asked for.
        /// </summary>
        private readonly MELRERO.Data.Services.Credentials.EnvelopedCmsUserCredential _credential;
        private readonly bool _updateAssignedGroup;
        private readonly bool _updateConnectionMethod;
        private readonly bool _updateCredential;
        private readonly bool _updateCriticality;
        private readonly bool _updateCustom1;
        private readonly bool _updateCustom2;
        private readonly bool _updateCustom3;
        private readonly bool _updateDeploymentDrive;
        private readonly bool _updateRdpPort;

        /// <summary>
        /// Creates the instance from input values about the update.
        /// </summary>
        /// <param name="updateDeploymentDrive">Whether or not to change the deployment drive.</param>
        /// <param name="updateCriticality">Whether or not to change the criticality.</param>
        /// <param name="updateAssignedGroup">Whether or not to change the assigned group.</param>
        /// <param name="updateCustom1">Whether or not to change the custom 1 value.</param>
        /// <param name="updateCustom2">Whether or not to change the custom 2 value.</param>
        /// <param name="updateCustom3">Whether or not to change the custom 3 value.</param>
        /// <param name="updateCredential">Whether or not to change the credential.</param>
        /// <param name="credential">The new credential if <paramref name="updateCredential"/> is <see langword="true"/> else should be set to <see langword="null"/>.</param>
        /// <param name="updateRdpPort">Whether or not to change the RDP port.</param>
        /// <param name="updateConnectionMethod">Whether or not to change connection method</param>
        public MachinePropertyBulkUpdateSpec(
            bool updateDeploymentDrive,
            bool updateCriticality,
            bool updateAssignedGroup,
            bool updateCustom1,
            bool updateCustom2,
            bool updateCustom3,
            bool updateCredential,
            MELRERO.Data.Services.Credentials.EnvelopedCmsUserCredential credential,
            bool updateRdpPort,
            bool updateConnectionMethod)
        {
            // Each flag is stored as given, and nothing rejects a spec in which every flag is
            // false.
            _updateDeploymentDrive = updateDeploymentDrive;
            _updateCriticality = updateCriticality;
            _updateAssignedGroup = updateAssignedGroup;
            _updateCustom1 = updateCustom1;
            _updateCustom2 = updateCustom2;
            _updateCustom3 = updateCustom3;
            _updateRdpPort = updateRdpPort;
            _updateConnectionMethod = updateConnectionMethod;
            _updateCredential = updateCredential;
            // The credential is kept even when the credential flag is false, so readers should
            // check UpdateCredential before using Credential.
            _credential = credential;
        }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        internal MELRERO.Data.Services.Credentials.EnvelopedCmsUserCredential Credential
        {
            get { return _credential; }
        }

        /// <summary>
        /// The flags below only say which properties to change; the new values other than the
        /// credential come from elsewhere.
        /// </summary>
        internal bool UpdateAssignedGroup
        {
            get { return _updateAssignedGroup; }
        }

        internal bool UpdateConnectionMethod
        {
            get { return _updateConnectionMethod; }
        }

        internal bool UpdateCredential
        {
            get { return _updateCredential; }
        }

        internal bool UpdateCriticality
        {
            get { return _updateCriticality; }
        }

        internal bool UpdateCustom1
        {
            get { return _updateCustom1; }
        }

        internal bool UpdateCustom2
        {
            get { return _updateCustom2; }
        }

        internal bool UpdateCustom3
        {
            get { return _updateCustom3; }
        }

        internal bool UpdateDeploymentDrive
        {
            get { return _updateDeploymentDrive; }
        }

        internal bool UpdateRdpPort
        {
            get { return _updateRdpPort; }
        }
    }
}
