/*
 * Data contract for the outcome of deploying one patch. It holds the deployment id, install start
 * and end times, a completion code, optional error details and the actions taken.
 * ReadPatchDeployment fills the error fields only when an errorStatus element is present, and
 * fills the actions only when associatedItems contains at least one item.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "PatchDeployment", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class PatchDeploymentDto
    {
        private short _completionCode;
        /// <summary>
        /// Copied from the enclosing DeployResultDto.Id, so every patch in one audit shares the
        /// same deployment id.
        /// </summary>
        private Guid _deploymentId;
        /// <summary>
        /// Nullable and unset unless errorStatus is present; the parser reads exitCode as a 16-bit
        /// value and widens it into this int.
        /// </summary>
        private int? _errorCode;
        private string _errorNote;
        /// <summary>
        /// Holds a PatchDeploymentErrorStep cast to byte; an unparsable type string becomes 255
        /// through the -1 sentinel.
        /// </summary>
        private byte? _errorStep;
        private DateTime _installEndedOn;
        private DateTime _installStartedOn;
        /// <summary>
        /// Stays null, not empty, when associatedItems is missing or has no item children.
        /// </summary>
        private PatchDeploymentActionDto[] _patchDeploymentActions;

        [DataMember]
        public short CompletionCode
        {
            get => _completionCode;
            set => _completionCode = value;
        }

        [DataMember]
        public Guid DeploymentId
        {
            get => _deploymentId;
            set => _deploymentId = value;
        }

        [DataMember]
        public int? ErrorCode
        {
            get => _errorCode;
            set => _errorCode = value;
        }

        [DataMember]
        public string ErrorNote
        {
            get => _errorNote;
            set => _errorNote = value;
        }

        [DataMember]
        public byte? ErrorStep
        {
            get => _errorStep;
            set => _errorStep = value;
        }

        [DataMember]
        public DateTime InstallEndedOn
        {
            get => _installEndedOn;
            set => _installEndedOn = value;
        }

        [DataMember]
        public DateTime InstallStartedOn
        {
            get => _installStartedOn;
            set => _installStartedOn = value;
        }

        [DataMember]
        public PatchDeploymentActionDto[] PatchDeploymentActions
        {
            get => _patchDeploymentActions;
            set => _patchDeploymentActions = value;
        }
    }
}
