using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Services.Logging;

namespace MELRERO.UI.Controllers.Logging;

/// <summary>
/// Provides models for presentation based on a search.
/// </summary>
public sealed class EventHistoryLogModel
{
    /// <summary>
    /// The items in this result.
    /// </summary>
    private readonly EventHistoryLogItem[] _items;

    /// <summary>
    /// When making service calls, was there an error?
    /// </summary>
    /// <remarks>Used for partial results, etc.</remarks>
    private readonly CommunicationErrorStatus _errorStatus;

    /// <summary>
    /// For XAML Support on Data Binding.
    /// </summary>
    public EventHistoryLogModel() : this([], CommunicationErrorStatus.None) { }

    /// <summary>
    /// Create a new EventHistory Log model.
    /// </summary>
    internal EventHistoryLogModel(IReadOnlyCollection<OperationLog> logs, CommunicationErrorStatus errorStatus)
    {
        // Wraps every log eagerly. A null entry in logs throws from the EventHistoryLogItem
        // constructor.
        _items = [.. logs.Select(l => new EventHistoryLogItem(l))];
        // The status is fixed when the model is built and tells the view whether the items are
        // complete.
        _errorStatus = errorStatus;
    }

#pragma warning disable CA1819 // Properties should not return arrays
    /// <summary>
    /// The items in this Log Model.
    /// </summary>
    public IReadOnlyList<EventHistoryLogItem> Items => _items;
#pragma warning restore CA1819 // Properties should not return arrays

    /// <summary>
    /// When making service calls, was there an error?
    /// </summary>
    /// <remarks>Used to provide information to user when communication errors... etc.</remarks>
    public CommunicationErrorStatus ErrorStatus => _errorStatus;
}
