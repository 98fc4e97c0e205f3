/*
 * Builds agentless operations for scheduling from several kinds of input: machine groups, a
 * machine list with a power template, a saved favorite, or an existing operation paired with a
 * newly chosen operation summary. The retarget overload picks the concrete operation type by
 * matching the summary's type. It copies scheduling properties from the source operation onto the
 * new one, then sets the operation and the schedule type. For patch scan templates it first runs a
 * confirmation step that may query patch groups and call back to the caller. A declined
 * confirmation makes that overload return null instead of an operation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public static class AgentlessOperationFactory
{
    /// <summary>
    /// Targets one machine group by ID and names the scan after that group; the machine set is
    /// locked, while the chosen operation can still be swapped.
    /// </summary>
    public static AgentlessOperation Create(ManagedGroupSummary machineGroup)
    {
        Argument.NotNull(machineGroup, nameof(machineGroup));

        return new PatchScan(new TargetMachines(machineGroup.Id), machineGroup.ToMachineGroupName())
        {
            AllowMachineChanges = false,
            AllowOperationChange = true
        };
    }

    /// <summary>
    /// Cases are tested top to bottom, so the first match wins. A summary that matches no case
    /// throws rather than returning null. Null comes back only when the software distribution
    /// prompt is declined.
    /// </summary>
    public static async Task<AgentlessOperation?> CreateAsync(AgentlessOperation sourceOperation, TargetMachines machines, ISummary operation, ScheduleType scheduleType, string userDefinedOperationName, Func<bool> confirmSoftwareDistribution, CancellationToken cancellationToken)
    {
        Argument.NotNull(sourceOperation, nameof(sourceOperation));
        Argument.NotNull(operation, nameof(operation));
        Argument.NotNull(confirmSoftwareDistribution, nameof(confirmSoftwareDistribution));

        switch(operation)
        {
            case PatchScanTemplate patchScanTemplate:
                var patchScanOperation = new PatchScan(machines, userDefinedOperationName);
                patchScanOperation.CopySchedulingProperties(sourceOperation);

                // The deployment setting is read from the new operation after scheduling
                // properties were copied into it, and ConfigureAwait(true) keeps the continuation
                // on the captured context.
                if(!await ConfirmSoftwareDistributionAsync(confirmSoftwareDistribution, patchScanOperation.DeploymentSetting, patchScanTemplate, cancellationToken).ConfigureAwait(true))
                    return null;

                patchScanOperation.Operation = patchScanTemplate;
                patchScanOperation.ScheduleType = scheduleType;
                return patchScanOperation;

            case AssetScanTemplate assetScanTemplate:
                var assetScanOperation = new AssetScan(machines, userDefinedOperationName);
                assetScanOperation.CopySchedulingProperties(sourceOperation);
                assetScanOperation.Operation = assetScanTemplate;
                assetScanOperation.ScheduleType = scheduleType;

                return assetScanOperation;

            // The guard on the next line matches any summary not caught by the cases above,
            // including the types tested below it, whenever the source is already a
            // PowerStatusScan. For example, a CalmeRioTemplateDetails with a PowerStatusScan
            // source becomes a PowerStatusScan, while a PatchScanTemplate still takes the first
            // case. No Operation is assigned on this path.
            case PowerStatusScanSummary _:
            case var _ when sourceOperation is PowerStatusScan:
                var powerStatusScanOperation = new PowerStatusScan(machines, userDefinedOperationName);
                powerStatusScanOperation.CopySchedulingProperties(sourceOperation);
                powerStatusScanOperation.ScheduleType = scheduleType;

                return powerStatusScanOperation;

            case CalmeRioTemplateDetails templateDetails:
                var calmeRioTemplateDetailsTask = new CalmeRioTemplateTask(machines, userDefinedOperationName, templateDetails.Id);
                calmeRioTemplateDetailsTask.CopySchedulingProperties(sourceOperation);
                calmeRioTemplateDetailsTask.Operation = templateDetails;
                calmeRioTemplateDetailsTask.ScheduleType = scheduleType;

                return calmeRioTemplateDetailsTask;

            case AdHocScriptSummary adHocScriptSummary:
                // The source must be an ITAdHocScriptTask here, or the cast throws
                // InvalidCastException; its run state and console-only flag carry over to the new
                // task.
                var itAdHocScriptOperation = (ITAdHocScriptTask)sourceOperation;
                var itAdHocScriptTask = new ITAdHocScriptTask(machines, userDefinedOperationName, itAdHocScriptOperation.State, itAdHocScriptOperation.IsConsoleOnlyScript);
                itAdHocScriptTask.CopySchedulingProperties(sourceOperation);
                itAdHocScriptTask.Operation = adHocScriptSummary;
                itAdHocScriptTask.ScheduleType = scheduleType;

                return itAdHocScriptTask;

            case CalmeRioTemplateOperationStub templateOperationStub:
                var calmeRioTemplateOperationStubTask = new CalmeRioTemplateTask(machines, userDefinedOperationName, templateOperationStub.Id);
                calmeRioTemplateOperationStubTask.CopySchedulingProperties(sourceOperation);
                calmeRioTemplateOperationStubTask.Operation = templateOperationStub;
                calmeRioTemplateOperationStubTask.ScheduleType = scheduleType;

                return calmeRioTemplateOperationStubTask;

            case CalmeRioOperationStub operationStub:
                // The stub supplies the run state, the console-only flag is always false, and
                // Operation is left unset.
                var itAdHocScriptTaskWithState = new ITAdHocScriptTask(machines, userDefinedOperationName, operationStub.State, false);
                itAdHocScriptTaskWithState.CopySchedulingProperties(sourceOperation);
                itAdHocScriptTaskWithState.ScheduleType = scheduleType;

                return itAdHocScriptTaskWithState;

            default:
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unable to create operation from type: {0}", operation.GetType()));
        }
    }

    /// <summary>
    /// Locks the machines like the single-group overload, but names the scan with a description
    /// built over all of the group IDs.
    /// </summary>
    public static async Task<AgentlessOperation> CreateAsync(IReadOnlyCollection<ManagedGroupSummary> machineGroups)
    {
        Argument.NotNull(machineGroups, nameof(machineGroups));

        var targetMachines = new TargetMachines(machineGroups.Select(mg => mg.Id).ToArray());
        var userDefinedOperationName = await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(targetMachines).ConfigureAwait(false);

        return new PatchScan(targetMachines, userDefinedOperationName)
        {
            AllowMachineChanges = false,
            AllowOperationChange = true
        };
    }

    /// <summary>
    /// The operation name is summarised from the machine list, and the power state task is then
    /// created over the same machines.
    /// </summary>
    public static async Task<PowerStateTask> CreateAsync(IReadOnlyCollection<Machine> machines, PowerStateTemplateItem powerStateTemplate)
    {
        Argument.NotNull(machines, nameof(machines));
        Argument.NotNull(powerStateTemplate, nameof(powerStateTemplate));

        var userDefinedOperationName = await TargetMachinesDescriptionBuilder.BuildStringSummaryAsync(machines).ConfigureAwait(false);

        return new PowerStateTask(new TargetMachines(machines), powerStateTemplate, userDefinedOperationName);
    }

    public static async Task<AgentlessOperation?> CreateAsync(FavoriteDetails favorite, CancellationToken cancellationToken)
    {
        Argument.NotNull(favorite, nameof(favorite));

        switch(favorite.FavoriteType)
        {
            case FavoriteType.PatchScan:
                return new PatchScan(favorite);

            case FavoriteType.AssetScan:
                return new AssetScan(favorite);

            case FavoriteType.PowerStateTemplate:
                // Only power state favorites need an extra lookup: the template is fetched by the
                // favorite's TemplateId before the task is built.
                var powerStateTemplate = await PowerTemplateController.SelectTemplateAsync(favorite.TemplateId, cancellationToken).ConfigureAwait(false);
                return new PowerStateTask(favorite, powerStateTemplate);

            default:
                throw new InvalidOperationException("Invalid agentless scan type: " + favorite.SummaryType);
        }
    }

    /// <summary>
    /// Returns true without asking when the deploy settings exist with AutoDeploy
    /// off. Null settings carry on to the check. Otherwise the user is asked only when software
    /// distribution is involved.
    /// </summary>
    private static async Task<bool> ConfirmSoftwareDistributionAsync(Func<bool> confirmSoftwareDistribution, Deploy.DeploymentSettings deploySettings, PatchScanTemplate patchScanTemplate, CancellationToken cancellationToken)
    {
        if(deploySettings is { AutoDeploy: false })
            return true;

        var isSoftwareDistribution = patchScanTemplate.SoftwareDistribution;
        // Patch groups count only when the filter is Inclusive and the template selects at least
        // one related group; any other filter skips the repository query.
        var hasIncludedPatchGroups = patchScanTemplate.PatchesFilter == FilterType.Inclusive && patchScanTemplate.SelectRelatedPatchGroups().Any();

        if(!isSoftwareDistribution && hasIncludedPatchGroups)
        {
            // The groups are loaded by the template's Uid. A template already flagged as software
            // distribution never reaches this query.
            var groups = await RepositoryFactory.Current.CreateInstance<IPatchGroupRepository>().FindDetailsByScanTemplateAsync(patchScanTemplate.Uid, cancellationToken).ConfigureAwait(true);

            // A single bulletin whose PatchTypeId equals the SoftwareDistribution category is
            // enough to require confirmation.
            isSoftwareDistribution = groups.SelectMany(g => g.Bulletins).Any(bulletin => bulletin.PatchTypeId == (int)PatchCategory.SoftwareDistribution);
        }

        // The || short-circuits, so the callback runs only when software distribution was found.
        // For example, a template with the flag off and no included groups returns true without
        // prompting.
        return !isSoftwareDistribution || confirmSoftwareDistribution();
    }
}
