/*
 * Holds the result data for one Workstation .vmx file: its path, the credential that could see it
 * and the extended properties.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Data.Services.Machines;

public sealed class VMwareWorkstationMachine
{
  private readonly Credential? _credential;
  private readonly PropertyBag _extendedProperties;
  private readonly RealMachine? _realMachine;
  private readonly string? _vmxPath;

  public VMwareWorkstationMachine(string? vmxPath, ConnectionMethod connectionMethod, Credential? credential, PropertyBag extendedProperties)
  {
    this._vmxPath = vmxPath;
    this._credential = credential;
    this._extendedProperties = extendedProperties;
    // The RealMachine is created here from the .vmx path and connection method, so every instance
    // has one. Its second argument is passed as null.
    this._realMachine = new RealMachine(vmxPath, null!, connectionMethod, extendedProperties);
  }

  public Credential? Credential => this._credential;

  public PropertyBag ExtendedProperties => this._extendedProperties;

  public RealMachine? RealMachine => this._realMachine;

  public string? VmxPath => this._vmxPath;
}
