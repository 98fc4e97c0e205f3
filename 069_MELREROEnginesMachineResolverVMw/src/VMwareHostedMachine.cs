/*
 * Describes one VM found or sought on a VMware server, together with the outcome of resolving its
 * guest. The server resolver builds it, sets RealMachine and RealMachineError, and publishes it in
 * a VMwareServerResolutionResult. Through IResultCreator.Create, those two fields can also be
 * filled and such a result obtained. Every field except the server credential is serialized.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Virtual.Vim;
using MELRERO.Data.Services.Machines;

[Serializable]
public sealed class VMwareHostedMachine : IResultCreator
{
  private readonly Byte[] _certificateThumbprint;
  private readonly ConnectionMethod _connectionMethod;
  private readonly PropertyBag _extendedProperties;
  private readonly String _inventoryPath;
  private readonly Boolean _isTemplate;
  private readonly String _name;
  private readonly Int32 _port;
  private readonly VMPowerState _powerState;
  private readonly String _serverName;
  private readonly Guid _uuid;
  private readonly List<String> _vmdkPaths;
  private readonly String _vmxPath;
  private RealMachine? _realMachine;
  private Exception? _realMachineError;
  /// <summary>
  /// Not serialized, so a deserialized instance holds null here.
  /// </summary>
  [NonSerialized]
  private Credential? _serverCredential;

  /// <summary>
  /// Used where only an image's data is known: it has no .vmx path and an empty .vmdk list.
  /// </summary>
  public VMwareHostedMachine(String name, String inventoryPath, Boolean isTemplate, String serverName, Int32 port, Byte[] certificateThumbprint, VMPowerState powerState, Guid uuid,
    ConnectionMethod connectionMethod, PropertyBag extendedProperties)
    : this(name, inventoryPath, isTemplate, serverName, port, certificateThumbprint, powerState, uuid, null, [], connectionMethod, extendedProperties)
  {
  }

  public VMwareHostedMachine(String name, String inventoryPath, Boolean isTemplate, String serverName, Int32 port, Byte[] certificateThumbprint, VMPowerState powerState, Guid uuid,
    String? vmxPath, IEnumerable<String> vmdkPaths, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
  {
    // inventoryPath and certificateThumbprint are not checked and may be null. vmdkPaths is copied
    // into a new list, so later changes to the caller's sequence are not seen.
    Argument.NotNullOrEmpty(name, nameof(name));
    Argument.NotNullOrEmpty(serverName, nameof(serverName));
    Argument.NotNull(vmdkPaths, nameof(vmdkPaths));
    Argument.NotNull(extendedProperties, nameof(extendedProperties));

    this._name = name;
    this._inventoryPath = inventoryPath;
    this._isTemplate = isTemplate;
    this._serverName = serverName;
    this._port = port;
    this._certificateThumbprint = certificateThumbprint;
    this._powerState = powerState;
    this._extendedProperties = extendedProperties;
    this._uuid = uuid;
    this._vmxPath = vmxPath;
    this._vmdkPaths = vmdkPaths.ToList();
    this._connectionMethod = connectionMethod;
  }

  /// <summary>
  /// Shares the thumbprint array, property bag, RealMachine, error and credential with the
  /// original; only the .vmdk list is a fresh list.
  /// </summary>
  public VMwareHostedMachine(VMwareHostedMachine other)
  {
    Argument.NotNull(other, nameof(other));

    this._name = other.Name;
    this._connectionMethod = other._connectionMethod;
    this._inventoryPath = other.InventoryPath;
    this._isTemplate = other.IsTemplate;
    this._serverName = other.ServerName;
    this._port = other.Port;
    this._certificateThumbprint = other._certificateThumbprint;
    this._powerState = other.PowerState;
    this._extendedProperties = other.ExtendedProperties;
    this._uuid = other.Uuid;
    this._vmxPath = other.VmxPath;
    this._vmdkPaths = other.VmdkPaths?.ToList()!;
    this._realMachine = other.RealMachine;
    this._realMachineError = other.RealMachineError;
    this._serverCredential = other.ServerCredential;
  }

  public ConnectionMethod ConnectionMethod => this._connectionMethod;

  public PropertyBag ExtendedProperties => this._extendedProperties;

  public String InventoryPath => this._inventoryPath;

  public Boolean IsTemplate => this._isTemplate;

  public String Name => this._name;

  public Int32 Port => this._port;

  public VMPowerState PowerState => this._powerState;

  public RealMachine? RealMachine
  {
    get => this._realMachine;
    set => this._realMachine = value;
  }

  public Exception? RealMachineError
  {
    get => this._realMachineError;
    set => this._realMachineError = value;
  }

  public Credential? ServerCredential
  {
    get => this._serverCredential;
    set => this._serverCredential = value;
  }

  public String ServerName => this._serverName;

  public Guid Uuid => this._uuid;

  public IReadOnlyList<String>? VmdkPaths => this._vmdkPaths;

  public String? VmxPath => this._vmxPath;

  /// <summary>
  /// Returns the stored array itself, so changes made by the caller reach this machine.
  /// </summary>
  public Byte[] GetCertificateThumbprint()
  {
    return this._certificateThumbprint;
  }

  /// <summary>
  /// Overwrites both fields on this instance before wrapping it. The returned result's
  /// HostedMachine is therefore this same object, and a later call changes what it shows.
  /// </summary>
  public ResolutionResult Create(RealMachine machine, Exception exception)
  {
    this._realMachine = machine;
    this._realMachineError = exception;

    return new VMwareServerResolutionResult(this);
  }
}
