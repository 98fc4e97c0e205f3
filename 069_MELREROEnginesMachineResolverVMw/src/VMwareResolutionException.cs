/*
 * Represents VMware resolution failures, each identified by an integer code handed to
 * ResolutionException. Instances come only from the two static Create methods, which attach
 * name/value pairs to Exception.Data. VMwareResolutionExceptionFactory supplies those pairs.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using MELRERO.Core;

[Serializable]
public sealed class VMwareResolutionException : ResolutionException
{
  // The codes the deployment engine tells apart (see VMwareResolutionErrorCode); those with no
  // older name take numbers of their own.
  public const Int32 CodeVmMissing = VMwareResolutionErrorCode.VirtualMachineNotFound;
  public const Int32 CodeGuestOsMissing = VMwareResolutionErrorCode.VMwareToolsNotRunning;
  public const Int32 CodeInvalidVmList = VMwareResolutionErrorCode.UnableToRetrieveVms;
  public const Int32 CodeRealMachineMissing = 0x10;
  public const Int32 CodeRealMachineDuplicateFound = 0x11;
  public const Int32 CodeFolderExpansionError = 0x12;
  public const Int32 CodeGroupExpansionError = 0x13;
  public const Int32 CodeDatacenterContextCallFailed = 0x14;

  private VMwareResolutionException(Int32 errorCode)
    : base(errorCode)
  {
  }

  private VMwareResolutionException(Int32 errorCode, Exception innerException)
    : base(errorCode, innerException)
  {
  }

  /// <summary>
  /// Used by runtime serialization to rebuild the exception.
  /// </summary>
  private VMwareResolutionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
    : base(serializationInfo, streamingContext)
  {
  }

  /// <summary>
  /// Each tuple becomes one Data entry, and an empty array adds none. Exception.Data rejects a
  /// duplicate key with ArgumentException, so two tuples with the same name make Create throw.
  /// </summary>
  public static VMwareResolutionException Create(Int32 errorCode, params Tuple<String, Object>[] extraInformation)
  {
    Argument.NotNull(extraInformation, nameof(extraInformation));

    VMwareResolutionException exception = new(errorCode);

    foreach (Tuple<String, Object> information in extraInformation)
      exception.Data.Add(information.Item1, information.Item2);

    return exception;
  }

  /// <summary>
  /// Works like the overload above and also keeps innerException as the InnerException.
  /// </summary>
  public static VMwareResolutionException Create(Int32 errorCode, Exception innerException, params Tuple<String, Object>[] extraInformation)
  {
    Argument.NotNull(extraInformation, nameof(extraInformation));

    VMwareResolutionException exception = new(errorCode, innerException);

    foreach (Tuple<String, Object> information in extraInformation)
      exception.Data.Add(information.Item1, information.Item2);

    return exception;
  }
}
