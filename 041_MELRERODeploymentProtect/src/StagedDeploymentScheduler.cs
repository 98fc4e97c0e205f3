/*
 * Builds a ScheduledStagedDeploymentDto from the deployment's ids, install flag, and stage and
 * execution specifications, then submits it through ConsoleScheduler.AddOrUpdateAsync as a
 * run-once scheduled task. UpdateScheduleAsync rewrites the timing, arguments and credential of an
 * existing task. ScheduleAsync creates a new task for the stage date and reports each returned
 * result as a deployment error. Both encode the DTO as command-line arguments through
 * BuildArguments. The stage specification should already carry a concrete StageDate, for example
 * from CreateUpdatedSpecification, which adds the offset to the start time.
 */
namespace MELRERO.Deployment.Protect
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using global::MELRERO.Console.Client.Scheduler;
    using global::MELRERO.Core;
    using global::MELRERO.Core.Messaging;
    using global::MELRERO.Deployment.Protect.Properties;
    using global::MELRERO.Services.Interfaces.Console.Scheduler;

    /// <summary>
    /// Creates or updates staged deployment tasks using the <see cref="ConsoleScheduler"/>.
    /// </summary>
    public static class StagedDeploymentScheduler
    {
        /// <summary>
        /// Updates a scheduled task with the staged deployment data.
        /// </summary>
        /// <param name="scheduledTask">The task to update.</param>
        /// <param name="scheduledStagedDeploymentDto">
        /// An object representing the configuration of the staged deployment.
        /// </param>
        /// <param name="stageSpecification">
        /// An object representing the details of when to stage deploy the patches.
        /// </param>
        /// <param name="executionSpecification">
        /// A specification for when to execute after the stage has been completed.
        /// </param>
        /// <param name="eventAggregator">
        /// An <see cref="IEventAggregator"/> from the deployment.
        /// </param>
        /// <param name="cancellationToken">A token to cancel the long-running operation.</param>
        /// <returns>An array of <see cref="UpdateResultDto"/> that reflects whether the task was properly updated.</returns>
        public static Task<UpdateResultDto[]> UpdateScheduleAsync(ScheduledTaskDto scheduledTask,
            ScheduledStagedDeploymentDto scheduledStagedDeploymentDto,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(scheduledTask, nameof(scheduledTask));
            Argument.NotNull(scheduledStagedDeploymentDto, nameof(scheduledStagedDeploymentDto));
            Argument.NotNull(stageSpecification, nameof(stageSpecification));
            Argument.NotNull(executionSpecification, nameof(executionSpecification));

            // These five assignments turn the task into a one-time run and clear any earlier
            // recurrence values left on it.
            scheduledTask.IntervalType = IntervalTypeDto.RunOnce;
            // A null StageDate is copied as a null start boundary here, unlike ScheduleAsync,
            // which requires a value.
            scheduledTask.StartBoundary = stageSpecification.StageDate;
            scheduledTask.StartWhenAvailable = true;
            scheduledTask.Interval = null;
            scheduledTask.TimeOfDay = null;

            // A new DTO is built so that the stage and execution schedules come from the given
            // specifications, while the ids and install flag are copied from the existing DTO.
            var dto = new ScheduledStagedDeploymentDto
            {
                DeploymentId = scheduledStagedDeploymentDto.DeploymentId,
                DeploymentUid = scheduledStagedDeploymentDto.DeploymentUid,
                DeployTemplateId = scheduledStagedDeploymentDto.DeployTemplateId,
                ExecutionScheduleSpecificationDto = executionSpecification.ToExecutionScheduleSpecificationDto(),
                StageScheduleSpecificationDto = stageSpecification.ToStageScheduleSpecificationDto(),
                Install = scheduledStagedDeploymentDto.Install
            };

            scheduledTask.Arguments = BuildArguments(dto);
            // The task is reassigned to the SID that EnvironmentExtensions.GetUserSid returns,
            // replacing whatever credential it had before.
            scheduledTask.CredentialEntityId = EnvironmentExtensions.GetUserSid().Value;

            // A one-element array is submitted, and the resulting UpdateResultDto array is
            // returned to the caller without being inspected.
            return ConsoleScheduler.AddOrUpdateAsync(new[] { scheduledTask }, eventAggregator, cancellationToken);
        }

        internal static async Task ScheduleAsync(WindowsIdentity identity,
            int deploymentId,
            Guid deploymentUid,
            StageSpecification stageSpecification,
            ExecutionSpecification executionSpecification,
            int deployTemplateId,
            bool install,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var dto = new ScheduledStagedDeploymentDto
            {
                DeploymentId = deploymentId,
                DeploymentUid = deploymentUid,
                DeployTemplateId = deployTemplateId,
                ExecutionScheduleSpecificationDto = executionSpecification.ToExecutionScheduleSpecificationDto(),
                StageScheduleSpecificationDto = stageSpecification.ToStageScheduleSpecificationDto(),
                Install = install
            };

            // StageDate.Value throws InvalidOperationException when no stage date is set.
            var task = CalvavexScheduleBuilder.CreateRunOnceLocalTime(identity, ScheduledOperationDto.StagedDeployment,
                Resources.StagedDeployment, stageSpecification.StageDate.Value);

            task.Arguments = BuildArguments(dto);
            task.EntityId = "Stage";
            // With an identity, its user SID is used, which may be null if User is null; without
            // one, the SID from GetUserSid is used.
            task.CredentialEntityId = identity != null ? identity.User?.Value : EnvironmentExtensions.GetUserSid().Value;
            task.StartWhenAvailable = true;

            var updateResults = await ConsoleScheduler
                .AddOrUpdateAsync(new[] { task }, eventAggregator, cancellationToken)
                .ConfigureAwait(false);
            // Every returned result is traced and published as an Error message for this
            // deployment; an empty array publishes nothing.
            foreach (var updateResult in updateResults)
            {
                Trace.Out().Error(updateResult.Error);
                var coordinationMessage = new PatchDeploymentMessage(deploymentUid, DeployOperation.Error, updateResult.Error);
                // A null aggregator skips publishing but still traces the error.
                eventAggregator?.Publish(coordinationMessage);
            }
        }

        private static string BuildArguments(ScheduledStagedDeploymentDto dto)
        {
            // 2048 is only an initial capacity, and the builder grows for larger payloads.
            var sb = new StringBuilder(2048);
            using (var memoryStream = new MemoryStream())
            {
                ScheduledStagedDeploymentDto.Serialize(dto, memoryStream);
                // Base64 keeps the serialized bytes as one space-free argument, giving "
                // -stagedDeployment <base64> -trace".
                sb.AppendFormat(CultureInfo.InvariantCulture, " -stagedDeployment {0}", 
                    Convert.ToBase64String(memoryStream.ToArray()));
            }
            sb.Append(" -trace");
            
            return sb.ToString();
        }
    }
}
