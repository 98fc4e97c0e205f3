/*
 * Holds when a patch deployment should run: an execution type plus either a fixed date or an
 * offset from a start time that is not yet known. It can be built from a legacy type, from a
 * stored schedule DTO or from explicit values, and it converts back to that DTO.
 * CreateUpdatedSpecification turns an offset into a fixed date once the start time is known, and
 * CreateExecutionSchedule maps the type and date to a CalvavexSchedule.
 */
using System;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Core;

namespace MELRERO.Deployment.Protect
{
    public sealed class ExecutionSpecification
    {
        private readonly DateTime? _executionDate;
        private readonly TimeSpan? _executionOffset;
        private readonly DeploymentType _executionType;

        public ExecutionSpecification(DeploymentType legacyDeploymentType)
          : this(legacyDeploymentType, new DateTime?(), new TimeSpan?())
        {
        }

        public ExecutionSpecification(
          ExecutionScheduleSpecificationDto executionScheduleSpecificationDto)
        {
            Argument.NotNull<ExecutionScheduleSpecificationDto>(executionScheduleSpecificationDto, nameof(executionScheduleSpecificationDto));
            this._executionType = (MELRERO.Data.Protect.Deployments.DeploymentType)executionScheduleSpecificationDto.ExecutionType;
            // ToLocalTime leaves a Local date unchanged and treats Utc and Unspecified dates as
            // UTC, so every date stored here is in local time.
            this._executionDate = executionScheduleSpecificationDto.ExecutionDate?.ToLocalTime();
            this._executionOffset = executionScheduleSpecificationDto.ExecutionTimeSpan;
        }

        public ExecutionSpecification(
          DeploymentType executionType,
          DateTime? executionDate,
          TimeSpan? executionOffset = null)
        {
            this._executionType = executionType;
            this._executionDate = executionDate?.ToLocalTime();
            this._executionOffset = executionOffset;
        }

        public DateTime? ExecutionDate
        {
            get
            {
                return this._executionDate;
            }
        }

        public TimeSpan? ExecutionOffset
        {
            get
            {
                return this._executionOffset;
            }
        }

        public DeploymentType ExecutionType
        {
            get
            {
                return this._executionType;
            }
        }

        internal bool IsExecutionCopyOnly
        {
            get
            {
                return this._executionType == DeploymentType.CopyFilesOnly;
            }
        }

        public CalvavexSchedule CreateExecutionSchedule()
        {
            // Only Schedule uses the date, and it requires one; without a date the call throws
            // InvalidOperationException.
            if (this._executionType == DeploymentType.Schedule)
            {
                if (!this._executionDate.HasValue)
                    throw new InvalidOperationException(Properties.Resources.CannotCreateExecutionSchedule);
                return CalvavexSchedule.CreateRunOnceAtLocal(this._executionDate.Value);
            }
            if (this._executionType == DeploymentType.NextBoot)
                return CalvavexSchedule.CreateRunAtNextBoot();
            // Every other type, CopyFilesOnly included, runs immediately.
            return CalvavexSchedule.CreateRunImmediate();
        }

        public ExecutionSpecification CreateUpdatedSpecification(DateTime startTime)
        {
            // A fixed date takes precedence and the offset is ignored; the same instance is
            // returned, not a copy.
            if (this._executionDate.HasValue)
                return this;
            DeploymentType executionType = this._executionType;
            // For example, a start of 10:00 with a 30-minute offset gives a date of 10:30 and no
            // offset, and with no offset the date is the start time itself. The constructor then
            // converts that date to local time.
            DateTime? executionDate = new DateTime?(startTime.Add(this._executionOffset ?? TimeSpan.Zero));
            TimeSpan? executionOffset = new TimeSpan?();
            return new ExecutionSpecification(executionType, executionDate, executionOffset);
        }

        public ExecutionScheduleSpecificationDto ToExecutionScheduleSpecificationDto()
        {
            // The date is written as the local value held here, and reading the DTO back converts
            // it again, which leaves a Local date unchanged.
            return new ExecutionScheduleSpecificationDto()
            {
                ExecutionType = (MELRERO.Engines.ResultEntities.Patch.DeploymentTypeDto)this._executionType,
                ExecutionDate = this._executionDate,
                ExecutionTimeSpan = this._executionOffset
            };
        }
    }
}
