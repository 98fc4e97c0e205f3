/*
 * Represents one machine's row in a deployment cancellation. It pairs a Machine with a scan
 * machine id and the deployment's id, uid and name, and carries a status text and image that can
 * change later. The constructor reads domain, address and name from the machine once, while Create
 * builds a copy of an existing item with a new name, domain, address and status text. SetStatus
 * updates both status values, but only a change of the status text raises PropertyChanged.
 * Equality, hashing and UniqueId all use the pair of managed machine id and deployment id.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;

using JetBrains.Annotations;

using MELRERO.Core;
using MELRERO.Services.Interfaces.Console;

using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Deploy
{
    public sealed class CancelDeploymentMachineItem : IKeyedType<Tuple<Int32, Int32>>,
                                                      IEquatable<CancelDeploymentMachineItem>,
                                                      INotifyPropertyChanged
    {
        #region Fields
        private readonly Int32 _deploymentId;
        private readonly String _deploymentName;
        private readonly Guid _deploymentUid;
        private readonly Machine _machine;
        private readonly Int32 _scanMachineId;
        /// <summary>
        /// These three fields are not readonly so that Create's object initializer can replace the
        /// values the constructor read from the machine.
        /// </summary>
        private String _domain;
        private IPAddress _ipAddress;
        private String _name;
        private String _status;
        /// <summary>
        /// Changed only by SetStatus, and no PropertyChanged event is raised for it.
        /// </summary>
        private ImageDescriptor _statusImage;
        #endregion

        #region Ctor
        internal CancelDeploymentMachineItem([NotNull] Machine machine,
                                             Int32 scanMachineId,
                                             Guid deploymentUid,
                                             Int32 deploymentId,
                                             String deploymentName,
                                             String status)
        {
            _machine = machine;
            _scanMachineId = scanMachineId;
            _deploymentId = deploymentId;
            _deploymentUid = deploymentUid;
            _deploymentName = deploymentName;
            // Domain, address and name are read from the machine only here, so the item keeps them
            // even if the machine later returns other values. ManagedMachineId and OperatingSystem
            // instead read the machine on every access.
            _domain = machine.Domain;
            _ipAddress = machine.IPAddress;
            _name = machine.MachineName;
            _status = status;
            // Every new item starts with the in-progress tracker image whatever status text it is
            // given, including items made by Create.
            _statusImage = ImageDescriptor.TrackerInProgress;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Plain auto-property: setting it raises no PropertyChanged, and SetStatus does not touch
        /// it.
        /// </summary>
        public Boolean Completed { get; set; }

        /// <summary>
        /// Deployment id of the target deployment.
        /// </summary>
        public Int32 DeploymentId
        {
            get { return _deploymentId; }
        }

        public String DeploymentName
        {
            get { return _deploymentName; }
        }

        public Guid DeploymentUid
        {
            get { return _deploymentUid; }
        }

        public String Domain
        {
            get { return _domain; }
        }

        public IPAddress IPAddress
        {
            get { return _ipAddress; }
        }

        /// <summary>
        /// Machine table id of the target machine.
        /// </summary>
        public Int32 ManagedMachineId
        {
            get { return _machine.ManagedMachineId; }
        }

        public String Name
        {
            get { return _name; }
        }

        public String OperatingSystem
        {
            get { return _machine.OperatingSystem; }
        }

        public Int32 ScanMachineId
        {
            get { return _scanMachineId; }
        }

        [Localizable(true)]
        public String Status
        {
            get { return _status; }
            // Private, so outside code changes the status only through SetStatus.
            private set
            {
                // The comparison ignores case, so changing "Failed" to "FAILED" keeps the old text
                // and raises no event. Two null values also count as equal.
                if(String.Equals(_status, value, StringComparison.OrdinalIgnoreCase))
                    return;

                _status = value;
                // CallerMemberName fills in "Status" as the property name.
                OnPropertyChanged();
            }
        }

        public ImageDescriptor StatusImage
        {
            get { return _statusImage; }
        }
        #endregion

        #region Internal Properties
        internal Machine Machine
        {
            get { return _machine; }
        }
        #endregion

        #region Public Factory Methods
        /// <summary>
        /// The copy keeps the source's machine, scan machine id and deployment data and uses
        /// errorMessage as its first Status. It has the same key as the source, so the two compare
        /// equal. The source item itself is not changed.
        /// </summary>
        public static CancelDeploymentMachineItem Create(CancelDeploymentMachineItem source,
                                                         String resolvableName,
                                                         String domain,
                                                         IPAddress ipAddress,
                                                         [Localizable(true)] String errorMessage)
        {
            // Checks source before any of its fields are read.
            Argument.NotNull(source, nameof(source));

            return new CancelDeploymentMachineItem(source._machine,
                                                   source._scanMachineId,
                                                   source._deploymentUid,
                                                   source._deploymentId,
                                                   source._deploymentName,
                                                   errorMessage) {_name = resolvableName,
                                                                  _domain = domain,
                                                                  _ipAddress = ipAddress};
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Status is set before the image, and its setter raises PropertyChanged at that point. A
        /// handler reacting to that event still sees the old StatusImage. The image is replaced
        /// even when the text is unchanged and no event fires.
        /// </summary>
        public void SetStatus(String status, ImageDescriptor statusImage)
        {
            Status = status;
            _statusImage = statusImage;
        }
        #endregion

        #region Equality Members
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as CancelDeploymentMachineItem);
        }

        public override Int32 GetHashCode()
        {
            // XOR can collide: machine 5 with deployment 3 gives 6, the same as machine 6 with
            // deployment 0. Equals still tells such items apart.
            return ManagedMachineId ^ DeploymentId;
        }

        public Boolean Equals(CancelDeploymentMachineItem other)
        {
            if(ReferenceEquals(this, other))
                return true;

            if(other == null)
                return false;

            // Name, domain, address, status and scan machine id play no part in equality.
            return (ManagedMachineId == other.ManagedMachineId) && (DeploymentId == other.DeploymentId);
        }

        public Tuple<Int32, Int32> UniqueId
        {
            // A new Tuple is built on each read. Tuple compares by value, so the key matches what
            // Equals uses.
            get { return Tuple.Create(_machine.ManagedMachineId, _deploymentId); }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // With no subscribers nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
