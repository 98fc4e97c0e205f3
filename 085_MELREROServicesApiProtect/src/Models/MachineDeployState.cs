/*
 * Builds the read-only API view of one machine's progress in a patch deployment, and a paged list
 * of such views, from deployment tracking data. The core ToModel overload reduces a machine's
 * status history to one overall state and result code, turns its per-patch tracking rows into
 * PatchDeployState objects and counts how many have executed. The other two overloads find or join
 * the machine records in a DeploymentTrackingModel and call it, and the list overload adds a
 * "next" link when the page looks full. Every instance is filled once through the private
 * constructor and carries a "self" link from BuildLinks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Encapsulates the sttaus of a machine part of a patch deployment.
    /// </summary> 
    public sealed class MachineDeployState
    {
        private readonly IPAddress _address;
        /// <summary>
        /// May hold the result of the earliest failed status rather than the latest one; see the
        /// machine-level ToModel.
        /// </summary>
        private readonly DeploymentResult _code;
        private readonly int _completedPatches;
        private readonly string _dnsName;
        private readonly string _domain;
        private readonly int _id;
        private readonly DateTime? _lastUpdated;
        private readonly Links _links;
        private readonly string _name;
        /// <summary>
        /// Always taken from the latest status, even when _code comes from an earlier failed
        /// status.
        /// </summary>
        private readonly int? _nativeCode;
        private readonly DeploymentState _overallState;
        private readonly IReadOnlyList<PatchDeployState> _patchStates;

        /// <summary>
        /// Private, so instances are only created through the ToModel factories below.
        /// </summary>
        private MachineDeployState(int id, DeploymentState overallState, DeploymentResult code, int? nativeCode, string name, string domain, string dnsName, IPAddress iPAddress, DateTime? lastUpdated, IReadOnlyList<PatchDeployState> patchStates, int completedPatches, Links links)
        {
            _id = id;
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
            _links = links;
        }

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        [JsonConverter(typeof(IPAddressJsonConverter))]
        public IPAddress Address => _address;

        /// <summary>
        /// Gets the number of patches that have been deployed to the machine.
        /// </summary>
        public int CompletedPatches => _completedPatches;

        /// <summary>
        /// Gets the DNS name.
        /// </summary>
        public string DnsName => _dnsName;

        /// <summary>
        /// Gets the domain.
        /// </summary>
        public string Domain => _domain;

        /// <summary>
        /// Gets the error code if one was supplied.
        /// </summary>
        public int? ErrorCode => _nativeCode;

        /// <summary>
        /// Gets the Id.
        /// </summary>
        public int Id => _id;
        /// <summary>
        /// Gets the date this status was last updated.
        /// </summary>
        public DateTime? LastUpdated => _lastUpdated;

        /// <summary>
        ///  Gets links related to this machine.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// Gets the machine name.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets the current overall status of the deployment on this machine.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DeploymentState OverallState => _overallState;

        /// <summary>
        /// Gets the list of deployment statuses.
        /// </summary>
        public IReadOnlyList<PatchDeployState> PatchStates => _patchStates;

        /// <summary>
        /// Gets the title of the deployment result.
        /// </summary>
        public string StatusDescription => _code is DeploymentResult.SuccessRebootRequired or DeploymentResult.Success_RebootBeingPostponed || (_code == DeploymentResult.Incomplete && _completedPatches > 0) ? string.Format(CultureInfo.CurrentCulture, Resources.ExecutingXofY_2, _completedPatches, _patchStates.Count) : _code.ToLocalizedString(_nativeCode);

        /// <summary>
        /// Combines one machine's status history, target details and patch rows; machineDeploy and
        /// machine are dereferenced without checks, so both must be non-null.
        /// </summary>
        internal static MachineDeployState ToModel(Guid deploymentId, MachineDeploymentModel machineDeploy, DeploymentTarget machine, IEnumerable<DeploymentTrackingInfo> patchDeployInfos, ApiController controller)
        {
            // The highest Sequence is the latest status; with no statuses this is null, which
            // yields NotStarted, Incomplete and the current UTC time as LastUpdated.
            MachineDeploymentStatus latestOverallStatus = machineDeploy.MachineDeploymentStatuses.OrderByDescending(status => status.Sequence).FirstOrDefault();
            MachineDeploymentStatus latestFailedStatus = null;

            // If there was an overall error, track the very first failure
            if (latestOverallStatus?.OverallState == DeploymentState.Failed)
            {
                // First() cannot throw here because the latest status is itself Failed and matches
                // the filter. WaitOn_Manual also counts as a failure, so for statuses with
                // sequences 1 (WaitOn_Manual), 2 and 3 (Failed), the code of sequence 1 is
                // reported.
                latestFailedStatus = machineDeploy.MachineDeploymentStatuses.Where(s => s.OverallState == DeploymentState.Failed || s.OverallState == DeploymentState.WaitOn_Manual).OrderBy(failedStatus => failedStatus.Sequence).First();
            }

            // A null patch sequence becomes an empty array, giving zero completed patches and a
            // count of zero in StatusDescription.
            PatchDeployState[] patchStates = patchDeployInfos?.Select(info => new PatchDeployState(info)).ToArray() ?? Array.Empty<PatchDeployState>();
            // Feeds the "X of Y" text in StatusDescription, with Y being the number of patch
            // states.
            int completedPatches = patchStates.Count(patchState => patchState.HasExecuted);

            // The result code falls back from the first failure, to the latest status, to
            // Incomplete.
            return new MachineDeployState(machine.ScanMachineId, latestOverallStatus?.OverallState ?? DeploymentState.NotStarted, latestFailedStatus?.Code ?? latestOverallStatus?.Code ?? DeploymentResult.Incomplete, latestOverallStatus?.NativeCode, machine.Name, machine.Domain, machine.DnsName, machine.IPAddress, latestOverallStatus?.Created ?? DateTime.UtcNow, patchStates, completedPatches, BuildLinks(controller, deploymentId, machineDeploy.ScanMachineId));
        }

        /// <summary>
        /// Returns null when the model is null; if machineId is absent from the model, null records
        /// reach the overload above.
        /// </summary>
        internal static MachineDeployState ToModel(Guid deploymentId, DeploymentTrackingModel model, int machineId, ApiController controller)
        {
            if (model != null)
            {
                MachineDeploymentModel machineDeploy = model.MachineDeploymentModels.FirstOrDefault(item => item.ScanMachineId == machineId);
                DeploymentTarget machine = model.Machines.FirstOrDefault(item => item.ScanMachineId == machineId);
                // Only the patch rows belonging to this machine are passed on.
                DeploymentTrackingInfo[] patchStatus = model.PatchStatus.Where(i => i.MachineId == machineId).ToArray();
                return ToModel(deploymentId, machineDeploy, machine, patchStatus, controller);
            }

            return null;
        }

        /// <summary>
        /// Builds one page of machine states for a deployment, with a "next" link when more pages
        /// may exist.
        /// </summary>
        internal static Results<MachineDeployState> ToModel(Guid patchDeploymentId, QueryInputDateTimeName currentQuery, DeploymentTrackingModel model, ApiController controller)
        {
            string nextLink = string.Empty;

            MachineDeployState[] machineDeployStates;
            if (model != null)
            {
                // Groups patch rows by machine once, so each machine's lookup is direct; a machine
                // with no rows gets an empty sequence.
                var patchStatusByMachineId = model.PatchStatus.ToLookup(info => info.MachineId);
                // An inner join, so only machines present in both MachineDeploymentModels and
                // Machines appear in the result.
                machineDeployStates = model.MachineDeploymentModels.Join(model.Machines, machDeploy => machDeploy.ScanMachineId, machine => machine.ScanMachineId, (deployModel, machine) => ToModel(patchDeploymentId, deployModel, machine, patchStatusByMachineId[machine.ScanMachineId], controller)).ToArray();

                // A page exactly as large as the requested count may have more after it. For
                // example, with count 50 and 50 machines returned, a next link is built; a count
                // of zero never builds one.
                if (currentQuery.Count == model.Machines.Count && currentQuery.Count > 0)
                {
                    // We hit the max. Set up the next link
                    int nextId = model.Machines.Max(machine => machine.ScanMachineId);
                    // The next page resumes after the highest machine id on this page, and
                    // OnOrAfter is written in round-trip "o" format with the invariant culture.
                    nextLink = controller.Url.Link("v1.0_DeploymentsPatch_Machines", new { id = patchDeploymentId, count = currentQuery.Count, nextId, onOrAfter = currentQuery.OnOrAfter?.ToString("o", CultureInfo.InvariantCulture) });
                }
            }
            else
            {
                machineDeployStates = Array.Empty<MachineDeployState>();
            }

            // The "next" link is attached only when one was built above.
            return string.IsNullOrEmpty(nextLink) ? Results.Create(machineDeployStates) : Results.Create(machineDeployStates, new Links { { "next", new Link(nextLink) } });
        }

        private static Links BuildLinks(ApiController controller, Guid id, int machineId)
        {
            // The self link points at this one machine within the deployment, found by deployment
            // id and machine id.
            var self = new Link(controller.Url.Link("v1.0_DeploymentsPatch_MachinesId", new { id, machineId }));
            return new Links { { "self", self } };
        }
    }
}
