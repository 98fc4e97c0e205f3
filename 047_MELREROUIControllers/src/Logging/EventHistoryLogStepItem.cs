using System;
using MELRERO.Core;
using MELRERO.Data.Services.Logging;

namespace MELRERO.UI.Controllers.Logging;

/// <summary>
/// A step item in the Event History Log.
/// </summary>
public sealed class EventHistoryLogStepItem : IKeyedType<int>
{
    /// <summary>
    /// Stays null when the source step has not ended.
    /// </summary>
    private readonly DateTime? _ended;
    private readonly DateTime _started;
    private readonly OperationLogStep _source;
    private string _step;
    /// <summary>
    /// Stays null when Step has not been set or could not be parsed. Sorting by StepSortable then
    /// sees null.
    /// </summary>
    private Version _stepSortable;

    /// <summary>
    /// Create a new <see cref="EventHistoryLogStepItem"/> instance.
    /// </summary>
    internal EventHistoryLogStepItem(OperationLogStep source)
    {
        Argument.NotNull(source, nameof(source));
        _source = source;

        // The ended time is converted only when present, so a running step keeps a null end.
        if (_source.Ended.HasValue)
        {
            _ended = _source.Ended.Value.ToLocalTime();
        }
        _started = _source.Started.ToLocalTime();
    }

    /// <summary>
    /// When did the Step end?
    /// </summary>
    public DateTime? Ended => _ended;

    public int Id => _source.Id;

    /// <summary>
    /// Name of the step.
    /// </summary>
    public string Name => _source.Name;

    /// <summary>
    /// Parent step.
    /// <para>A reference to the <see cref="Id"/> of the step's parent step, or
    /// null to indicate that this step has no parent step.</para>
    /// </summary>
    public int? ParentId => _source.ParentId;

    /// <summary>
    /// Sequence of the step.
    /// </summary>
    public short Sequence => _source.Sequence;

    /// <summary>
    /// When did the Step Start?
    /// </summary>
    public DateTime Started => _started;

    /// <summary>
    /// Status of the step
    /// </summary>
    public string Status => StatusValue.ToLocalizedString();

    /// <summary>
    /// Status of the step
    /// </summary>
    public OperationStatus StatusValue => _source.Status;

    /// <summary>
    /// Step is not taken from the source in the constructor, so it stays null until the setter is
    /// called.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "By design. Receives DTO object.")]
    public string Step
    {
        get => _step;
        set
        {
            // Store value.
            _step = value;

            // Value from Orchestration Engine as an "x.x" String.
            // Add ".0" to make available as Version for Sorting.

            if (!Version.TryParse(value + ".0", out _stepSortable))
            {
                // A bad value is only traced. Step keeps the raw string, and StepSortable becomes
                // null because TryParse failed. For example, "3.12" parses as 3.12.0, while "3"
                // becomes "3.0" and still parses.
                Trace.Out().Warning("Not parseable to version: '{0}'", value + ".0");
            }
        }
    }

    /// <summary>
    /// Step as a sortable version.
    /// </summary>
    public Version StepSortable => _stepSortable;

    /// <summary>
    /// Step Details.
    /// </summary>
    public string Summary => _source.Summary;

    /// <summary>
    /// Uses the step Id as the key, so it is unique only as far as the source step Ids are.
    /// </summary>
    public int UniqueId => Id;
}
