using MELRERO.Data.Protect.AssetInventory.DbAccess;
using MELRERO.Data.Protect.Machines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MELRERO.Data.Protect.AssetInventory
{
    /// <summary>
    /// This class represents a machine that was detected on the network during an asset scan.
    /// </summary>
    public sealed class AssetScanMachineSummary
    {
        #region Private Fields...
        /// <summary>
        /// Every property reads through to this accessor, so a summary reflects whatever the
        /// accessor holds at the time it is read.
        /// </summary>
        private readonly AssetScanMachineSummaryAccessor _accessor;
        #endregion

        #region Constructor...
        /// <summary>
        /// Private so that instances are only created by Bind from accessors loaded out of the
        /// database.
        /// </summary>
        private AssetScanMachineSummary(AssetScanMachineSummaryAccessor accessor)
        {
            _accessor = accessor;
        }
        #endregion

        #region Public Properties...
        /// <summary>
        /// Gets the completion time for the asset scan against this machine.
        /// </summary>
        public DateTime CompletedOn => _accessor.CompletedOn;

        /// <summary>
        /// Gets the domain name part of the credentials used with this scan.
        /// </summary>
        public string Domain => _accessor.Domain;

        /// <summary>
        /// Gets the error description for the asset scan against this machine.
        /// </summary>
        public string ErrorDescription => _accessor.ErrorDescription;

        /// <summary>
        /// Gets the error number for the asset scan against this machine.
        /// </summary>
        public short? ErrorNumber => _accessor.ErrorNumber;

        /// <summary>
        /// Gets the identifier of this scanned machine.
        /// </summary>
        public int Id => _accessor.ScanMachineId;

        /// <summary>
        /// Gets the IP address of this scanned machine.
        /// </summary>
        public IPAddress IpAddress => _accessor.IpAddress == null ? null : new IPAddress(_accessor.IpAddress);

        /// <summary>
        /// Gets the type of machine detected for this asset scanning machine.
        /// </summary>
        public MachineType MachineType => Machine.MapMachineType(_accessor.MachineType);

        /// <summary>
        /// Gets the name of the machine being scanned.
        /// </summary>
        public string Name => _accessor.Name;

        /// <summary>
        /// Gets the identifier of the asset scan to which this machine belongs.
        /// </summary>
        public int ScanId => _accessor.ScanId;

        /// <summary>
        /// Gets the name of the VM when the machine is a virtual VM.
        /// </summary>
        public string VirtualMachineName
        {
            // Null path gives a null name. The path is split on both slash kinds and the last
            // segment is kept, so "vms/lab\\web01.vmx" gives "web01.vmx", and a path ending in a
            // separator gives an empty string.
            get
            {
                var path = _accessor.VirtualMachinePath;
                if (path == null) return null;

                var parts = path.Split('/', '\\');
                return parts.Last();
            }
        }

        /// <summary>
        /// Gets the complete path to the VM when the machine is a virtual VM.
        /// </summary>
        public string VirtualMachinePath => _accessor.VirtualMachinePath;

        /// <summary>
        /// Gets the name of the VM server instance when the machine is a virtual VM.
        /// </summary>
        public string VirtualServerName => _accessor.VirtualServerName;
        #endregion

        #region Internal Methods
        /// <summary>
        /// Produces one summary per accessor in the same order, wrapping each accessor without
        /// copying its values; an empty list gives an empty array.
        /// </summary>
        internal static AssetScanMachineSummary[] Bind(IList<AssetScanMachineSummaryAccessor> accessors)
        {
            return accessors.Select(accessor => new AssetScanMachineSummary(accessor)).ToArray();
        }
        #endregion
    }
}
