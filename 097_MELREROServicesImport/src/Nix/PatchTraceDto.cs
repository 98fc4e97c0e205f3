/*
 * Data contract for one trace entry on a detected patch: a name, a conclusion code byte, and
 * matching pairs of expected and found version and release strings. DetectedPatchDto holds an
 * array of these. The deployment parser never fills that array, so these objects appear only when
 * other result data supplies them.
 */
using System.Runtime.Serialization;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "NixPatchTrace", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class PatchTraceDto
    {
        /// <summary>
        /// Stored as a raw byte; no enum conversion is applied to it here.
        /// </summary>
        private byte _conclusionCode;
        private string _name;
        /// <summary>
        /// The expected and found values are separate members, so both sides of a version or
        /// release comparison are kept as given.
        /// </summary>
        private string _releaseExpected;
        private string _releaseFound;
        private string _versionExpected;
        private string _versionFound;

        [DataMember]
        public byte ConclusionCode
        {
            get => _conclusionCode;
            set => _conclusionCode = value;
        }

        [DataMember]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [DataMember]
        public string ReleaseExpected
        {
            get => _releaseExpected;
            set => _releaseExpected = value;
        }

        [DataMember]
        public string ReleaseFound
        {
            get => _releaseFound;
            set => _releaseFound = value;
        }

        [DataMember]
        public string VersionExpected
        {
            get => _versionExpected;
            set => _versionExpected = value;
        }

        [DataMember]
        public string VersionFound
        {
            get => _versionFound;
            set => _versionFound = value;
        }
    }
}
