using MELRERO.Data.Services.Logging.DbAccess;
using MELRERO.Core;
using MELRERO.Core.Win32;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using OperationLogAccessor = MELRERO.Data.Services.Logging.DbAccess.OperationLogAccessor;

namespace MELRERO.Data.Services.Logging
{
    /// <summary>
    /// Represents a logged operation performed by SoftTester™.
    /// </summary>
    public sealed class OperationLog
    {
        /// <summary>
        /// Holds every persisted column; the public properties read and write through it, so a save
        /// through Accessor sees each change made here.
        /// </summary>
        private readonly OperationLogAccessor _accessor;
        private readonly List<OperationLogStep> _steps;
        /// <summary>
        /// Built lazily from the accessor's binary SID and cached, so Owner builds at most one
        /// SecurityIdentifier per instance.
        /// </summary>
        private System.Security.Principal.SecurityIdentifier _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLog"/> class for logging the specified operation.
        /// </summary>
        /// <param name="name">The name of the operation.</param>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="started">The time when the operation started.</param>
        /// <param name="owner">The SID of the operation log's owner.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/>, <paramref name="owner"/>, is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is empty.</exception>
        public OperationLog(string name, OperationType operationType, System.DateTime started, SecurityIdentifier owner)
        {
            // Both checks run before the accessor is built, so a bad argument never produces a
            // half-initialized log.
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNull(owner, nameof(owner));

            // Id -1 marks the log as not yet persisted; AddStep refuses to add steps while the id
            // is negative.
            _accessor = new OperationLogAccessor()
                        {
                            Id = -1,
                            Acknowledged = false,
                            Name = name,
                            OwnerSid = owner.ToBinaryForm(),
                            Started = started,
                            Status = (byte)OperationStatus.InProgress,
                            Type = (byte)operationType
                        };
            // A new log starts with no steps; the reloading constructor replaces this list.
            _steps = new List<OperationLogStep>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLog"/> class from the specified ,
        /// <see cref="System.Collections.Generic.IEnumerable{T}"/> of <see cref="OperationLogStep"/> and
        /// <see cref="System.Security.Principal.SecurityIdentifier"/> objects.
        /// </summary>
        /// <param name="id">The SoftTester™ ID of the operation log.</param>
        /// <param name="name">The name of the operation.</param>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="started">The time when the operation started.</param>
        /// <param name="owner">The SID of the operation log's owner.</param>
        /// <param name="steps">The operation log steps.</param>
        /// <param name="acknowledged">
        ///  <see langword="true"/> if the result of the operation was acknowledged, otherwise <see langword="false"/>.
        /// </param>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="id"/> is less than or equal to zero.</exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="name"/> or <paramref name="steps"/> is <see langword="null"/>.
        /// </exception>
        public OperationLog(int id, string name, OperationType operationType, System.DateTime started, SecurityIdentifier owner, IEnumerable<OperationLogStep> steps, bool acknowledged)
            : this(name, operationType, started, owner)
        {
            // The chained constructor has already run, so a null name or owner fails before the id
            // and steps are checked.
            Argument.Positive(id, nameof(id));
            Argument.NotNull(steps, nameof(steps));

            // Overwrites the -1 set by the chained constructor, so the log counts as persisted and
            // AddStep accepts steps.
            _accessor.Id = id;
            _accessor.Acknowledged = acknowledged;
            // Copies the sequence so later changes to the caller's collection do not reach Steps.
            _steps = steps.ToList();
        }

        /// <summary>
        /// Used only by Bind to wrap rows read from the database; no argument checks run here, so
        /// the accessor is taken as loaded.
        /// </summary>
        private OperationLog(OperationLogAccessor accessor, IEnumerable<OperationLogStepAccessor> steps)
        {
            _accessor = accessor;
            // Each step row is wrapped around its own accessor; a null row in the sequence becomes
            // a null entry in Steps.
            _steps = steps.Select(OperationLogStep.Bind).ToList();
        }

        /// <summary>
        /// Gets the accessor that manages persistence of the operation log.
        /// </summary>
        /// <value>An <see cref="OperationLogAccessor"/> object.</value>
        internal OperationLogAccessor Accessor { get { return _accessor; } }

        /// <summary>
        /// Gets a value indicating whether the result of the operation has been acknowledged.
        /// </summary>
        /// <value><see langword="true"/> if the logged operation has been acknowledged, otherwise <see langword="false"/>.</value>
        public bool Acknowledged { get { return _accessor.Acknowledged; } }

        /// <summary>
        /// Gets or sets the time when the operation ended.
        /// </summary>
        /// <value>
        /// A <see cref="System.DateTime"/> structure representing the time when the operation was completed. <see langword="null"/> indicates
        /// that the operation did not end.
        /// </value>
        public System.DateTime? Ended
        {
            get { return _accessor.Ended; }
            set
            {
                // Ended is compared after the same normalization the accessor applies on store, so
                // a value equal to Started once normalized is accepted.
                var started = _accessor.Started;
                // A null Ended passes this check, because the lifted comparison with null is
                // false, so clearing the end time is allowed.
                if (started > MELRERO.Data.DbAccessLayer.AccessorBase.Normalize(value))
                {
                    throw new System.ArgumentException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.EndedMustBeAfterStarted_2, value, _accessor.Started), nameof(value));
                }

                _accessor.Ended = value;
            }
        }

