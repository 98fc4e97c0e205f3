using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.Services.Interfaces.Deployment.Tracker.V92
{
    /// <summary>
    /// Ordered progress stages for a deployment. A larger value means a later stage, and the bounds
    /// are -32000 and 32000, both within Int16. New stages must go into the gaps so the order is
    /// kept, e.g. 14990 sits just before 15000.
    /// </summary>
    public static class DeploymentSequenceRange
    {
        #region Sequence ranges

        /// <summary>
        /// Lowest value, so the initial machine entry sorts before every other stage.
        /// </summary>
        public const Int16 RecordInitialMachineDeploymentEntry = -32000;
        public const Int16 RecordPatchDeploymentEntry = 10;
        public const Int16 FileDownloadStarted = 14;
        public const Int16 DownloadedFile = 15;
        public const Int16 StagedDeployment = 20;
        /// <summary>
        /// Virtual-deployment preparation falls between staging (20) and package deployment (1000).
        /// </summary>
        public const Int16 PreDeployVirtualDeployment = 500;
        public const Int16 PackageDeployment = 1000;
        /// <summary>
        /// Scheduled is placed 10 below TargetDeployment so it always precedes it.
        /// </summary>
        public const Int16 Scheduled = 14990;
        public const Int16 TargetDeployment = 15000;
        /// <summary>
        /// Highest value, so Complete sorts after every other stage.
        /// </summary>
        public const Int16 Complete = 32000;
        #endregion
    }

    /// <summary>
    /// Batch of patch status updates. The parameterless constructor lets serialization and callers
    /// build an empty request, and in that case the array stays null.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227: CollectionPropertiesShouldBeReadOnly")]
    [DataContract(Name = "PatchDeploymentStatusReq", Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92")]
    public sealed class PatchDeploymentStatusRequest
    {
        #region Members

        private PatchDeploymentStatusDto[] _patchStatus;
        #endregion


        #region Constructor / Contsructor Helpers

        public PatchDeploymentStatusRequest() { }


        /// <summary>
        /// Rejects a null array but accepts an empty one. The array is kept by reference, not
        /// copied.
        /// </summary>
        public PatchDeploymentStatusRequest(PatchDeploymentStatusDto[] patchStatus)
        {
            Argument.NotNull(patchStatus, nameof(patchStatus));
            _patchStatus = patchStatus;
        }
        #endregion


        #region Properties

        [DataMember]
        public PatchDeploymentStatusDto[] PatchDeploymentStatuses
        {
            get { return _patchStatus; }
            // The setter does no null check, so the property can still become null after
            // construction.
            set { _patchStatus = value; }
        }
        #endregion
    }

    /// <summary>
    /// Status of one patch on one machine in a deployment. DeploymentId, MachineId and PatchId
    /// identify which record the update applies to.
    /// </summary>
    [DataContract(Name = "PatchDeploymentStatus", Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92")]
    public sealed class PatchDeploymentStatusDto
    {
        #region Members

        private Guid _deploymentId;
        private Int32 _machineId;
        /// <summary>
        /// Null means no native code accompanies the status.
        /// </summary>
        private Int32? _nativeCode;
        private byte _overallState;
        private Int64 _patchId;
        /// <summary>
        /// Expected to be one of the DeploymentSequenceRange values.
        /// </summary>
        private Int16 _sequence;
        private Int32 _status;
        private DateTime _timestamp;
        #endregion

        #region Properties

        // Id of the deployment for which to update the status of this machine
        [DataMember]
        public Guid DeploymentId
        {
            get { return _deploymentId; }
            set { _deploymentId = value; }
        }

        // ID of the machine for which the status is updated
        [DataMember]
        public Int32 MachineId
        {
            get { return _machineId; }
            set { _machineId = value; }
        }

        // Native error code that augments the failure status, when appropriate
        [DataMember]
        public Int32? NativeCode
        {
            get { return _nativeCode; }
            set { _nativeCode = value; }
        }

        // For updated patches state whether the patch (including the binary
        // if it was updated) succeeded on the machine
        [DataMember]
        public byte OverallState
        {
            get { return _overallState; }
            set { _overallState = value; }
        }

        // Identifies the patch for which to update the status
        [DataMember]
        public Int64 PatchId
        {
            get { return _patchId; }
            set { _patchId = value; }
        }

        // The sequence ordinal of the overall deployment from the perspective
        // of this machine
        [DataMember]
        public Int16 Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        // Updated status for this machine.  Tracks completion: Patch Deployed, Package Deploy
        // resulted in a patch Install, and so forth
        [DataMember]
        public Int32 Status
        {
            get { return _status; }
            set { _status = value; }
        }

        // Timestamp of the status update
        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        #endregion
    }


    /// <summary>
    /// Batch of machine status updates. This follows the same rules as
    /// PatchDeploymentStatusRequest: the array is null when the parameterless constructor is used.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227: CollectionPropertiesShouldBeReadOnly")]
    [DataContract(Name = "MachineDeploymentStatusReq", Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92")]
    public sealed class MachineDeploymentStatusRequest
    {
        #region Members

        private MachineDeploymentStatusDto[] _machineStatus;
        #endregion


        #region Constructor / Contsructor Helpers

        public MachineDeploymentStatusRequest() { }


        /// <summary>
        /// Rejects a null array but accepts an empty one. The array is kept by reference.
        /// </summary>
        public MachineDeploymentStatusRequest(MachineDeploymentStatusDto[] machineStatus)
        {
            Argument.NotNull(machineStatus, nameof(machineStatus));
            _machineStatus = machineStatus;
        }
        #endregion


        #region Properties 

        [DataMember]
        public MachineDeploymentStatusDto[] MachineDeploymentStatuses
        {
            get { return _machineStatus; }
            set { _machineStatus = value; }
        }
        #endregion
    }

    /// <summary>
    /// Status of one machine in a deployment at a given sequence stage.
    /// </summary>
    [DataContract(Name = "MachineDeploymentStatus", Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92")]
    public sealed class MachineDeploymentStatusDto
    {
        #region Members

        private Guid _deploymentId;
        private Int32 _machineId;
        private String _message;
        private Int32? _nativeCode;
        /// <summary>
        /// Bit flags. A value of 3 means both the updated binaries and the updated patches were
        /// installed, and 0 means neither flag is set.
        /// </summary>
        private byte _overallState;
        private Int16 _sequence;
        private Int32 _status;
        private DateTime _timestamp;
        /// <summary>
        /// Null for updates that are not about a patch deployment execution.
        /// </summary>
        private Int32? _patchStatus;
        #endregion


        #region Propeties

        // Identifies the deployment to update the status of
        [DataMember]
        public Guid DeploymentId
        {
            get { return _deploymentId; }
            set { _deploymentId = value; }
        }

        // Id of the machine for which the status is posted
        [DataMember]
        public Int32 MachineId
        {
            get { return _machineId; }
            set { _machineId = value; }
        }

        [DataMember]
        // Informational message describing the machine status this update represents
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        // Native error code that augments the failure status, when appropriate
        [DataMember]
        public Int32? NativeCode
        {
            get { return _nativeCode; }
            set { _nativeCode = value; }
        }

        // Whether or not all updated patches installed correctly on the machine
        //  Bit 0:  All Updated Binaries Installed
        //  Bit 1:  All Updated Patches Installed
        [DataMember]
        public byte OverallState
        {
            get { return _overallState; }
            set { _overallState = value; }
        }

        // The sequence ordinal of the overall deployment from the perspective
        // of this machine
        [DataMember]
        public Int16 Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        // Status of this machine assessed at the time fo the update
        [DataMember]
        public Int32 Status
        {
            get { return _status; }
            set { _status = value; }
        }

        // Timestamp of the status update
        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        // Only used when updating the status of a patch deployment execution
        [DataMember]
        public Int32? PatchStatus
        {
            get { return _patchStatus; }
            set { _patchStatus = value; }
        }
        #endregion
    }

    /// <summary>
    /// Tracker endpoint reached via WCF operations and also as REST POSTs at the relative paths
    /// MachineDeploymentStatus and PatchDeploymentStatus. Faults carry a plain string detail.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92", Name = "Tracker")]
    public interface ITracker
    {
        #region Public Methods

        [OperationContract]
        [FaultContract(typeof(string))]
        [WebInvoke(Method = "POST", UriTemplate = "MachineDeploymentStatus")]
        Task UpdateMachineDeploymentStatusAsync([MessageParameter(Name = "Request")] MachineDeploymentStatusRequest request);

        [OperationContract]
        [FaultContract(typeof(string))]
        [WebInvoke(Method = "POST", UriTemplate = "PatchDeploymentStatus")]
        Task UpdatePatchDeploymentStatusAsync([MessageParameter(Name = "Request")] PatchDeploymentStatusRequest request);
        #endregion
    }
}
