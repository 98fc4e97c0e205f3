/*
 * Gives short names for building VMwareResolutionException instances. Each named helper fixes the
 * error code and records its one argument in Exception.Data under the parameter's own name. For
 * example, CreateUnableToConnect("vc01", ex) yields Data["server"] = "vc01" with ex as the inner
 * exception.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;

using MELRERO.Core;

public static class VMwareResolutionExceptionFactory
{
  /// <summary>
  /// Passes an empty array, so no Data entries are added.
  /// </summary>
  public static VMwareResolutionException Create(Int32 errorCode)
  {
    return VMwareResolutionException.Create(errorCode, []);
  }

  public static VMwareResolutionException Create(Int32 errorCode, Exception innerException)
  {
    return VMwareResolutionException.Create(errorCode, innerException, []);
  }

  public static VMwareResolutionException CreateFailedToRetrieveVmxFiles(String directory)
  {
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.FailedToRetrieveVmxFiles, new Tuple<String, Object>(nameof(directory), directory));
  }

  public static VMwareResolutionException CreateInvalidCertificate(String server, Exception innerException)
  {
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.InvalidCertificate, innerException, new Tuple<String, Object>(nameof(server), server));
  }

  public static VMwareResolutionException CreateUnableRetrieveVms(String server, Exception innerException)
  {
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.UnableToRetrieveVms, innerException, new Tuple<String, Object>(nameof(server), server));
  }

  public static VMwareResolutionException CreateUnableToConnect(String server, Exception innerException)
  {
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.UnableToConnect, innerException, new Tuple<String, Object>(nameof(server), server));
  }

  public static VMwareResolutionException CreateUnableToOpenVmxFile(String file)
  {
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.UnableToOpenVmxFile, new Tuple<String, Object>(nameof(file), file));
  }

  /// <summary>
  /// The version is stored as text, for example "5.1.0" under the key "version". A null version
  /// throws before any exception is created.
  /// </summary>
  public static VMwareResolutionException CreateOfflineOperationsNotSupported(Version version)
  {
    Argument.NotNull(version, nameof(version));
    return VMwareResolutionException.Create(VMwareResolutionErrorCode.OfflineOperationsNotSupported, new Tuple<String, Object>(nameof(version), version.ToString()));
  }
}
