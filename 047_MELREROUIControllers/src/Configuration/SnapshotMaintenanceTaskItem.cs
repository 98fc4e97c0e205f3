/*
 * Wraps one snapshot maintenance DTO with its schedule as a display item. The next run time and
 * recurrence text are fixed at construction, while the other schedule values are read live from
 * the source. The Author and CredentialEntityId setters write straight into that source DTO.
 */
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Administration.Maintenance;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System;
using System.Linq;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class SnapshotMaintenanceTaskItem : IKeyedType<string>
    {
        private readonly DateTime? _nextRunTime;

        private readonly string _recurrence;

        private readonly SnapshotMaintenanceDto _settings;

        private readonly SnapshotMaintenanceAndScheduleDto _source;

        internal SnapshotMaintenanceTaskItem(SnapshotMaintenanceAndScheduleDto source)
        {
            Argument.NotNull(source, nameof(source));

            _source = source;
            // Only the first settings entry is used, and First throws InvalidOperationException if
            // the task carries none.
            _settings = _source.Task.Tasks.First();
            // Computed once here, so later edits to the schedule through Schedule or Source do not
            // refresh NextRuntime or Recurrence.
            _nextRunTime = Scheduling.TypeConverter.BuildNextRuntime(source.ScheduledTaskDto);
            _recurrence = source.ScheduledTaskDto.ToLocalizedString();
        }

        public string Author
        {
            get => _source.ScheduledTaskDto.Author;
            set => _source.ScheduledTaskDto.Author = value;
        }

        public string CredentialEntityId
        {
            get => _source.ScheduledTaskDto.CredentialEntityId;
            set => _source.ScheduledTaskDto.CredentialEntityId = value;
        }

        public DateTime? LastRuntime => _source.ScheduledTaskDto.LastRuntime;

        public int? MaxSnapshotAgeInDays
        {
            get
            {
                if (!_settings.MaxAge.HasValue)
                {
                    return null;
                }

                // The cast truncates partial days: a MaxAge of 36 hours gives 1.5 days and is
                // shown as 1.
                return (int)_settings.MaxAge.Value.TotalDays;
            }
        }

        public int? MaxSnapshotsToKeep => _settings.MaxSnapshots;

        public DateTime? NextRuntime => _nextRunTime;

        public string Recurrence => _recurrence;

        public SnapshotMaintenanceAndScheduleDto Source => _source;

        public ScheduledTaskDto Schedule => _source.ScheduledTaskDto;

        public string Server => _settings.ServerName;

        public MELRERO.Services.Interfaces.Console.Administration.Maintenance.SnapshotMaintenanceDto Settings => _settings;

        public string UniqueId => _source.ScheduledTaskDto.Id;
    }
}
