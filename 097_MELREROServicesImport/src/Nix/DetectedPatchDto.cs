/*
 * Data contract for one patch found on an assessed product: its Guid, install state, region,
 * deployment details and trace records. For deployment results the parser sets only Id,
 * InstallState and PatchDeployment, so PatchTraces stays null and Region stays 0.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "DetectedPatchDto", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class DetectedPatchDto
    {
        private Guid _id;
        /// <summary>
        /// Kept as a plain int; the parser casts InstallState.Selected into it for every patch
        /// listed in a deployment.
        /// </summary>
        private int _installState;
        private PatchDeploymentDto _patchDeployment;
        private PatchTraceDto[] _patchTraces;
        private int _region;

        [DataMember]
        public Guid Id
        {
            get => _id;
            set => _id = value;
        }

        [DataMember]
        public int InstallState
        {
            get => _installState;
            set => _installState = value;
        }

        [DataMember]
        public PatchDeploymentDto PatchDeployment
        {
            get => _patchDeployment;
            set => _patchDeployment = value;
        }

        [DataMember]
        public PatchTraceDto[] PatchTraces
        {
            get => _patchTraces;
            set => _patchTraces = value;
        }

        [DataMember]
        public int Region
        {
            get => _region;
            set => _region = value;
        }
    }
}
