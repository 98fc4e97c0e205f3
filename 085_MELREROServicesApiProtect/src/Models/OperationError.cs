using System;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents an error resulting from a long-running operation.</para>
  /// </summary>
  public sealed class OperationError
  {
    #region Properties

    /// <summary>
    /// <para>Gets the error code of the operation if one occurred.</para>
    /// </summary>
    public Int32? Code => _code;

    /// <summary>
    /// <para>Gets the message of the operation if one occurred.</para>
    /// </summary>
    public String Message => _message;

    #endregion Properties

    #region Constructor

    /// <summary>
    /// This form sets a code; the message-only form leaves Code null.
    /// </summary>
    internal OperationError(Int32 code, String message)
    {
      _code = code;
      _message = message;
    }

    /// <summary>
    /// Code stays null, so clients must handle a message without a code.
    /// </summary>
    internal OperationError(String message)
    {
      _message = message;
    }

    #endregion Constructor

    #region Private Fields

    private readonly Int32? _code;
    private readonly String _message;

    #endregion Private Fields
  }
}
