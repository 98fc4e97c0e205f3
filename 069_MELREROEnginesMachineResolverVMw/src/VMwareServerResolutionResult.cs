/*
 * A server-side resolution result that keeps the VMwareHostedMachine and, separately, an error for
 * it.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;

using MELRERO.Engines;

public sealed class VMwareServerResolutionResult : MachineResolutionResult
{
  private readonly VMwareHostedMachine _hostedMachine;
  private readonly Exception? _hostedMachineError;

  public VMwareServerResolutionResult(VMwareHostedMachine hostedMachine)
    : this(hostedMachine, null)
  {
    this._hostedMachine = hostedMachine;
    this._hostedMachineError = null;
  }

  /// <summary>
  /// The base result receives the hosted machine's RealMachine and RealMachineError as they are at
  /// this moment, so both must be set before construction.
  /// </summary>
  public VMwareServerResolutionResult(VMwareHostedMachine hostedMachine, Exception? hostedMachineError)
    : base(hostedMachine?.RealMachine, hostedMachine?.RealMachineError)
  {
    this._hostedMachine = hostedMachine!;
    this._hostedMachineError = hostedMachineError;
  }

  public VMwareHostedMachine HostedMachine => this._hostedMachine;

  public Exception? HostedMachineError => this._hostedMachineError;
}
