/*
 * Copies one machine's patch-scan summary into a serializable, read-only record for assessment
 * results. Every value is captured once in the constructor, so later changes to the summary do not
 * show through. The nullable counts and error number stay null when the summary gives none.
 */
using System;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.PSModule.Protect
{
    [Serializable]
    public sealed class MachinePatchState
    {
        private readonly DateTime _completedOn;
        private readonly string _dnsName;
        private readonly string _domain;
        private readonly string _errorDescription;
        private readonly short? _errorNumber;
        private readonly int _id;
        /// <summary>
        /// A null count means the summary gave no figure, which is not the same as zero.
        /// </summary>
        private readonly int? _installedPatches;
        private readonly int? _missingPatches;
        private readonly int? _missingServicePacks;
        private readonly string _name;

        /// <summary>
        /// The summary must not be null, since its members are read directly.
        /// </summary>
        internal MachinePatchState(PatchScanMachineSummary machineSummary)
        {
            _id = machineSummary.Id;
            _completedOn = machineSummary.CompletedOn;
            _domain = machineSummary.Domain;
            _dnsName = machineSummary.DnsName;
            _errorNumber = machineSummary.ErrorNumber;
            _errorDescription = machineSummary.ErrorDescription;
            _installedPatches = machineSummary.InstalledPatches;
            _missingPatches = machineSummary.MissingPatches;
            _missingServicePacks = machineSummary.MissingServicePacks;
            // Uses the IP address's text when the summary has no name, and stays null if both are
            // missing.
            _name = machineSummary.Name ?? machineSummary.IpAddress?.ToString();
        }

        public DateTime CompletedOn
        {
            get { return _completedOn; }
        }

        public string DnsName
        {
            get { return _dnsName; }
        }

        public string Domain
        {
            get { return _domain; }
        }

        public string ErrorDescription
        {
            get { return _errorDescription; }
        }

        public short? ErrorNumber
        {
            get { return _errorNumber; }
        }

        public int Id
        {
            get { return _id; }
        }

        public int? InstalledPatches
        {
            get { return _installedPatches; }
        }

        public int? MissingPatches
        {
            get { return _missingPatches; }
        }

        public int? MissingServicePacks
        {
            get { return _missingServicePacks; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
