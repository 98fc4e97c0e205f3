using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MELRERO.Data.Protect.Patches
{
    /// <summary>
    /// This class represents a machine that was detected on the network during a patch scan, with
    /// the counts of what the scan found on it.
    /// </summary>
    public sealed class PatchScanMachineSummary
    {
        #region Private Fields...
        /// <summary>
        /// Every property reads through to this accessor, so a summary reflects whatever the
        /// accessor holds at the time it is read.
        /// </summary>
        private readonly PatchScanMachineSummaryAccessor _accessor;
        #endregion

        #region Constructor...
        /// <summary>
        /// Private so that instances are only created by Bind from accessors loaded out of the
        /// database.
        /// </summary>
        private PatchScanMachineSummary(PatchScanMachineSummaryAccessor accessor)
        {
            _accessor = accessor;
        }
        #endregion

        #region Public Properties...
        /// <summary>
        /// Gets the completion time for the patch scan against this machine.
        /// </summary>
        public DateTime CompletedOn => _accessor.CompletedOn;

        /// <summary>
        /// Gets the DNS name of this scanned machine.
        /// </summary>
        public string DnsName => _accessor.DnsName;

        /// <summary>
        /// Gets the domain name part of the credentials used with this scan.
        /// </summary>
        public string Domain => _accessor.Domain;

        /// <summary>
        /// Gets the number of end-of-life products found on this machine.
        /// </summary>
        public int? EndOfLifeProducts => _accessor.EndOfLifeProductCount;

        /// <summary>
        /// Gets the error description for the patch scan against this machine.
        /// </summary>
        public string ErrorDescription => _accessor.ErrorDescription;

        /// <summary>
        /// Gets the error number for the patch scan against this machine.
        /// </summary>
        public short? ErrorNumber => _accessor.ErrorNumber;

        /// <summary>
        /// Gets the identifier of this scanned machine.
        /// </summary>
        public int Id => _accessor.ScanMachineId;

        /// <summary>
        /// Gets the number of installed patches found on this machine.
        /// </summary>
        public int? InstalledPatches => _accessor.InstalledPatchCount;

        /// <summary>
        /// Gets the IP address of this scanned machine.
        /// </summary>
        public IPAddress IpAddress => _accessor.IpAddress == null ? null : new IPAddress(_accessor.IpAddress);

        /// <summary>
        /// Gets the type of machine detected for this patch scanning machine.
        /// </summary>
        public MachineType MachineType => Machine.MapMachineType(_accessor.MachineType);

        /// <summary>
        /// Gets the number of missing patches found on this machine.
        /// </summary>
        public int? MissingPatches => _accessor.MissingPatchCount;

        /// <summary>
        /// Gets the number of missing service packs found on this machine.
        /// </summary>
        public int? MissingServicePacks => _accessor.MissingServicePackCount;

        /// <summary>
        /// Gets the name of the machine being scanned.
        /// </summary>
        public string Name => _accessor.Name;

        /// <summary>
        /// Gets the identifier of the patch scan to which this machine belongs.
        /// </summary>
        public int ScanId => _accessor.ScanId;

        /// <summary>
        /// Gets the name of the VM when the machine is a virtual VM: the last segment of its path.
        /// </summary>
        public string VirtualMachineName
        {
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
        internal static PatchScanMachineSummary[] Bind(IList<PatchScanMachineSummaryAccessor> accessors)
        {
            return accessors.Select(accessor => new PatchScanMachineSummary(accessor)).ToArray();
        }
        #endregion
    }
}
