using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Engines.ResultEntities.Patch;
using EvidenceRuleDto = MELRERO.Engines.ResultEntities.Patch.EvidenceRuleDto;
using InstallStateDto = MELRERO.Engines.ResultEntities.Patch.InstallStateDto;
using PatchStatusMessageDto = MELRERO.Engines.ResultEntities.Patch.PatchStatusMessageDto;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    /// Provides details on a security update that is present on a target machine.
    /// </summary>
    public sealed class DetectedPatch
    {
        /// <summary>
        /// The field _qNumber is exposed through the Kb property.
        /// </summary>
        readonly string _actualVersion;
        readonly string _bulletinId;
        readonly string _detectionScriptMessage;
        readonly EvidenceRuleDto _evidenceRule;
        readonly string _expectedVersion;
        readonly string _file;
        readonly string _installedBy;
        readonly DateTime? _installedOn;
        readonly bool _isCustom;
        readonly string _name;
        readonly string _note;
        readonly PatchDeployment[] _patchDeployments;
        readonly Guid? _patchUid;
        readonly string _qNumber;
        readonly string _registryValue;
        readonly InstallStateDto _state;
        readonly PatchStatusMessageDto _statusMessage;

        internal DetectedPatch(string actualVersion, string bulletinId, string detectionScriptMessage, EvidenceRuleDto evidenceRule, string expectedVersion, string file, string installedBy, DateTime? installedOn, bool isCustom, string name, string note, PatchDeployment[] patchDeployments, Guid? patchUid, string qNumber, string registryValue, InstallStateDto state, PatchStatusMessageDto statusMessage)
        {
            _actualVersion = actualVersion;
            _bulletinId = bulletinId;
            _detectionScriptMessage = detectionScriptMessage;
            _evidenceRule = evidenceRule;
            _expectedVersion = expectedVersion;
            _file = file;
            _installedBy = installedBy;
            _installedOn = installedOn;
            _isCustom = isCustom;
            _name = name;
            _note = note;
            _patchDeployments = patchDeployments;
            _patchUid = patchUid;
            _qNumber = qNumber;
            _registryValue = registryValue;
            _state = state;
            _statusMessage = statusMessage;
        }
        /// <summary>
        /// Gets the version of a file patch that was found on the target machine.
        /// </summary>
        /// <value>
        /// The actual version of a file evidence rule result or <c>null</c> if the patch detection method was not a file evidence rule.
        /// </value>
        public string ActualVersion => _actualVersion;
        /// <summary>
        /// Gets the bulletin identifier associated with this update.
        /// </summary>
        /// <value>
        /// The bulletin identifier or <c>null</c> if this assessed patch is not preprocessed as a bulletin.
        /// </value>
        public string BulletinId => _bulletinId;
        /// <summary>
        /// Gets the message returned by the patch remediation script.
        /// </summary>
        /// <value>
        /// The message returned by the patch remediation script or <c>null</c> if this assessed patch is not preprocessed with a detection script.
        /// </value>
        public string DetectionScriptMessage => _detectionScriptMessage;
        /// <summary>
        /// Gets the location within the security expression that the evidence rule was defined.
        /// </summary>
        /// <value>
        /// The location within the security expression that the evidence rule was defined.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public EvidenceRuleDto EvidenceRule => _evidenceRule;
        /// <summary>
        /// Gets the target version of a file patch that should exist or be installed on the target machine.
        /// </summary>
        /// <value>
        /// The expected version of a file evidence rule result or <c>null</c> if the patch detection method was not a file evidence rule.
        /// </value>
        public string ExpectedVersion => _expectedVersion;
        /// <summary>
        /// Gets the file path on the target machine that should be evaluated for files patches.
        /// </summary>
        /// <value>
        /// The path to the file that should be evaluated for file patches or <c>null</c> if the patch detection method was not a file evidence rule.
        /// </value>
        public string File => _file;
        /// <summary>
        /// Gets the user name the update was installed by.
        /// </summary>
        /// <value>
        /// The user name that installed the update.
        /// </value>
        public string InstalledBy => _installedBy;
        /// <summary>
        /// Gets the date the update was installed.
        /// </summary>
        /// <value>
        /// The date the update was installed.
        /// </value>
        public DateTime? InstalledOn => _installedOn;
        /// <summary>
        /// Gets a value indicating whether this update was made by a customer for a proprietry application patch.
        /// </summary>
        /// <value>
        /// <c>true</c> if this update was made by a customer; otherwise, <c>false</c> if created by the vendor.
        /// </value>
        public bool IsCustom => _isCustom;
        /// <summary>
        /// Gets the assigned Knowledge Base number of the update.
        /// </summary>
        /// <value>
        /// The Knowledge Base number the update is associated with for Microsoft released patches or <c>null</c> if the patch has no related Knowledge Base number.
        /// </value>
        public string Kb => _qNumber;
        /// <summary>
        /// Gets the assigned name of the update.
        /// </summary>
        /// <value>
        /// The assigned name of the update or <c>null</c> if the result did not have a patch update name specified.
        /// </value>
        public string Name => _name;
        /// <summary>
        /// Gets the saved note for this update.
        /// </summary>
        /// <value>
        /// The saved note for this update.
        /// </value>
        public string Note => _note;
        /// <summary>
        /// Gets details on the related updates deployed for this patch.
        /// </summary>
        /// <value>
        /// The set of related updates installed for the patch.
        /// </value>
        public PatchDeployment[] PatchDeployments => _patchDeployments;
        /// <summary>
        /// Gets the unique identifier for the patch update.
        /// </summary>
        /// <value>
        /// The unique identifier assigned to the update or <c>null</c> if the patch update is not cataloged by the engine resolving the patch.
        /// </value>
        public Guid? PatchUid => _patchUid;
        /// <summary>
        /// Gets the registry value of a registry patch that was found on the target machine.
        /// </summary>
        /// <value>
        /// The actual registry value of a registry evidence rule result or <c>null</c> if the patch detection method was not a registry evidence rule.
        /// </value>
        public string RegistryValue => _registryValue;
        /// <summary>
        /// Gets the state indicating if this update is installed, missing or some other variation.
        /// </summary>
        /// <value>
        /// The computed state of the update resolution.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public InstallStateDto State => _state;
        /// <summary>
        /// Gets a value that provides information on whether the status of the check for this patch was successfully resolved by the client.
        /// </summary>
        /// <value>
        /// The resolution status of a patch detection or <c>null</c> if the patch was not assessed against the target.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public PatchStatusMessageDto StatusMessage => _statusMessage;

        /// <summary>
        /// Unlike DetectedPatches on the product level, a null PatchDeployments collection is
        /// allowed here and stays null instead of becoming an empty array.
        /// </summary>
        internal static DetectedPatch FromDto(DetectedPatchDto dto)
        {
            PatchDeployment[]       patchDeployments;

            patchDeployments = dto.PatchDeployments?.Select(PatchDeployment.FromDto).ToArray();

            // Arguments follow the constructor order; QNumber goes to the field behind Kb.
            return new DetectedPatch(dto.ActualVersion, dto.BulletinId, dto.DetectionScriptMessage, dto.EvidenceRule, dto.ExpectedVersion, dto.File, dto.InstalledBy, dto.InstalledOn, dto.IsCustom, dto.Name, dto.Note, patchDeployments, dto.PatchUid, dto.QNumber, dto.RegistryValue, dto.State, dto.StatusMessage);
        }
    }
}
