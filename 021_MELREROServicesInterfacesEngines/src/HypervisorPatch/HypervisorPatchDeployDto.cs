/*
 * Carries the settings for deploying hypervisor patches, on top of the caller and connection data
 * it inherits from HypervisorPatchServiceDto. Each property reads and writes its own field with no
 * checks. Unset values therefore arrive as null arrays and strings, false flags, zero and the
 * default VMPowerOptionDto value. The receiver sees one object holding both the inherited members
 * and these.
 */
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Engines.HypervisorPatch
{
    /// <summary>
    /// The contract name drops the Dto suffix, so renaming the class leaves the wire name
    /// unchanged. Because the class is sealed, no further contract can derive from it.
    /// </summary>
    [DataContract(
        Name = "HypervisorPatchDeploy",
        Namespace = "http://schemas.calvavex.com/Services/Engines/HypervisorPatch")]
    public sealed class HypervisorPatchDeployDto : HypervisorPatchServiceDto
    {
        /// <summary>
        /// Null and empty are both possible here; nothing in this class tells them apart or
        /// inspects the array's contents.
        /// </summary>
        private string[] _bulletinIds;
        private string _baseDownloadLocation;
        private bool _allowHostRestart;
        private bool _allowVirtualMachineShutdown;
        private bool _restartVirtualMachines;
        private bool _processAllMissing;
        private int _testMode;
        private bool _useDrs;
        private bool _migratePoweredOffVirtualMachines;
        private VMPowerOptionDto _drsFaultAction;
        private VMPowerOptionDto _nonMigrateAction;

        /// <summary>
        /// With no Order setting, the data contract serializer writes base-class members first and
        /// then these in alphabetical order. Where a field or property sits in the class body
        /// therefore does not change the wire layout.
        /// </summary>
        [DataMember]
        public string[] BulletinIds
        {
            get
            {
                return this._bulletinIds;
            }
            set
            {
                this._bulletinIds = value;
            }
        }

        [DataMember]
        public string BaseDownloadLocation
        {
            get
            {
                return this._baseDownloadLocation;
            }
            set
            {
                this._baseDownloadLocation = value;
            }
        }

        [DataMember]
        public bool AllowHostRestart
        {
            get
            {
                return this._allowHostRestart;
            }
            set
            {
                this._allowHostRestart = value;
            }
        }

        [DataMember]
        public bool AllowVirtualMachineShutdown
        {
            get
            {
                return this._allowVirtualMachineShutdown;
            }
            set
            {
                this._allowVirtualMachineShutdown = value;
            }
        }

        [DataMember]
        public bool RestartVirtualMachines
        {
            get
            {
                return this._restartVirtualMachines;
            }
            set
            {
                this._restartVirtualMachines = value;
            }
        }

        [DataMember]
        public bool ProcessAllMissing
        {
            get
            {
                return this._processAllMissing;
            }
            set
            {
                this._processAllMissing = value;
            }
        }

        [DataMember]
        public bool UseDrs
        {
            get
            {
                return this._useDrs;
            }
            set
            {
                this._useDrs = value;
            }
        }

        [DataMember]
        public bool MigratePoweredOffVirtualMachines
        {
            get
            {
                return this._migratePoweredOffVirtualMachines;
            }
            set
            {
                this._migratePoweredOffVirtualMachines = value;
            }
        }

        /// <summary>
        /// Both power options are plain enum-typed values; a member left unset carries the enum's
        /// zero value.
        /// </summary>
        [DataMember]
        public VMPowerOptionDto DrsFaultAction
        {
            get
            {
                return this._drsFaultAction;
            }
            set
            {
                this._drsFaultAction = value;
            }
        }

        [DataMember]
        public VMPowerOptionDto NonMigrateAction
        {
            get
            {
                return this._nonMigrateAction;
            }
            set
            {
                this._nonMigrateAction = value;
            }
        }

        /// <summary>
        /// This is an integer rather than a flag. No range is applied here, so any int value passes
        /// through to the receiver.
        /// </summary>
        [DataMember]
        public int TestMode
        {
            get
            {
                return this._testMode;
            }
            set
            {
                this._testMode = value;
            }
        }
    }
}
