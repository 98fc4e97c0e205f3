namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data transfer object for a scheduled task.
    /// </summary>
    [DataContract(Name = "ScheduledTask", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class ScheduledTaskDto
    {
        /// <summary>
        /// Wire form of one scheduled task; nullable members left null are treated as not set.
        /// </summary>
        private string _arguments;
        private string _author;
        private string _credentialEntityId;
        /// <summary>
        /// Held as an int rather than a list, so more than one day must be packed into this value;
        /// keep the packing the same on both ends.
        /// </summary>
        private int _daysOfMonth;
        /// <summary>
        /// Flags-style value; combining days sets several bits.
        /// </summary>
        private DaysOfWeekDto _daysOfWeek;
        /// <summary>
        /// Null means no delay before the task starts.
        /// </summary>
        private TimeSpan? _delay;
        private string _description;
        private string _entityId;
        /// <summary>
        /// Starts out true, so a task built in code is enabled unless switched off.
        /// DataContractSerializer skips field initializers, so a payload without this member reads
        /// back as false.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Key that RemoveRequest and RunNowRequest use to pick tasks; an update with no Id may be
        /// taken as an add.
        /// </summary>
        private string _id;
        /// <summary>
        /// Only used for repeating tasks; null means the task does not repeat.
        /// </summary>
        private TimeSpan? _interval;
        /// <summary>
        /// Decides which of the day, week, month and interval members apply to this task.
        /// </summary>
        private IntervalTypeDto _intervalType;
        /// <summary>
        /// Set from the scheduler's side; values sent by the caller are only for reporting.
        /// </summary>
        private DateTime? _lastRuntime;
        private MonthsDto _months;
        /// <summary>
        /// Worked out by the scheduler and sent back with the task.
        /// </summary>
        private DateTime? _nextRuntime;
        /// <summary>
        /// Executable the task starts, with Arguments on its command line and WorkingDirectory as
        /// its current directory.
        /// </summary>
        private string _path;
        private ScheduledOperationDto _scheduledOperation;
        /// <summary>
        /// Earliest point the task may run; null leaves it to the scheduler.
        /// </summary>
        private DateTime? _startBoundary;
        /// <summary>
        /// If a start time is missed, for example while the machine is off, setting this runs the
        /// task once the machine is available again.
        /// </summary>
        private bool _startWhenAvailable;
        /// <summary>
        /// Time within the day; with Interval it can be set to repeat.
        /// </summary>
        private TimeSpan? _timeOfDay;
        /// <summary>
        /// Flags-style value for the weeks of the month, used with DaysOfWeek in monthly schedules.
        /// </summary>
        private WeeksOfMonthDto _weeksOfMonth;
        private string _workingDirectory;

        /// <summary>
        /// Gets and sets the arguments.
        /// </summary>
        [DataMember]
        public string Arguments
        {
            get
            {
                return _arguments;
            }
            set
            {
                _arguments = value;
            }
        }

        /// <summary>
        /// Gets and sets the author.
        /// </summary>
        [DataMember]
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }

        /// <summary>
        /// Gets and sets the credential entity id.
        /// </summary>
        [DataMember]
        public string CredentialEntityId
        {
            get
            {
                return _credentialEntityId;
            }
            set
            {
                _credentialEntityId = value;
            }
        }

        /// <summary>
        /// Gets and sets the days of the month to execute the task on.
        /// </summary>
        [DataMember]
        public int DaysOfMonth
        {
            get
            {
                return _daysOfMonth;
            }
            set
            {
                _daysOfMonth = value;
            }
        }

        /// <summary>
        /// Gets and sets a bitmask days the task will on.
        /// </summary>
        [DataMember]
        public DaysOfWeekDto DaysOfWeek
        {
            get
            {
                return _daysOfWeek;
            }
            set
            {
                _daysOfWeek = value;
            }
        }

        /// <summary>
        /// Gets and sets the a delay to wait before starting the scheduled task.
        /// </summary>
        [DataMember]
        public TimeSpan? Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                _delay = value;
            }
        }

        /// <summary>
        /// Gets and sets a freeform description for the task.
        /// </summary>
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the task is enabled.
        /// </summary>
        [DataMember]
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets the entity Id.
        /// </summary>
        [DataMember]
        public string EntityId
        {
            get
            {
                return _entityId;
            }
            set
            {
                _entityId = value;
            }
        }

        /// <summary>
        /// Gets and sets the task Id;
        /// </summary>
        [DataMember]
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Gets and sets the interval a repeating task will execute on.
        /// </summary>
        [DataMember]
        public TimeSpan? Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
            }
        }

        /// <summary>
        /// Gets and sets the type of scheduled task.
        /// </summary>
        [DataMember]
        public IntervalTypeDto IntervalType
        {
            get
            {
                return _intervalType;
            }
            set
            {
                _intervalType = value;
            }
        }

        /// <summary>
        /// Gets and sets the last time the task executed.
        /// </summary>
        [DataMember]
        public DateTime? LastRuntime
        {
            get
            {
                return _lastRuntime;
            }
            set
            {
                _lastRuntime = value;
            }
        }

        /// <summary>
        /// Gets and sets the months to execute the task on.
        /// </summary>
        [DataMember]
        public MonthsDto Months
        {
            get
            {
                return _months;
            }
            set
            {
                _months = value;
            }
        }

        /// <summary>
        /// Gets and sets the next time the task will execute.
        /// </summary>
        [DataMember]
        public DateTime? NextRuntime
        {
            get
            {
                return _nextRuntime;
            }
            set
            {
                _nextRuntime = value;
            }
        }

        /// <summary>
        /// Gets and sets the path to the executable the task will run.
        /// </summary>
        [DataMember]
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Gets and sets the scheduled operation.
        /// </summary>
        [DataMember]
        public ScheduledOperationDto ScheduledOperation
        {
            get
            {
                return _scheduledOperation;
            }
            set
            {
                _scheduledOperation = value;
            }
        }

        /// <summary>
        /// Gets and sets the start time the task will execute on.
        /// </summary>
        [DataMember]
        public DateTime? StartBoundary
        {
            get
            {
                return _startBoundary;
            }
            set
            {
                _startBoundary = value;
            }
        }

        /// <summary>
        /// Gets and sets a flag indicating the task should start as as soon as
        /// possible after a scheduled start is missed.
        /// </summary>
        [DataMember]
        public bool StartWhenAvailable
        {
            get
            {
                return _startWhenAvailable;
            }
            set
            {
                _startWhenAvailable = value;
            }
        }

        /// <summary>
        /// Gets and sets the time of day the task will execute on.
        /// </summary>
        [DataMember]
        public TimeSpan? TimeOfDay
        {
            get
            {
                return _timeOfDay;
            }
            set
            {
                _timeOfDay = value;
            }
        }

        /// <summary>
        /// Gets and sets the weeks of the month the task should execute on.
        /// </summary>
        [DataMember]
        public WeeksOfMonthDto WeeksOfMonth
        {
            get
            {
                return _weeksOfMonth;
            }
            set
            {
                _weeksOfMonth = value;
            }
        }

        /// <summary>
        /// Gets and sets the working directory.
        /// </summary>
        [DataMember]
        public string WorkingDirectory
        {
            get
            {
                return _workingDirectory;
            }
            set
            {
                _workingDirectory = value;
            }
        }
    }
}
