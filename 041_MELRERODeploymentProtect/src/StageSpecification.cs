#pragma warning restore SA1649

namespace MELRERO.Deployment.Protect
{
    using System;
    using global::MELRERO.Core;
    using global::MELRERO.Data.Protect.Deployments;
    using global::MELRERO.Deployment.Protect.Properties;
    using global::MELRERO.Services.Interfaces.Console.Scheduler;

    /// <summary>
    /// An object that represents when to perform staging actions.
    /// </summary>
    public sealed class StageSpecification
    {
        /// <summary>
        /// Always held in local time; both constructors convert, so StageDate compares directly
        /// with DateTime.Now.
        /// </summary>
        private readonly DateTime? _stageDate;

        private readonly TimeSpan? _stageOffset;

        private readonly StageType _stageType;

        /// <summary>
        /// Initializes a new instance of the <see cref="StageSpecification"/> class.
        /// </summary>
        /// <remarks>
        /// This will default to <see cref="StageType.Manual"/>.
        /// </remarks>
        public StageSpecification()
            : this(StageType.None, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StageSpecification"/> class.
        /// </summary>
        /// <param name="stageScheduleSpecificationDto">The dto to represent this object.</param>
        public StageSpecification(StageScheduleSpecificationDto stageScheduleSpecificationDto)
        {
            Argument.NotNull(stageScheduleSpecificationDto, nameof(stageScheduleSpecificationDto));
            _stageType = (MELRERO.Data.Protect.Deployments.StageType)stageScheduleSpecificationDto.StageType;
            // A UTC date from the dto is converted to local time; a null date stays null.
            _stageDate = stageScheduleSpecificationDto.StageDate?.ToLocalTime();
            _stageOffset = stageScheduleSpecificationDto.StageTimeSpan;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StageSpecification"/> class.
        /// </summary>
        /// <param name="stageType">The type of the stage.</param>
        /// <param name="stageDate">A <see cref="DateTime"/> indicating when this deployment will stage.</param>
        /// <param name="stageOffset">A <see cref="TimeSpan"/> indicating when the deployment should be
        /// staged from the invocation time of the deployment - i.e., 15 minutes after the user clicks
        /// deploy.</param>
        public StageSpecification(StageType stageType, DateTime? stageDate = null, TimeSpan? stageOffset = null)
        {
            _stageType = stageType;
            // ToLocalTime treats an Unspecified kind as UTC, so callers should pass a Local or Utc
            // date.
            _stageDate = stageDate?.ToLocalTime();
            _stageOffset = stageOffset;
        }

        /// <summary>
        /// Gets the stage date.
        /// </summary>
        public DateTime? StageDate => _stageDate;

        /// <summary>
        /// Gets the stage offset.
        /// </summary>
        public TimeSpan? StageOffset => _stageOffset;

        /// <summary>
        /// Gets the type of the stage.
        /// </summary>
        public StageType StageType => _stageType;

        /// <summary>
        /// Determines whether or not the stage represented by this object should run now.
        /// </summary>
        /// <returns>True if the stage should run now.</returns>
        /// <exception cref="InvalidOperationException">
        /// This exception is thrown when an attempt is made to check the stage time of a
        /// scheduled stage that has no stage date yet.
        /// </exception>
        public bool CheckIfStageShouldRunNow()
        {
            // Manual and no-stage deployments never wait for a time and are always due.
            if (_stageType == StageType.None || _stageType == StageType.None)
            {
                return true;
            }

            // A scheduled stage needs a concrete date; an offset alone must first be resolved with
            // CreateUpdatedSpecification.
            if (_stageDate == null)
            {
                throw new InvalidOperationException(Resources.CannotCheckStageTime);
            }

            // Strictly earlier than now, so a stage date equal to the current instant is not yet
            // due.
            return _stageDate.Value < DateTime.Now;
        }

        /// <summary>
        /// Creates an updated specification based upon the provided <see cref="DateTime"/>.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <returns>A new stage specification.</returns>
        /// <remarks>This should only be called when the deployment has actually started to
        /// convert the scheduling specifications desired by the user to the actual dates.</remarks>
        public StageSpecification CreateUpdatedSpecification(DateTime startTime)
        {
            // An explicit date wins over the offset, and the same instance is returned unchanged.
            if (_stageDate != null)
            {
                return this;
            }

            // Turns the offset into an absolute date, for example a start of 10:00 with a 15
            // minute offset gives 10:15. A missing offset stages at the start time, and the new
            // specification drops the offset.
            return new StageSpecification(_stageType, startTime.Add(_stageOffset ?? TimeSpan.Zero), null);
        }

        /// <summary>
        /// Returns a <see cref="StageScheduleSpecificationDto"/> that represents this.
        /// </summary>
        /// <returns>A <see cref="StageScheduleSpecificationDto"/> that represents this.</returns>
        public StageScheduleSpecificationDto ToStageScheduleSpecificationDto()
        {
            return new StageScheduleSpecificationDto
            {
                StageType = (MELRERO.Engines.ResultEntities.Patch.StageTypeDto)_stageType,
                StageDate = _stageDate,
                StageTimeSpan = _stageOffset
            };
        }
    }
}
