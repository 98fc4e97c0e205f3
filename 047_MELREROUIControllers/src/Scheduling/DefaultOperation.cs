/*
 * A placeholder patch scan with no target machines and an empty name, where both the machines and
 * the operation can be changed. It reports no template (-1), and scheduling it throws
 * NotImplementedException.
 */
using System;
using System.Threading.Tasks;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class DefaultOperation : PatchScan
{
    public DefaultOperation() : this(new TargetMachines(), string.Empty)
    {
    }

    DefaultOperation(TargetMachines targetMachines, string userDefinedScanName) : base(targetMachines, userDefinedScanName)
    {
        AllowMachineChanges = true;
        AllowOperationChange = true;
    }

    public override int InitialTemplateId => -1;

    public override Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator, System.Threading.CancellationToken cancellationToken)
    {
        throw new NotImplementedException();
    }
}
