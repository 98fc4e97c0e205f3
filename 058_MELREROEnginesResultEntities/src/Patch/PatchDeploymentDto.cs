/*
 * Holds the state of one patch deployment for data-contract serialization: every member is a plain
 * property over its own backing field, with no validation, defaults or links between values. The
 * contract Name and Namespace on the class fix its wire identity, while each member is serialized
 * under its property name, so renaming a property changes the contract but renaming the class does
 * not.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The deployment of one detected patch: its result (by number) and when it was installed.
    /// </summary>
    [DataContract(Name = "PatchDeployment", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class PatchDeploymentDto
    {
        private string _deployedServicePackName;
        /// <summary>
        /// Guid.Empty until set, since nothing here assigns an id.
        /// </summary>
        private Guid _deploymentId;
        private int _deployStatus;
        /// <summary>
        /// The install and other timestamps are nullable and stay null when never set; nothing
        /// checks that the start comes before the end.
        /// </summary>
        private DateTime? _installEnd;
        private DateTime? _installStart;
        private DateTime? _lastUpdated;
        /// <summary>
        /// Null when no native code was set, which keeps it apart from a real code of zero.
        /// </summary>
        private int? _nativeCode;
        /// <summary>
        /// Stored as a byte, so values run from 0 to 255; no meaning is attached to them here.
        /// </summary>
        private byte _overallState;
        private DateTime? _scheduledTime;
        /// <summary>
        /// A short, so at most 32767; it is 0 when never set.
        /// </summary>
        private short _sequence;
        private string _targetPath;

        [DataMember]
        public string DeployedServicePackName
        {
            get { return this._deployedServicePackName; }
            set { this._deployedServicePackName = value; }
        }

        [DataMember]
        public Guid DeploymentId
        {
            get { return this._deploymentId; }
            set { this._deploymentId = value; }
        }

        [DataMember]
        public int DeployStatus
        {
            get { return this._deployStatus; }
            set { this._deployStatus = value; }
        }

        [DataMember]
        public DateTime? InstallEnd
        {
            get { return this._installEnd; }
            set { this._installEnd = value; }
        }

        [DataMember]
        public DateTime? InstallStart
        {
            get { return this._installStart; }
            set { this._installStart = value; }
        }

        [DataMember]
        public DateTime? LastUpdated
        {
            get { return this._lastUpdated; }
            set { this._lastUpdated = value; }
        }

        [DataMember]
        public int? NativeCode
        {
            get { return this._nativeCode; }
            set { this._nativeCode = value; }
        }

        [DataMember]
        public byte OverallState
        {
            get { return this._overallState; }
            set { this._overallState = value; }
        }

        [DataMember]
        public DateTime? ScheduledTime
        {
            get { return this._scheduledTime; }
            set { this._scheduledTime = value; }
        }

        [DataMember]
        public short Sequence
        {
            get { return this._sequence; }
            set { this._sequence = value; }
        }

        [DataMember]
        public string TargetPath
        {
            get { return this._targetPath; }
            set { this._targetPath = value; }
        }
    }
}
