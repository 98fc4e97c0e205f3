using MELRERO.Core;
using System;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Provides operations to create known resolution exceptions.
  /// </summary>
  public static class ResolutionExceptionFactory
  {
    /// <summary>
    /// Creates a new resolution exception.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException Create(Int32 errorCode)
    {
      return ResolutionException.Create(errorCode);
    }

    /// <summary>
    /// Creates a new resolution exception.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException Create(Int32 errorCode, Exception innerException)
    {
      return ResolutionException.Create(errorCode, innerException);
    }

    /// <summary>
    /// Creates a resolution exception representing a failure to enumerate an item.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException CreateFailedToEnumerate(String item, Exception innerException)
    {
      // Code 100 stores the failing item under the "item" key.
      return ResolutionException.Create(ResolutionErrorCode.FailedToEnumerate, innerException, Tuple.Create("item", (Object)item));
    }

    /// <summary>
    /// Creates a resolution exception representing a failure to log on.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException CreateLogOnFailure(String item, Exception innerException)
    {
      // Code 106 marks a logon failure and stores the failing item under "item".
      return ResolutionException.Create(ResolutionErrorCode.LogOnFailure, innerException, Tuple.Create("item", (Object)item));
    }

    /// <summary>
    /// Creates a resolution exception representing a name mismatch.
    /// </summary>
    /// <param name="expectedName">The expected name.</param>
    /// <param name="foundName">The found name.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException CreateNameMismatch(String expectedName, String foundName)
    {
      // Code 270 stores both names so the mismatch can be reported.
      return ResolutionException.Create(ResolutionErrorCode.MachineMismatch, Tuple.Create("expectedName", (Object)expectedName), Tuple.Create("foundName", (Object)foundName));
    }
  }
}
