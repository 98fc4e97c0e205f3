/*
 * Pairs each scanned machine's summary with its managed machine summary. Bind first builds the
 * virtual machine models, then the managed summaries that refer to them, then the scan summaries.
 * It indexes the managed summaries by ManagedMachineId and creates one model for each scan summary
 * linked to a machine.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class MachineSummaryModel
  {
    private readonly MachineSummary _machineSummary;
    private readonly ScanMachineSummary _scanMachineSummary;

    public MachineSummaryModel(MachineSummary machineSummary, ScanMachineSummary scanMachineSummary)
    {
      Argument.NotNull(machineSummary, nameof(machineSummary));
      _machineSummary = machineSummary;
      // Only machineSummary is checked, so the scan summary may be null.
      _scanMachineSummary = scanMachineSummary;
    }

    public MachineSummary MachineSummary => _machineSummary;
    public ScanMachineSummary ScanMachineSummary => _scanMachineSummary;

    internal static MachineSummaryModel[] Bind(IList<MachineSummaryAccessor> machineSummaryAccessors, IList<ScanMachineSummaryAccessor> scanMachineSummaryAccessors, IList<VirtualMachineAccessor> virtualMachineAccessors, IList<VirtualServerAccessor> virtualServerAccessors)
    {
      // ToDictionary throws if two models share an Id.
      var virtualMachineModelDictionary = VirtualMachineModel.Bind(virtualMachineAccessors, virtualServerAccessors)
        .ToDictionary(vm => vm.Id);
      MachineSummary[] machineSummaries = MachineSummary.Bind(machineSummaryAccessors, virtualMachineModelDictionary);
      ScanMachineSummary[] scanMachineSummaries = ScanMachineSummary.Bind(scanMachineSummaryAccessors);
      // Throws ArgumentException if two summaries share a ManagedMachineId.
      var dict = machineSummaries.ToDictionary(id => id.ManagedMachineId);
      // Scan summaries without MachineId are dropped, so five scans with two null ids give three
      // models. Managed summaries with no scan are not returned, and a MachineId absent from dict
      // throws KeyNotFoundException.
      return scanMachineSummaries
        .Where(scanMachineSummary => scanMachineSummary.MachineId.HasValue)
        .Select(scanMachineSummary => new MachineSummaryModel(dict[scanMachineSummary.MachineId.Value], scanMachineSummary)).ToArray();
    }
  }
}
