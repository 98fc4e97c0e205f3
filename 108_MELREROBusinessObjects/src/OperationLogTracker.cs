/*
 * Writes one operation and its steps to the operation-log repository as the operation runs. The
 * private constructor only builds the in-memory log, so a caller must start with Create or
 * CreateAsync; these save the log before any step can be added. After that, each step is saved
 * once at the moment it is added. Update and UpdateAsync save later changes to a step. Complete or
 * CompleteAsync stamps the status, summary and end time and then updates the log. The sync and
 * async members mirror each other and share the same _log and _repository.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Services.Logging;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// Records one operation in the operation log: the log is saved when the tracker is created,
    /// each step when it is added, and the log again with its final status when it completes. The
    /// owner is the account the process runs as.
    /// </summary>
    public sealed class OperationLogTracker
    {
        private readonly OperationLog _log;
        private readonly IOperationLogRepository _repository;

        /// <summary>
        /// Builds the tracker without saving anything; only the factory methods save the log, so
        /// the log row exists before any step refers to it.
        /// </summary>
        private OperationLogTracker(string name, OperationType operationType)
        {
            // The repository is resolved once from RepositoryFactory.Current, and every later save
            // in this tracker goes through that same instance.
            _repository = RepositoryFactory.Current.CreateInstance<IOperationLogRepository>();
            _log = new OperationLog(name, operationType, DateTime.UtcNow, CurrentOwner());
        }

        /// <summary>Gets the operation log being tracked.</summary>
        public OperationLog OperationLog => _log;

        public static OperationLogTracker Create(string name, OperationType operationType)
        {
            var tracker = new OperationLogTracker(name, operationType);
            tracker._repository.Add(tracker._log);
            return tracker;
        }

        public static async Task<OperationLogTracker> CreateAsync(string name, OperationType operationType)
        {
            var tracker = new OperationLogTracker(name, operationType);
            // CancellationToken.None is passed here and in every other save, so callers cannot
            // cancel a save once it has started.
            await tracker._repository.AddAsync(tracker._log, CancellationToken.None).ConfigureAwait(false);
            return tracker;
        }

        public static void CreateAndComplete(string name, OperationType operationType, OperationStatus status, string summary)
        {
            Create(name, operationType).Complete(status, summary);
        }

        public static async Task CreateAndCompleteAsync(string name, OperationType operationType, OperationStatus status, string summary)
        {
            // Awaiting the creation first keeps the order Add then Update; completing before the
            // add finished could update a log that does not exist yet.
            OperationLogTracker tracker = await CreateAsync(name, operationType).ConfigureAwait(false);
            await tracker.CompleteAsync(status, summary).ConfigureAwait(false);
        }

        public OperationLogStep AddStep(string name, OperationLogStep parentStep = null)
        {
            // The step is attached to the in-memory log first, so StatusOfSteps sees it, and is
            // saved straight away; parentStep is passed through unchanged.
            OperationLogStep step = _log.AddStep(name, DateTime.UtcNow, parentStep);
            _repository.Add(step);
            return step;
        }

        public Task<OperationLogStep> AddStepAsync(string name)
        {
            // Uses the current UTC time as the start and adds the step with no parent step.
            return AddStepAsync(name, DateTime.UtcNow);
        }

        public async Task<OperationLogStep> AddStepAsync(string name, DateTime started, OperationLogStep parentStep = null)
        {
            OperationLogStep step = _log.AddStep(name, started, parentStep);
            await _repository.AddAsync(step, CancellationToken.None).ConfigureAwait(false);
            return step;
        }

        public OperationLogStep AddFailedStep(string name, string summary, OperationLogStep parentStep = null)
        {
            OperationLogStep step = _log.AddStep(name, DateTime.UtcNow, parentStep);
            // The status is set before Add, so the step is saved already failed in one insert and
            // needs no later Update.
            step.SetFailed(summary);
            _repository.Add(step);
            return step;
        }

        public Task<OperationLogStep> AddFailedStepAsync(string name, string summary, OperationLogStep parentStep = null)
        {
            return AddEndedStepAsync(name, parentStep, step => step.SetFailed(summary));
        }

        public Task<OperationLogStep> AddSuccessStepAsync(string name, string summary = null, OperationLogStep parentStep = null)
        {
            return AddEndedStepAsync(name, parentStep, step => step.SetSuccess(summary));
        }

        public Task<OperationLogStep> AddCompletedWithInfoStepAsync(string name, string summary, OperationLogStep parentStep = null)
        {
            return AddEndedStepAsync(name, parentStep, step => step.SetCompletedWithInfo(summary));
        }

        public void Update(OperationLogStep step)
        {
            // Saves changes the caller made to a step after it was added, such as ending it; the
            // step was inserted when it was added.
            _repository.Update(step);
        }

        public Task UpdateAsync(OperationLogStep step)
        {
            return _repository.UpdateAsync(step, CancellationToken.None);
        }

        /// <summary>
        /// Completes the operation with the status its steps give: failed, canceled or completed
        /// with information when any step ended so, else successful.
        /// </summary>
        public Task CompleteAsync()
        {
            // Derives the status from the steps and completes with a null summary.
            return CompleteAsync(StatusOfSteps(), null);
        }

        public void Complete(OperationStatus status, string summary)
        {
            // The in-memory log is changed first and then saved, so the saved row carries the
            // status, summary and Ended time together.
            SetCompleted(status, summary);
            _repository.Update(_log);
        }

        public Task CompleteAsync(OperationStatus status, string summary)
        {
            SetCompleted(status, summary);
            return _repository.UpdateAsync(_log, CancellationToken.None);
        }

        private async Task<OperationLogStep> AddEndedStepAsync(string name, OperationLogStep parentStep, Action<OperationLogStep> end)
        {
            // The end callback sets the step's final state before AddAsync, so each ended step
            // costs one insert rather than an insert and an update.
            OperationLogStep step = _log.AddStep(name, DateTime.UtcNow, parentStep);
            end(step);
            await _repository.AddAsync(step, CancellationToken.None).ConfigureAwait(false);
            return step;
        }

        private void SetCompleted(OperationStatus status, string summary)
        {
            _log.Status = status;
            _log.Summary = summary;
            _log.Ended = DateTime.UtcNow;
        }

        /// <summary>
        /// Precedence is Failed, then Canceled, then CompletedWithInfo, then Success. Steps
        /// {Success, Canceled, CompletedWithInfo} give Canceled, and steps {Failed, Canceled} give
        /// Failed. With no steps at all, every Any is false and the result is Success. This takes
        /// up to three passes over Steps.
        /// </summary>
        private OperationStatus StatusOfSteps()
        {
            if (_log.Steps.Any(step => step.Status == OperationStatus.Failed))
            {
                return OperationStatus.Failed;
            }

            if (_log.Steps.Any(step => step.Status == OperationStatus.Canceled))
            {
                return OperationStatus.Canceled;
            }

            return _log.Steps.Any(step => step.Status == OperationStatus.CompletedWithInfo) ? OperationStatus.CompletedWithInfo : OperationStatus.Success;
        }

        private static SecurityIdentifier CurrentOwner()
        {
            // When GetUserSid returns null, the owner falls back to the LocalSystem SID, so the
            // log always has an owner.
            return MELRERO.Core.EnvironmentExtensions.GetUserSid() ?? new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
        }
    }
}
