using System;
using MELRERO.Data.Services.Logging.DbAccess;
using MELRERO.Core;
using System.ComponentModel;
using System.Globalization;
using OperationLogStepAccessor = MELRERO.Data.Services.Logging.DbAccess.OperationLogStepAccessor;

namespace MELRERO.Data.Services.Logging
{
    /// <summary>
    /// Represents a steps of high-level operation performed by SoftTester™.
    /// </summary>
    public sealed class OperationLogStep
    {
        /// <summary>
        /// Every member reads and writes through this accessor, so saving it persists the step's
        /// current state.
        /// </summary>
        private readonly OperationLogStepAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogStep"/> class for the specified operation log and
        /// parent step.
        /// </summary>
        /// <param name="name">The name of the step.</param>
        /// <param name="operationLog">The operation log to which the step will belong.</param>
        /// <param name="parent">The parent of the step, or <see langword="null"/> if the step has no parent.</param>
        /// <param name="started">The time when the step started.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="operationLog"/> is <see langword="null"/>.</exception>
        public OperationLogStep([Localizable(true)] string name, OperationLog operationLog, OperationLogStep parent, System.DateTime started)
        {
            Argument.NotNull(operationLog, nameof(operationLog));

            // Id -1 marks an unsaved step; the parent's id is copied once here, so it must already
            // be final, which AddStep checks.
            _accessor = new OperationLogStepAccessor()
                        {
                            Name = name,
                            Id = -1,
                            OperationLogId = operationLog.Id,
                            ParentId = parent?.Id,
                            Started = started,
                            Status = (byte)OperationStatus.InProgress
                        };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogStep"/> class from the specified id and status.
        /// </summary>
        /// <param name="id">The id of the step.</param>
        /// <param name="name">The name of the step.</param>
        /// <param name="parentId">
        /// The id of the parrent of the step or <see langword="null"/> is the step has no parent.
        /// </param>
        /// <param name="started">The time when the step started.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para><paramref name="id"/> is less than or equal to zero.</para>
        /// </exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is empty.</exception>
        public OperationLogStep(int id, [Localizable(true)] string name, int? parentId, System.DateTime started)
        {
            // Unlike the other public constructor, this one takes a saved id and fixes Sequence at
            // 1; OperationLogId is left unset.
            Argument.Positive(id, nameof(id));
            Argument.NotNullOrEmpty(name, nameof(name));

            _accessor = new OperationLogStepAccessor()
                        {
                            Id = id,
                            Name = name,
                            ParentId = parentId,
                            Sequence = 1,
                            Started = started,
                            Status = (byte)OperationStatus.InProgress
                        };
        }

        /// <summary>
        /// Used only by Bind to wrap a row read from the database, with no argument checks.
        /// </summary>
        private OperationLogStep(OperationLogStepAccessor accessor)
        {
            _accessor = accessor;
        }

        internal OperationLogStepAccessor Accessor { get { return _accessor; } }

        /// <summary>
        /// Gets the time when the step has ended.
        /// </summary>
        /// <value>
        /// A <see cref="System.Nullable{T}"/> struct holding a <see cref="System.DateTime"/> value representing the
        /// time when the step has ended. <see langword="null"/> indicates that the step did not end.
        /// </value>
        public System.DateTime? Ended
        {
            get { return _accessor.Ended; }
            set
            {
                var started = _accessor.Started;
                // Null passes this check because the lifted comparison is false, so Ended can be
                // cleared.
                if(started > MELRERO.Data.DbAccessLayer.AccessorBase.Normalize(value))
                {
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, MELRERO.Data.Services.Properties.Resources.EndedMustBeAfterStarted_2, value, _accessor.Started), nameof(value));
                }

                _accessor.Ended = value;
            }
        }

        /// <summary>
        /// Gets the SoftTester™ ID of the operation step.
        /// </summary>
        /// <value>The SoftTester™ ID of the operation step.</value>
        public int Id { get { return _accessor.Id; } }

        /// <summary>
        /// Gets the name of the step.
        /// </summary>
        /// <value>The name of the step.</value>
        public string Name { get { return _accessor.Name; } }

        /// <summary>
        /// Gets the SoftTester™ ID of the parent of the operation step.
        /// </summary>
        /// <value>The SoftTester™ ID of the parent or <see langword="null"/> if the step has no parent.</value>
        public int? ParentId { get { return _accessor.ParentId; } }

        /// <summary>
        /// Gets or sets the execution sequence of the step.
        /// </summary>
        /// <value>An integer value representing the sequence of execution of the step in the operation log.</value>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="value"/> is less than zero.</exception>
        public short Sequence
        {
            get { return _accessor.Sequence; }
            set
            {
                // Zero is rejected as well, so sequences start at 1.
                Argument.Positive(value, nameof(value));
                _accessor.Sequence = value;
            }
        }

        /// <summary>
        /// Gets the time when the step was started.
        /// </summary>
        /// <value>The time when the step was started.</value>
        public System.DateTime Started { get { return _accessor.Started; } }

