/*
 * Records which group name a machine had at a given time, held in an accessor that MachineMeasures
 * sends to the database.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class GroupMeasure
  {
    private readonly GroupMeasureSelectionAccessor _accessor;

    public GroupMeasure(int machineId, string groupName, DateTime occurrence)
    {
      // machineId must be positive; groupName must not be null but may be empty.
      Argument.Positive(machineId, nameof(machineId));
      Argument.NotNull(groupName, nameof(groupName));
      
      _accessor = new GroupMeasureSelectionAccessor()
      {
        MachineId = machineId,
        GroupName = groupName,
        Occurrence = occurrence
      };
    }

    internal GroupMeasureSelectionAccessor Accessor => _accessor;
    public int MachineId => _accessor.MachineId;
    public DateTime Occurrence => _accessor.Occurrence;

  }

}
