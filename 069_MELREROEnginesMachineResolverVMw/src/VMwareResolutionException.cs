namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using MELRERO.Core;

/// <summary>
/// The constructors are private, so instances come only from Create. The serialization constructor
/// lets the exception pass serialization boundaries.
/// </summary>
[Serializable]
public sealed class VMwareResolutionException : ResolutionException
{
  private VMwareResolutionException(Int32 errorCode)
    : base(errorCode)
  {
  }

  private VMwareResolutionException(Int32 errorCode, Exception innerException)
    : base(errorCode, innerException)
  {
  }

  private VMwareResolutionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
    : base(serializationInfo, streamingContext)
  {
  }

  /// <summary>
  /// Each tuple is added to Data. A duplicate key makes Add throw.
  /// </summary>
  public static VMwareResolutionException Create(Int32 errorCode, params Tuple<String, Object>[] extraInformation)
  {
    Argument.NotNull(extraInformation, nameof(extraInformation));

    VMwareResolutionException exception = new(errorCode);

    foreach (Tuple<String, Object> information in extraInformation)
      exception.Data.Add(information.Item1, information.Item2);

    return exception;
  }

  public static VMwareResolutionException Create(Int32 errorCode, Exception innerException, params Tuple<String, Object>[] extraInformation)
  {
    Argument.NotNull(extraInformation, nameof(extraInformation));

    VMwareResolutionException exception = new(errorCode, innerException);

    foreach (Tuple<String, Object> information in extraInformation)
      exception.Data.Add(information.Item1, information.Item2);

    return exception;
  }
}
