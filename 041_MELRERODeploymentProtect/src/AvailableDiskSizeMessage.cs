using System;

using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// Message containing the amount of space available on the console for deployment files.
    /// </summary>
    public sealed class AvailableDiskSizeMessage : Message
    {
        private readonly long? _availableDiskSize;
        private readonly Guid _deploymentUid;
        private readonly int _fileCount;
        private readonly long _requiredDiskSize;

        /// <summary>
        /// Only code in this assembly creates the message; the console supplies a null available
        /// size when it cannot measure free space, so consumers must handle null before comparing
        /// it with the required size.
        /// </summary>
        internal AvailableDiskSizeMessage(Guid deploymentUid, int fileCount, long requiredDiskSize, long? availableDiskSize)
        {
            _deploymentUid = deploymentUid;
            _fileCount = fileCount;
            _availableDiskSize = availableDiskSize;
            // Argument order differs from field order here, so callers must pass the required size
            // before the available size.
            _requiredDiskSize = requiredDiskSize;
        }

        /// <summary>
        /// Gets the amount of space available on the console for deployment files. This value is null 
        /// when the console is unable to determine the amount of space available.
        /// </summary>
        public long? AvailableDiskSize
        {
            get { return _availableDiskSize; }
        }

        /// <summary>
        /// Gets the UID of the deployment.
        /// </summary>
        public Guid DeploymentUid
        {
            get { return _deploymentUid; }
        }

        /// <summary>
        /// Gets the number of deployment files.
        /// </summary>
        public int FileCount
        {
            get { return _fileCount; }
        }

        /// <summary>
        /// Gets the amount of space required on the console for deployment files.
        /// </summary>
        public long RequiredDiskSize
        {
            get { return _requiredDiskSize; }
        }
    }
}
