/*
 * Data contract for one item touched while deploying a patch. It holds the short and full name,
 * version and release before and after, an action state byte, a dependency flag and an optional
 * install time. ReadPatchDeploymentAction builds one from the attributes of an item element.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "PatchDeploymentAction", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class PatchDeploymentActionDto
    {
        /// <summary>
        /// The current and previous version and release values come from optional attributes, so
        /// any of these four may be left unset.
        /// </summary>
        private string _currentRelease;
        private string _currentVersion;
        private string _fullName;
        /// <summary>
        /// Nullable because deploymentTime is read as an optional attribute.
        /// </summary>
        private DateTime? _installedOn;
        private bool _isDependency;
        private string _name;
        private string _previousRelease;
        private string _previousVersion;
        /// <summary>
        /// Holds an ActionState cast to byte; an unrecognised state string gives the sentinel -1,
        /// which the byte cast turns into 255 in the default unchecked context.
        /// </summary>
        private byte _state;


        [DataMember]
        public string CurrentRelease
        {
            get => _currentRelease;
            set => _currentRelease = value;
        }

        [DataMember]
        public string CurrentVersion
        {
            get => _currentVersion;
            set => _currentVersion = value;
        }

        [DataMember]
        public string FullName
        {
            get => _fullName;
            set => _fullName = value;
        }

        [DataMember]
        public DateTime? InstalledOn
        {
            get => _installedOn;
            set => _installedOn = value;
        }

        [DataMember(IsRequired = false)]
        // makes it backwards Compatible if consumer doesn't send IsDependency field
        public bool IsDependency
        {
            get => _isDependency;
            set => _isDependency = value;
        }

        [DataMember]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [DataMember]
        public string PreviousRelease
        {
            get => _previousRelease;
            set => _previousRelease = value;
        }

        [DataMember]
        public string PreviousVersion
        {
            get => _previousVersion;
            set => _previousVersion = value;
        }

        [DataMember]
        public byte State
        {
            get => _state;
            set => _state = value;
        }
    }
}
