/*
 * Declares the serializable record of one patch check on a product. It holds the resulting State,
 * the fields that record how the check was made (versions, file, registry value, evidence rule and
 * script message), the install details and the related deployments. Properties only hold values:
 * nothing here compares the versions or works out State from them. With no Order set, members are
 * written alphabetically.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A patch the scan assessed on a product: its state and the evidence for it.
    /// </summary>
    [DataContract(Name = "DetectedPatch", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class DetectedPatchDto
    {
        /// <summary>
        /// Both versions are strings, so comparing them means parsing them first. As text, "10.0"
        /// sorts before "9.0".
        /// </summary>
        private string _actualVersion;
        private string _bulletinId;
        private string _detectionScriptMessage;
        private EvidenceRuleDto _evidenceRule;
        private string _expectedVersion;
        private string _file;
        private string _installedBy;
        /// <summary>
        /// Null when no install time was recorded.
        /// </summary>
        private DateTime? _installedOn;
        /// <summary>
        /// Reads false when missing from the data.
        /// </summary>
        private bool _isCustom;
        private string _name;
        private string _note;
        /// <summary>
        /// Nullable, so a patch may carry no identifier, and its default is null rather than
        /// Guid.Empty.
        /// </summary>
        private Guid? _patchUid;
        private string _qNumber;
        private string _registryValue;
        private InstallStateDto _state;
        /// <summary>
        /// Has its own type, unlike the plain-string StatusMessage of DeployResultDto.
        /// </summary>
        private PatchStatusMessageDto _statusMessage;
        /// <summary>
        /// Null when the data has none. The getter returns the stored array itself.
        /// </summary>
        private PatchDeploymentDto[] _patchDeployments;

        [DataMember]
        public string ActualVersion
        {
            get { return this._actualVersion; }
            set { this._actualVersion = value; }
        }

        [DataMember]
        public string BulletinId
        {
            get { return this._bulletinId; }
            set { this._bulletinId = value; }
        }

        [DataMember]
        public string DetectionScriptMessage
        {
            get { return this._detectionScriptMessage; }
            set { this._detectionScriptMessage = value; }
        }

        [DataMember]
        public EvidenceRuleDto EvidenceRule
        {
            get { return this._evidenceRule; }
            set { this._evidenceRule = value; }
        }

        [DataMember]
        public string ExpectedVersion
        {
            get { return this._expectedVersion; }
            set { this._expectedVersion = value; }
        }

        [DataMember]
        public string File
        {
            get { return this._file; }
            set { this._file = value; }
        }

        [DataMember]
        public string InstalledBy
        {
            get { return this._installedBy; }
            set { this._installedBy = value; }
        }

        [DataMember]
        public DateTime? InstalledOn
        {
            get { return this._installedOn; }
            set { this._installedOn = value; }
        }

        [DataMember]
        public bool IsCustom
        {
            get { return this._isCustom; }
            set { this._isCustom = value; }
        }

        [DataMember]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [DataMember]
        public string Note
        {
            get { return this._note; }
            set { this._note = value; }
        }

        [DataMember]
        public Guid? PatchUid
        {
            get { return this._patchUid; }
            set { this._patchUid = value; }
        }

        [DataMember]
        public string QNumber
        {
            get { return this._qNumber; }
            set { this._qNumber = value; }
        }

        [DataMember]
        public string RegistryValue
        {
            get { return this._registryValue; }
            set { this._registryValue = value; }
        }

        [DataMember]
        public InstallStateDto State
        {
            get { return this._state; }
            set { this._state = value; }
        }

        [DataMember]
        public PatchStatusMessageDto StatusMessage
        {
            get { return this._statusMessage; }
            set { this._statusMessage = value; }
        }

        [DataMember]
        public PatchDeploymentDto[] PatchDeployments
        {
            get { return this._patchDeployments; }
            set { this._patchDeployments = value; }
        }
    }
}
