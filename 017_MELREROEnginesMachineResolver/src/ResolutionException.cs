using MELRERO.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Represents a resolution error.
  /// </summary>
  [Serializable]
  public class ResolutionException : Exception
  {
    // The codes the deployment engine tells apart (see ResolutionErrorCode); the last four have no
    // older name and take numbers of their own.
    public const Int32 CodeMachineMissing = ResolutionErrorCode.SystemNotFound;
    public const Int32 CodeAddressResolutionError = ResolutionErrorCode.InvalidDnsEntry;
    public const Int32 CodeAmbiguous = ResolutionErrorCode.MachineMismatch;
    public const Int32 CodeAccessDenied = ResolutionErrorCode.LogOnFailure;
    public const Int32 CodeAgentUnavailable = ResolutionErrorCode.UnableToConnect;
    public const Int32 CodeConfiguration = 300;
    public const Int32 CodeNoCredential = 301;
    public const Int32 CodeCredentialInUse = 302;

    private readonly Int32 _errorCode;

    /// <summary>
    /// Initializes a new instance of the <see cref="ResolutionException"/> class.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by convention.")]
    protected ResolutionException(Int32 errorCode)
      : base(Convert.ToString(errorCode, CultureInfo.InvariantCulture))
    {
      _errorCode = errorCode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ResolutionException"/> class.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <param name="innerException">The inner exception.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by convention.")]
    protected ResolutionException(Int32 errorCode, Exception innerException)
      : base(Convert.ToString(errorCode, CultureInfo.InvariantCulture), innerException)
    {
      _errorCode = errorCode;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ResolutionException"/> class.
    /// </summary>
    /// <param name="serializationInfo">The serialization info.</param>
    /// <param name="streamingContext">The streaming context.</param>
    protected ResolutionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
      : base(serializationInfo, streamingContext)
    {
      // Restores the code written under "_errorCode" by GetObjectData; the two key names must
      // match.
      _errorCode = (Int32)serializationInfo.GetValue("_errorCode", typeof(Int32));
    }

    /// <summary>
    /// Gets the error code.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1125:UseShorthandForNullableTypes", Justification = "The namespace conflicts with value types.")]
    public Int32 ErrorCode
    {
      get { return _errorCode; }
    }

    /// <summary>
    /// Creates the specified exception.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <param name="extraInformation">The extra information.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException Create(Int32 errorCode, params Tuple<String, Object>[] extraInformation)
    {
      // A call with no extra items passes an empty array, so this only fails on an explicit null.
      Argument.NotNull(extraInformation, nameof(extraInformation));

      var resolutionException = new ResolutionException(errorCode);

      foreach (var lump in extraInformation)
      {
        // Data.Add throws on a duplicate key, so each item name may appear only once.
        resolutionException.Data.Add(lump.Item1, lump.Item2);
      }

      return resolutionException;
    }

    /// <summary>
    /// Creates the specified exception.
    /// </summary>
    /// <param name="errorCode">The error code.</param>
    /// <param name="innerException">The inner exception.</param>
    /// <param name="extraInformation">The extra information.</param>
    /// <returns>The resolution exception.</returns>
    public static ResolutionException Create(Int32 errorCode, Exception innerException, params Tuple<String, Object>[] extraInformation)
    {
      Argument.NotNull(extraInformation, nameof(extraInformation));

      var resolutionException = new ResolutionException(errorCode, innerException);

      foreach (var lump in extraInformation)
      {
        resolutionException.Data.Add(lump.Item1, lump.Item2);
      }

      return resolutionException;
    }

    /// <summary>
    /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with information about the exception.
    /// </summary>
    /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Argument.NotNull(info, nameof(info));

      // Saved so the error code survives serialization alongside the base exception data.
      info.AddValue("_errorCode", _errorCode);
      base.GetObjectData(info, context);
    }
  }
}
