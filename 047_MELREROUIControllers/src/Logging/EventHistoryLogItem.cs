using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Services.Logging;

namespace MELRERO.UI.Controllers.Logging;

/// <summary>
/// Item for Event History log presentation.
/// </summary>
public sealed class EventHistoryLogItem : IKeyedType<int>
{
    /// <summary>
    /// Times are converted once at construction, so later edits to the source OperationLog's times
    /// are not reflected here.
    /// </summary>
    private readonly DateTime? _ended;
    private readonly OperationLog _operationLog;
    private readonly DateTime _started;
    /// <summary>
    /// Filled lazily by Owner and cached after the first read.
    /// </summary>
    private string _performedBy;
    /// <summary>
    /// Built lazily on the first read of Steps, so steps added to the source afterwards do not
    /// appear.
    /// </summary>
    private EventHistoryLogStepItem[] _steps;

    /// <summary>
    /// Create an instance of <see cref="EventHistoryLogItem"/> from source item.
    /// </summary>
    /// <param name="operationLog"></param>
    /// <remarks>Times are converted to local time.</remarks>
    internal EventHistoryLogItem(OperationLog operationLog)
    {
        Argument.NotNull(operationLog, nameof(operationLog));

        _operationLog = operationLog;

        // ToLocalTime treats an Unspecified kind as UTC. A value already marked Local is left as
        // it is.
        _started = _operationLog.Started.ToLocalTime();

        _ended = _operationLog.Ended?.ToLocalTime();
    }

    /// <summary>
    /// Has this item already been acknowledged?
    /// </summary>
    public string Acknowledged => AcknowledgedValue.ToYesNo();

    /// <summary>
    /// Has this item already been acknowledged, true or false.
    /// </summary>
    public bool AcknowledgedValue => _operationLog.Acknowledged;

    /// <summary>
    /// When did the operation end, if applicable.
    /// </summary>
    /// <remarks>This value is in <see cref="DateTimeKind.Local"/> time.</remarks>
    public DateTime? Ended => _ended;

    /// <summary>
    /// Event Type of this log (<see cref="OperationType"/>).
    /// </summary>
    public string EventType => EventTypeValue.ToLocalizedString();

    /// <summary>
    /// Event Type of this log (<see cref="OperationType"/>).
    /// </summary>
    public OperationType EventTypeValue => _operationLog.OperationType;

    /// <summary>
    /// Name of the Log
    /// </summary>
    public string Name => _operationLog.Name;

    /// <summary>
    /// The underlying Operation Log items for this log.
    /// </summary>
    public OperationLog OperationLog => _operationLog;

    /// <summary>
    /// Represents (presentable) the user that initiated the operation.
    /// </summary>
    /// <remarks>
    /// This value is converted for presentation, so may not be the same as
    /// <see cref="OperationLog.Owner"/> property.
    /// </remarks>
    public string Owner => _performedBy ??= _operationLog.Owner.TranslateOwnerForPresentation();

    /// <summary>
    /// The time the operation started.
    /// </summary>
    /// <remarks>This value is in <see cref="DateTimeKind.Local"/> time.</remarks>
    public DateTime Started => _started;

    /// <summary>
    /// Localized status string of this log (<see cref="OperationStatus"/>).
    /// </summary>
    public string Status => StatusValue.ToLocalizedString();

    /// <summary>
    /// Status of this log (<see cref="OperationStatus"/>).
    /// </summary>
    public OperationStatus StatusValue => _operationLog.Status;

    /// <summary>
    /// The steps for this item.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1819:Properties should not return arrays", Justification = "For XAML data binding.")]
    public IReadOnlyList<EventHistoryLogStepItem> Steps => _steps ??= _operationLog.Steps.Select(s =>
        new EventHistoryLogStepItem(s)).ToArray();

    /// <summary>
    /// The summary of this log; may contain information on errors from the operation.
    /// </summary>
    public string Summary => _operationLog.Summary;

    /// <summary>
    /// Create a basic string with info about this instance.
    /// </summary>
    public string ToFormatted()
    {
        // JoinNotNullOrWhiteSpace drops blank parts, so an item that has not ended gives four
        // fields instead of five. Times show the short time pattern only, with no date.
        return new[]
        {
            Name,
            Status,
            Started.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, CultureInfo.CurrentCulture),
            (Ended?.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, CultureInfo.CurrentCulture)) ?? string.Empty,
            EventType
        }.JoinNotNullOrWhiteSpace(",    ");
    }

    /// <summary>
    /// The key comes from the operation log Id, so two items built from logs with the same Id share
    /// a key.
    /// </summary>
    public int UniqueId => _operationLog.Id;
}
