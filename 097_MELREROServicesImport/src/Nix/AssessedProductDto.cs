/*
 * Data contract for one assessed product or platform, identified by a Guid, with two arrays of
 * detected patches: missing ones, and ones not missing and installed. The deployment parser sets
 * Id to the platform uid and puts every patch it reads into MissingPatches, leaving the other
 * array empty.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "NixAssessedProduct", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class AssessedProductDto
    {
        private Guid _id;
        private DetectedPatchDto[] _missingPatches;
        private DetectedPatchDto[] _notMissingAndInstalledPatches;

        [DataMember]
        public Guid Id
        {
            get => _id;
            set => _id = value;
        }

        [DataMember]
        public DetectedPatchDto[] MissingPatches
        {
            get => _missingPatches;
            set => _missingPatches = value;
        }

        [DataMember]
        public DetectedPatchDto[] NotMissingAndInstalledPatches
        {
            get => _notMissingAndInstalledPatches;
            set => _notMissingAndInstalledPatches = value;
        }
    }
}
