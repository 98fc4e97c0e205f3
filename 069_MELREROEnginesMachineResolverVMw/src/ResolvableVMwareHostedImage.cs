/*
 * Holds one VM picked out for resolution on a VMware server. The VM is found by inventory path or
 * by UUID, and the image carries the name to report if the VM is missing. It also keeps its own
 * online credential and extended properties for the resolution that follows.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Data.Services.Machines;

public sealed class ResolvableVMwareHostedImage
{
  private readonly ConnectionMethod _connectionMethod;
  private readonly PropertyBag _extendedProperties;
  private readonly String _inventoryPath;
  private readonly String _name;
  private readonly Credential _onlineCredential;
  private readonly String _uuid;

  public ResolvableVMwareHostedImage(String inventoryPath, String uuid, String name, ConnectionMethod connectionMethod, Credential onlineCredential,
    PropertyBag extendedProperties)
  {
    // At least one key is required. The server matches an image by inventory path first and then
    // by UUID, so either key may be null or empty on its own.
    if (String.IsNullOrEmpty(inventoryPath) && String.IsNullOrEmpty(uuid))
    {
      throw new ArgumentException(
        String.Format(CultureInfo.InvariantCulture, "Either '{0}' or '{1}' must be non-null and non-empty for a hosted image", nameof(inventoryPath), nameof(uuid)));
    }

    Argument.NotNullOrEmpty(name, nameof(name));

    this._connectionMethod = connectionMethod;
    this._name = name;
    this._onlineCredential = onlineCredential;
    this._inventoryPath = inventoryPath;
    this._uuid = uuid;
    // A null bag becomes an empty one, so ExtendedProperties never returns null.
    this._extendedProperties = extendedProperties ?? [];
  }

  public ConnectionMethod ConnectionMethod => this._connectionMethod;

  public PropertyBag ExtendedProperties => this._extendedProperties;

  public String InventoryPath => this._inventoryPath;

  public String Name => this._name;

  public Credential OnlineCredential => this._onlineCredential;

  public String Uuid => this._uuid;
}
