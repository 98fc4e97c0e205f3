/*
 * Provides a read-only view of a deployment target row, optionally paired with the virtual machine
 * model it references. The constructor converts the stored address bytes to an IPAddress once, and
 * most properties read straight from the accessor. The two Bind overloads turn accessor lists into
 * arrays: one resolves each VirtualMachineId against the supplied models, and the other never
 * attaches a model.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Machines;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MELRERO.Data.Protect.Machines
{
  public sealed class DeploymentTarget
  {
    private readonly DeploymentTargetAccessor _accessor;
    private readonly IPAddress _ipAddress;
    private readonly VirtualMachineModel _virtualMachine;

    private DeploymentTarget(DeploymentTargetAccessor accessor)
    {
      Argument.NotNull(accessor, nameof(accessor));
      _accessor = accessor;

      if (_accessor.LastKnownIPAddress != null)
      {
        // IPAddress(byte[]) accepts 4 bytes for IPv4 or 16 for IPv6 and throws ArgumentException
        // for any other length. A null field leaves IPAddress null.
        _ipAddress = new IPAddress(_accessor.LastKnownIPAddress);
      }
    }

    private DeploymentTarget(DeploymentTargetAccessor accessor, VirtualMachineModel virtualMachineModel) : this(accessor)
    {
      Argument.NotNull(virtualMachineModel, nameof(virtualMachineModel));
      _virtualMachine = virtualMachineModel;
    }


    public ConnectionMethod ConnectionMethod => (ConnectionMethod)_accessor.ConnectionMethod;
    public string DnsName => _accessor.DnsName;
    public string Domain => _accessor.Domain;
    public IPAddress IPAddress => _ipAddress;
    public MachineType MachineType => Machine.MapMachineType(_accessor.MachineType);
    public int ManagedMachineId => _accessor.MmKey;
    public string Name => _accessor.Name;
    public int ScanMachineId => _accessor.ScanMachineId;
    public VirtualMachineModel VirtualMachine => _virtualMachine;

    internal static DeploymentTarget[] Bind(IEnumerable<DeploymentTargetAccessor> accessors, IEnumerable<VirtualMachineModel> virtualMachineModels)
    {
      // Distinct removes models that are equal to each other. ToDictionary still throws if two
      // distinct models share an Id.
      var virtualMachineModelDictionary = virtualMachineModels.Distinct().ToDictionary(virtualMachineModel => virtualMachineModel.Id);

      return accessors.Select(accessor =>
      {
        if(accessor.VirtualMachineId.HasValue==false)
        {
          return new DeploymentTarget(accessor);
        }

        // Throws KeyNotFoundException when an accessor references a virtual machine id missing
        // from the models.
        return new DeploymentTarget(accessor, virtualMachineModelDictionary[accessor.VirtualMachineId.Value]);
      }).ToArray();

    }

    internal static DeploymentTarget[] Bind(IEnumerable<DeploymentTargetAccessor> accessors)
    {
     // VirtualMachine is null on every result, even for accessors whose VirtualMachineId has a
     // value.
     return accessors.Select(accessor => new DeploymentTarget(accessor)).ToArray();
    }
  }
}
