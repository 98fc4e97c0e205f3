/*
 * Declares the serializable record that links one bundle of a detected bulletin to three bundle
 * identifiers: the one it requires, the newest one and the installed one. The identifiers are
 * plain strings, and nothing here matches them to BundleDto.BundleId.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One bundle of a detected bulletin: the bundle it needs, the newest one, and the one installed, if any.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"DetectedBundle")]
    public sealed class DetectedBundleDto
    {
        /// <summary>
        /// May be null, since the field starts null and nothing requires a value.
        /// </summary>
        private string _installedBundleId;
        private string _name;
        private string _newestBundleId;
        private string _requiredBundleId;
        private InstallStateDto _requiredBundleState;

        [DataMember]
        public string InstalledBundleId
        {
            get => this._installedBundleId;
            set => this._installedBundleId = value;
        }

        [DataMember]
        public string Name
        {
            get => this._name;
            set => this._name = value;
        }

        [DataMember]
        public string NewestBundleId
        {
            get => this._newestBundleId;
            set => this._newestBundleId = value;
        }

        [DataMember]
        public string RequiredBundleId
        {
            get => this._requiredBundleId;
            set => this._requiredBundleId = value;
        }

        /// <summary>
        /// Records the install state of the required bundle only. No state is kept for the newest
        /// or the installed bundle.
        /// </summary>
        [DataMember]
        public InstallStateDto RequiredBundleState
        {
            get => this._requiredBundleState;
            set => this._requiredBundleState = value;
        }
    }
}