        /// <summary>
        /// Gets the SoftTester™ ID of the operation log.
        /// </summary>
        /// <value>The SoftTester™ ID of the operation log.</value>
        public int Id { get { return _accessor.Id; } }

        /// <summary>
        /// Gets the name of the operation.
        /// </summary>
        /// <value>The name of the operation.</value>
        public string Name { get { return _accessor.Name; } }

        /// <summary>
        /// Gets the type of the operation.
        /// </summary>
        /// <value>The type of the operation.</value>
        public OperationType OperationType { get { return (OperationType)_accessor.Type; } }

        /// <summary>
        /// Gets the SID of the operation log's owner.
        /// </summary>
        /// <value>A <see cref="System.Security.Principal.SecurityIdentifier"/> struct representing the operation log's owner.</value>
        public SecurityIdentifier Owner
        {
            // The second argument is the offset into the stored byte array, which holds exactly
            // one SID.
            get { return _owner ?? ( _owner = new SecurityIdentifier(_accessor.OwnerSid, 0) ); }
        }

        /// <summary>
        /// Gets the time when the operation was started.
        /// </summary>
        /// <value>The time when the operation was started.</value>
        public System.DateTime Started { get { return _accessor.Started; } }

        /// <summary>
        /// Gets or sets the operation status.
        /// </summary>
        /// <value>An <see cref="OperationStatus"/> value representing the status of the logged operation.</value>
        public OperationStatus Status
        {
            get { return (OperationStatus)_accessor.Status; }
            // Unlike the step setters, no transition rule is enforced here; any status can be
            // assigned directly.
            set { _accessor.Status = (byte)value; }
        }

        /// <summary>
        /// Gets the operation log steps associated with the operation.
        /// </summary>
        /// <value>A <see cref="System.Collections.Generic.IReadOnlyList{T}"/> of <see cref="OperationLogStep"/> objects.</value>
        public IReadOnlyList<OperationLogStep> Steps { get { return _steps; } }

        /// <summary>
        /// Gets or sets the summary of the operation.
        /// </summary>
        /// <value>The summary of the operation, i.e. the information about the <see cref="Status"/> of the operation.</value>
        public string Summary { get { return _accessor.Summary; } set { _accessor.Summary = value; } }

        /// <summary>
        /// Adds an step to the operation log.
        /// </summary>
        /// <param name="name">The name of the step to add.</param>
        /// <param name="started">The time when the step started.</param>
        /// <param name="parentStep">The parent of the step or <see langword="null"/> step having no parent.</param>
        /// <returns>The newly added <see cref="OperationLogStep"/> object.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is empty.</exception>
        /// <exception cref="System.InvalidOperationException">The receiving operation log has not been persisted.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="parentStep"/> has not been persisted.</exception>
        public OperationLogStep AddStep(string name, System.DateTime started, OperationLogStep parentStep)
        {
            // Steps added through this overload always start as InProgress.
            return AddStep(name, started, parentStep, OperationStatus.InProgress);
        }

        /// <summary>
        /// Adds an step to the operation log.
        /// </summary>
        /// <param name="name">The name of the step to add.</param>
        /// <param name="started">The time when the step started.</param>
        /// <param name="parentStep">The parent of the step or <see langword="null"/> step having no parent.</param>
        /// <param name="status">The initial status of the step being added.</param>
        /// <returns>The newly added <see cref="OperationLogStep"/> object.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is empty.</exception>
        /// <exception cref="System.InvalidOperationException">The receiving operation log has not been persisted.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="parentStep"/> has not been persisted.</exception>
        public OperationLogStep AddStep(string name, System.DateTime started, OperationLogStep parentStep, OperationStatus status)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // A parent with an id of zero or less has not been saved, and its id could not serve
            // as this step's ParentId.
            if(parentStep != null && parentStep.Id <= 0)
            {
                throw new System.ArgumentException(Properties.Resources.ParentStepMustBePersisted, nameof(parentStep));
            }

            // The new step copies this log's id as its OperationLogId, so a negative id would
            // point at no saved row.
            if(_accessor.Id < 0)
            {
                throw new System.InvalidOperationException(Properties.Resources.OperationLogMustBePersisted);
            }

            // Chop keeps the name within the 100-character limit of the name column; steps are
            // numbered from 1 among siblings with the same parent. Example: if two top-level steps
            // already exist, a new top-level step gets Sequence 3.
            var addedStep = new OperationLogStep(name.Chop(100), this, parentStep, started)
                       {
                           Status = status,
                           Sequence = (short)(_steps.Count(step => step.ParentId == parentStep?.Id) + 1)
                       };

            _steps.Add(addedStep);

            return addedStep;
        }

        /// <summary>
        /// Pairs each log row with the step rows whose OperationLogId equals its Id; a log with no
        /// matching steps gets an empty Steps list, and step rows with no matching log are dropped.
        /// </summary>
        internal static OperationLog[] Bind(System.Collections.Generic.IList<OperationLogAccessor> logs, System.Collections.Generic.IList<OperationLogStepAccessor> logSteps)
        {
            // GroupJoin keeps the order of logs, and within each log the order of logSteps.
            return logs.GroupJoin(logSteps, log => log.Id, step => step.OperationLogId,
                                  (log, steps) => new OperationLog(log, steps)).ToArray();
        }
    }
}
