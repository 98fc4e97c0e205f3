/*
 * Summarizes one machine's deployment: its identity and address, the state and result of its
 * latest status entry, and one state per patch with a count of the patches that have run. Create
 * builds it from the machine's status history. It takes the highest-sequence entry as current and,
 * when that entry has failed, takes the result code from the earliest failed or invalid entry.
 * StatusDescription turns the result into text, and equality compares only id, sequence and
 * completed-patch count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect
{
    [Serializable]
    public sealed class MachineDeployState : IEquatable<MachineDeployState>
    {
        private readonly IPAddress _address;
        /// <summary>
        /// Result code; after a failure it comes from the earliest failed entry, not the latest
        /// one.
        /// </summary>
        private readonly DeploymentResult _code;
        private readonly int _completedPatches;
        private readonly string _dnsName;
        private readonly string _domain;
        private readonly int _id;
        private readonly DateTime? _lastUpdated;
        private readonly string _name;
        /// <summary>
        /// Native error code of the latest entry, exposed as ErrorCode and passed into the
        /// localized result text.
        /// </summary>
        private readonly int? _nativeCode;
        private readonly DeploymentState _overallState;
        private readonly IReadOnlyList<PatchDeployState> _patchStates;
        /// <summary>
        /// Sequence of the latest status entry, or 0 when the machine has none.
        /// </summary>
        private readonly int _sequence;

        private MachineDeployState(
            int id, int sequence, DeploymentState overallState, DeploymentResult code, int? nativeCode, string name,
            string domain, string dnsName, IPAddress iPAddress, DateTime? lastUpdated, IReadOnlyList<PatchDeployState> patchStates,
            int completedPatches
        )
        {
            _id = id;
            _sequence = sequence;
            _overallState = overallState;
            _code = code;
            _nativeCode = nativeCode;
            _name = name;
            _domain = domain;
            _dnsName = dnsName;
            _address = iPAddress;
            _lastUpdated = lastUpdated;
            _patchStates = patchStates;
            _completedPatches = completedPatches;
        }

        public IPAddress Address
        {
            get { return _address; }
        }

        public int CompletedPatches
        {
            get { return _completedPatches; }
        }

        public string DnsName
        {
            get { return _dnsName; }
        }

        public string Domain
        {
            get { return _domain; }
        }

        public int? ErrorCode
        {
            get { return _nativeCode; }
        }

        public int Id
        {
            get { return _id; }
        }

        public DateTime? LastUpdated
        {
            get { return _lastUpdated; }
        }

        public string Name
        {
            get { return _name; }
        }

        public DeploymentState OverallState
        {
            get { return _overallState; }
        }

        public string OverallStateDescription
        {
            get { return _overallState.ToLocalizedString(); }
        }

        public IReadOnlyList<PatchDeployState> PatchStates
        {
            get { return _patchStates; }
        }

        public string StatusDescription
        {
            get
            {
                // Successful, UnknownSevereError, and PendingReboot with at least one executed
                // patch show progress; for example, 3 executed of 5 patches fills the X-of-Y
                // resource with 3 and 5. Every other result, including PendingReboot with none
                // executed, uses the result's localized text with the native code.
                if (_code == DeploymentResult.Successful || _code == DeploymentResult.UnknownSevereError ||
                    (_code == DeploymentResult.PendingReboot && _completedPatches > 0))
                {
                    return string.Format(CultureInfo.CurrentCulture, Resources.ExecutingXofY_2, _completedPatches, _patchStates.Count);
                }

                return _code.ToLocalizedString(_nativeCode, nativeErrorMessage: null);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MachineDeployState);
        }

        public override int GetHashCode()
        {
            // Because & binds tighter than ^, this is id ^ (sequence & completedPatches); it uses
            // only the fields Equals compares, so equal states hash alike.
            return _id.GetHashCode() ^ _sequence.GetHashCode() & _completedPatches.GetHashCode();
        }

        public bool Equals(MachineDeployState other)
        {
            // Because && binds tighter than ||, this is the same reference, or a non-null state
            // with the same id, sequence and completed-patch count; name, state and patches are
            // ignored.
            return ReferenceEquals(this, other) ||
                !ReferenceEquals(other, null) &&
                _id == other._id &&
                _sequence == other._sequence &&
                _completedPatches == other._completedPatches;
        }

        internal static MachineDeployState Create(
            MachineDeploymentModel machineDeploy, DeploymentTarget machine, IEnumerable<DeploymentTrackingInfo> patchDeployInfos)
        {
            // Newest first by Sequence; a machine with no status entries gets null here, and the
            // fallbacks below then give sequence 0, state Invalid and result None.
            var allMachineDeployInfos = machineDeploy.MachineDeploymentStatuses.OrderByDescending(status => status.Sequence);
            var overallDeployInfo = allMachineDeployInfos.FirstOrDefault();
            MachineDeploymentStatus failedInfo = null;
            if (overallDeployInfo?.OverallState == DeploymentState.Failed)
            {
                // Deployment could have encountered failure, but recovered as an unnattended deployment
                // If so, we need to see if it encountered a failure
                failedInfo = machineDeploy.MachineDeploymentStatuses.Where(s => s.OverallState == DeploymentState.Failed || s.OverallState == DeploymentState.Invalid)
                                          .OrderBy(failedStatus => failedStatus.Sequence)
                                          .First();
            }

            // A null patch list gives no patch states and a completed count of zero.
            PatchDeployState[] patchStates = patchDeployInfos?.Select(info => new PatchDeployState(info)) .ToArray() ?? Array.Empty<PatchDeployState>();
            // Counts the patches whose HasExecuted is true; this count drives StatusDescription
            // and equality.
            var completedPatches = patchStates.Count(patchState => patchState.HasExecuted());
            // Identity fields come from the machine, and LastUpdated falls back to the current UTC
            // time when there are no entries. NativeCode always comes from the latest entry, even
            // when Code comes from the failed one.
            return new MachineDeployState(
                machine.ScanMachineId, overallDeployInfo?.Sequence ?? 0,
                overallDeployInfo?.OverallState ?? DeploymentState.Invalid,
                failedInfo?.Code ?? overallDeployInfo?.Code ?? DeploymentResult.None, overallDeployInfo?.NativeCode,
                machine.Name, machine.Domain, machine.DnsName, machine.IPAddress, overallDeployInfo?.Created ?? DateTime.UtcNow,
                patchStates, completedPatches);
        }
    }
}