        /// <summary>
        /// Gets or sets the step status.
        /// </summary>
        /// <value>An <see cref="OperationStatus"/> value representing the status of the logged step.</value>
        public OperationStatus Status
        {
            get { return (OperationStatus)_accessor.Status; }
            set { _accessor.Status = (byte)value; }
        }

        /// <summary>
        /// Gets or sets the summary of the step.
        /// </summary>
        /// <value>The summary of the step, i.e. information about the <see cref="Status"/> of the step.</value>
        /// <exception cref="System.ArgumentException">
        /// <para>Validation failed: value is longer than the maximum allowed length of 1000 characters.</para>
        /// </exception>
        [Localizable(true)]
        public string Summary { get { return _accessor.Summary; } set { _accessor.Summary = value; } }

        /// <summary>
        /// Failed and CompletedWithInfo are final for cancellation; every other status, Success
        /// included, can be overwritten by Canceled.
        /// </summary>
        private bool ValidTransitionToCanceled
        {
            get
            {
                switch(Status)
                {
                    case OperationStatus.Failed:
                    case OperationStatus.CompletedWithInfo:
                        return false;
                    default: return true;
                }
            }
        }

        /// <summary>
        /// Canceled and Failed cannot be replaced by Success; CompletedWithInfo can.
        /// </summary>
        private bool ValidTransitionToSuccess
        {
            get
            {
                switch(Status)
                {
                    case OperationStatus.Canceled:
                    case OperationStatus.Failed:
                        return false;
                    default: return true;
                }
            }
        }

        /// <summary>
        /// Marks the opearation step as canceled.
        /// </summary>
        /// <param name="summary">The summary of the operation step.</param>
        /// <exception cref="System.ArgumentException">
        /// <para>Validation failed: value is longer than the maximum allowed length of 1000 characters.</para>
        /// </exception>
        /// <remarks>
        /// Status change to <see cref="OperationStatus.Canceled"/> is not allowed if the step is
        /// <see cref="OperationStatus.Failed"/> or <see cref="OperationStatus.CompletedWithInfo"/>. These status values
        /// will cause the method to have no effect.
        /// </remarks>
        public void SetCanceled() => SetCanceled(null);

        public void SetCanceled([Localizable(true)] string summary)
        {
            // A refused transition returns quietly: Status, Ended and Summary stay as they were.
            if(!ValidTransitionToCanceled)
            {
                return;
            }

            Status = OperationStatus.Canceled;
            SetSummary(summary);
        }

        /// <summary>
        /// Marks the operation step as completed with info.
        /// </summary>
        /// <param name="summary">The summary of the operation step.</param>
        /// <exception cref="System.ArgumentException">
        /// <para>Validation failed: value is longer than the maximum allowed length of 1000 characters.</para>
        /// </exception>
        /// <remarks>
        /// Status change to <see cref="OperationStatus.CompletedWithInfo"/> is allowed from any status value.
        /// </remarks>
        public void SetCompletedWithInfo([Localizable(true)] string summary)
        {
            // No guard: CompletedWithInfo overwrites any status, including Failed and Canceled.
            Status = OperationStatus.CompletedWithInfo;
            SetSummary(summary);
        }

        /// <summary>
        /// Marks the operation step as failed.
        /// </summary>
        /// <param name="summary">The summary of the operation step.</param>
        /// <exception cref="System.ArgumentException">
        /// <para>Validation failed: value is longer than the maximum allowed length of 1000 characters.</para>
        /// </exception>
        /// <remarks>
        /// Status change to <see cref="OperationStatus.Failed"/> is allowed from any status value.
        /// </remarks>
        public void SetFailed([Localizable(true)] string summary)
        {
            // No guard: Failed overwrites any status, so a failure is always recorded.
            Status = OperationStatus.Failed;
            SetSummary(summary);
        }

        /// <summary>
        /// Marks the operation step as successfully completed.
        /// </summary>
        /// <param name="summary">The summary of the operation step.</param>
        /// <exception cref="System.ArgumentException">
        /// <para>Validation failed: value is longer than the maximum allowed length of 1000 characters.</para>
        /// </exception>
        /// <remarks>
        /// Status change to <see cref="OperationStatus.Success"/> is not allowed if the step is
        /// <see cref="OperationStatus.Canceled"/> or <see cref="OperationStatus.Failed"/>. These status values
        /// will cause the method to have no effect.
        /// </remarks>
        public void SetSuccess([Localizable(true)] string summary)
        {
            // A refused transition returns quietly, so a late success cannot hide an earlier
            // failure or cancellation.
            if(!ValidTransitionToSuccess)
            {
                return;
            }

            Status = OperationStatus.Success;
            SetSummary(summary);
        }

        internal static OperationLogStep Bind(OperationLogStepAccessor accessor)
        {
            // A null row becomes a null step instead of an exception.
            if(accessor == null)
            {
                return null;
            }

            return new OperationLogStep(accessor);
        }

        private void SetSummary(string summary)
        {
            // Every status setter stamps the end time with the current UTC time; if Started lies
            // after that time, the Ended setter throws after Status has already changed.
            Ended = DateTime.UtcNow;
            Summary = summary;
        }
    }
}
