using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a long-running operation's status.</para>
  /// </summary>
  public sealed class OperationStatus
  {
    #region Properties

    /// <summary>
    /// <para>Gets the date and time the operation was created.</para>
    /// </summary>
    public DateTime Created => _created;

    /// <summary>
    /// <para>Gets the error of the operation if one occurred.</para>
    /// </summary>
    /// <remarks>
    /// Only set with a status of Fault.
    /// </remarks>
    public OperationError Error => _error;

    /// <summary>
    /// <para>Gets the date and time the operation last performed an action.</para>
    /// </summary>
    public DateTime LastAction => _lastAction;

    /// <summary>
    /// <para>Gets the type of the operation.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public Operation Operation => _operation;

    /// <summary>
    /// <para>Gets the percentage completion of the operation.</para>
    /// </summary>
    public Int32? PercentComplete => _percentComplete;

    /// <summary>
    /// <para>Gets the location of the resource of interest, if available.</para>
    /// </summary>
    /// <remarks>
    /// Only set with a status of Success.
    /// </remarks>
    public Uri ResourceLocation => _resourceLocation;

    /// <summary>
    /// <para>Gets the status of the operation.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public OperationState Status => _status;

    #endregion Properties

    #region Constructor

    /// <summary>
    /// This form leaves Error null; use it for states other than Fault.
    /// </summary>
    internal OperationStatus(Operation operation, DateTime created, DateTime lastAction, OperationState status, Int32? percentComplete, Uri resourceLocation)
    {
      _operation = operation;
      _created = created;
      _lastAction = lastAction;
      _status = status;
      _percentComplete = percentComplete;
      // Location is passed as given; callers set it only when the status is Success.
      _resourceLocation = resourceLocation;
    }

    /// <summary>
    /// A status with no progress, location or error yet, e.g. for an operation just queued.
    /// </summary>
    internal OperationStatus(Operation operation, DateTime startOn, DateTime updatedOn, OperationState state)
      : this(operation, startOn, updatedOn, state, null, null)
    {
    }

    /// <summary>
    /// Chains to the basic constructor, so all other fields are set the same way before the error
    /// is added.
    /// </summary>
    internal OperationStatus(Operation operation, DateTime created, DateTime lastAction, OperationState status, Int32? percentComplete, Uri resourceLocation, OperationError error)
      : this(operation, created, lastAction, status, percentComplete, resourceLocation)
    {
      _error = error;
    }

    #endregion Constructor

    #region Private Fields

    private readonly DateTime _created;
    private readonly OperationError _error;
    private readonly DateTime _lastAction;
    private readonly Operation _operation;
    private readonly Int32? _percentComplete;
    private readonly Uri _resourceLocation;
    private readonly OperationState _status;

    #endregion Private Fields
  }
}
