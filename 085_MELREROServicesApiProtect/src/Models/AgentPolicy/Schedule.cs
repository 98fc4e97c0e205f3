/*
 * Holds the schedule settings of an agent policy task as nullable values and checks them before
 * use. The internal constructor copies an ITaskSchedule, turning its zero-based relative day
 * offset into a one-based WeekOfMonth and casting its interval type and weekdays to the API enums.
 * Validate picks a set of checks by IntervalType and appends one ValidationResult per problem to
 * the caller's list rather than throwing, so one call can report several errors. The static offset
 * converters are also used by ScheduleConverter, which fills a Schedule from JSON before Validate
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    using System.Globalization;

    using MELRERO.Core;
    using MELRERO.Services.Api.Protect.Properties;

    /// <summary>Represents a task schedule configuration.</summary>
    public sealed class Schedule
    {
        private bool? _atStartup;
        private short? _dayOfMonth;
        private DaysOfWeek? _daysOfWeek;
        private TimeSpan? _initialStartTime;
        private TimeSpan? _interval;
        private ScheduleIntervalType _intervalType;
        private TimeSpan? _randomizedOffset;
        private int? _relativeDayAdditionalDays;
        private TimeSpan? _startupOffset;
        private TimeSpan? _timeOfDay;
        private short? _weekOfMonth;

        internal Schedule()
        {
            // Allow deserialization
        }

        /// <summary>
        /// Copies every setting from taskSchedule; nullable sources without a value leave the
        /// matching field null. taskSchedule must not be null, as it is dereferenced right away.
        /// </summary>
        internal Schedule(ITaskSchedule taskSchedule)
        {
            _atStartup = taskSchedule.AtStartup;
            _initialStartTime = taskSchedule.InitialStartTime;
            _interval = taskSchedule.Interval;
            // A plain numeric cast: a value with no matching ScheduleIntervalType member still
            // passes through and later lands in the default branch of Validate.
            _intervalType = (ScheduleIntervalType)taskSchedule.IntervalType;

            if (taskSchedule.MonthDay.HasValue)
            {
                _dayOfMonth = taskSchedule.MonthDay.Value;
            }

            _randomizedOffset = taskSchedule.RandomizedOffset;

            if (taskSchedule.RelativeDayAdditionalDays.HasValue)
            {
                _relativeDayAdditionalDays = taskSchedule.RelativeDayAdditionalDays.Value;
            }

            if (taskSchedule.RelativeDayOffset.HasValue)
            {
                // Stored offsets are zero-based and the API index is one-based: a stored offset of
                // 2 becomes WeekOfMonth 3.
                _weekOfMonth = ConvertDayOffsetToApiIndex(taskSchedule.RelativeDayOffset.Value);
            }

            _startupOffset = taskSchedule.StartupOffset;

            if (taskSchedule.TimeOfDay.HasValue)
            {
                _timeOfDay = taskSchedule.TimeOfDay.Value;
            }

            if (taskSchedule.Weekdays.HasValue)
            {
                // Cast by number, so both enums need the same flag values for the days to line up.
                _daysOfWeek = (DaysOfWeek)taskSchedule.Weekdays.Value;
            }
        }

        public bool? AtStartup
        {
            get { return this._atStartup; }
            set { this._atStartup = value; }
        }

        public short? DayOfMonth
        {
            get { return this._dayOfMonth; }
            set { this._dayOfMonth = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public DaysOfWeek? DaysOfWeek
        {
            get { return this._daysOfWeek; }
            set { this._daysOfWeek = value; }
        }

        public TimeSpan? InitialStartTime
        {
            get { return this._initialStartTime; }
            set { this._initialStartTime = value; }
        }

        public TimeSpan? Interval
        {
            get { return this._interval; }
            set { this._interval = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ScheduleIntervalType IntervalType
        {
            get { return this._intervalType; }
            set { this._intervalType = value; }
        }

        public TimeSpan? RandomizedOffset
        {
            get { return this._randomizedOffset; }
            set { this._randomizedOffset = value; }
        }

        public int? RelativeDayAdditionalDays
        {
            get { return this._relativeDayAdditionalDays; }
            set { this._relativeDayAdditionalDays = value; }
        }

        public TimeSpan? StartupOffset
        {
            get { return this._startupOffset; }
            set { this._startupOffset = value; }
        }

        public TimeSpan? TimeOfDay
        {
            get { return this._timeOfDay; }
            set { this._timeOfDay = value; }
        }

        public short? WeekOfMonth
        {
            get { return this._weekOfMonth; }
            set { this._weekOfMonth = value; }
        }

        /// <summary>
        /// Adds one to turn a zero-based stored offset into the API index, e.g. 0 gives 1 and 4
        /// gives 5; ValidateRelativeDayOfMonth and ScheduleConverter build their bounds and default
        /// from it.
        /// </summary>
        internal static short ConvertDayOffsetToApiIndex(short databaseRelativeDayOffset)
        {
            return (short)(databaseRelativeDayOffset + 1);
        }

        /// <summary>
        /// Reverses ConvertDayOffsetToApiIndex, e.g. API index 5 gives stored offset 4, so a round
        /// trip returns the starting value.
        /// </summary>
        internal static short ConvertDayOffsetToDatabaseIndex(short apiRelativeDayOffset)
        {
            return (short)(apiRelativeDayOffset - 1);
        }

        /// <summary>
        /// Runs only the checks for the current IntervalType and appends to errors; no new entries
        /// means the schedule passed. Nothing is thrown and entries already in errors are kept.
        /// </summary>
        internal void Validate(List<ValidationResult> errors)
        {
            switch (this.IntervalType)
            {
                case ScheduleIntervalType.HoursFromSpecifiedTime:
                    this.ValidateHoursFromSpecifiedTime(errors);
                    break;
                case ScheduleIntervalType.DailyOnSpecifiedDays:
                    this.ValidateDailyOnSpecificDays(errors);
                    break;
                case ScheduleIntervalType.MonthlyOnSpecificDayOfMonth:
                    this.ValidateMonthlyOnSpecificDayOfMonth(errors);
                    break;
                case ScheduleIntervalType.MonthlyOnWeekOfMonth:
                    this.ValidateOnWeekOfMonth(errors);
                    break;
                case ScheduleIntervalType.None:
                    // No validation needed here
                    break;
                // Reached for Invalid and for any number with no named case, such as a numeric
                // string read from JSON.
                default:
                    errors.Add(
                        new ValidationResult(
                            string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, this.IntervalType, "IntervalType")));
                    break;
            }
        }

        /// <summary>
        /// A daily schedule needs a valid time of day, a weekday set other than None or Invalid,
        /// and in-range offsets.
        /// </summary>
        private void ValidateDailyOnSpecificDays(ICollection<ValidationResult> errors)
        {
            this.ValidateTimeOfDayParameters(errors);
            this.ValidateDaysOfWeekParameters(errors);
            this.ValidateSharedParameters(errors);
        }

        private void ValidateDayOfMonth(ICollection<ValidationResult> errors)
        {
            // A null result from Validator.ValidateInput means no error; DayOfMonth is held to 1
            // to 31.
            ValidationResult result = Validator.ValidateInput((int?)this.DayOfMonth, "DayOfMonth", 1, 31);
            if (result != null)
            {
                errors.Add(result);
            }
        }

        private void ValidateDaysOfWeekParameters(ICollection<ValidationResult> errors)
        {
            // Comparing a nullable with == is false when DaysOfWeek is null, so a missing value
            // adds no error here; only None and Invalid are rejected.
            if (this.DaysOfWeek == Protect.Models.AgentPolicy.DaysOfWeek.None || this.DaysOfWeek == Protect.Models.AgentPolicy.DaysOfWeek.Invalid)
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "DaysOfWeek", this.DaysOfWeek)));
            }
        }

        private void ValidateHourlyParameters(ICollection<ValidationResult> errors)
        {
            if (this.Interval.HasValue)
            {
                // TotalHours is truncated by the int cast, so 90 minutes counts as 1 hour and
                // passes, while 30 minutes counts as 0 and fails the 1 to 100 range.
                ValidationResult hoursResult = Validator.ValidateInput((int)this.Interval.Value.TotalHours, "Interval", 1, 100);
                if (hoursResult != null)
                {
                    errors.Add(hoursResult);
                }
            }
            else
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Interval")));
            }

            if (this.InitialStartTime.HasValue)
            {
                // Catches a start time of a whole day or more, e.g. 1.02:00:00 has Days 1.
                if (this.InitialStartTime.Value.Days != 0)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "InitialStartTime", this.InitialStartTime.Value)));
                }

                // Needed beside the Days check because TimeSpan.Days truncates toward zero: minus
                // one hour has Days 0 and is caught only here, while minus two days trips both
                // checks and adds two errors.
                if (this.InitialStartTime.Value.TotalMilliseconds < 0)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "InitialStartTime", this.InitialStartTime.Value)));
                }
            }
            else
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "InitialStartTime")));
            }
        }

        private void ValidateHoursFromSpecifiedTime(ICollection<ValidationResult> errors)
        {
            this.ValidateHourlyParameters(errors);
            this.ValidateSharedParameters(errors);
        }

        /// <summary>
        /// Runs only the time-of-day and day-of-month checks for this interval type.
        /// </summary>
        private void ValidateMonthlyOnSpecificDayOfMonth(ICollection<ValidationResult> errors)
        {
            this.ValidateTimeOfDayParameters(errors);
            this.ValidateDayOfMonth(errors);
        }

        private void ValidateOnWeekOfMonth(ICollection<ValidationResult> errors)
        {
            this.ValidateTimeOfDayParameters(errors);
            this.ValidateDaysOfWeekParameters(errors);
            this.ValidateRelativeDayOfMonth(errors);
            this.ValidateSharedParameters(errors);
        }

        private void ValidateRelativeDayOfMonth(ICollection<ValidationResult> errors)
        {
            // Bounds come from the converter so they follow the API indexing: stored offsets 0 to
            // 4 become allowed values 1 to 5.
            ValidationResult result = Validator.ValidateInput((int?)this.WeekOfMonth, "WeekOfMonth", Schedule.ConvertDayOffsetToApiIndex(0), Schedule.ConvertDayOffsetToApiIndex(4));
            if (result != null)
            {
                errors.Add(result);
            }

            // This range starts at 0, unlike the interval and randomized offset ranges that start
            // at 1.
            result = Validator.ValidateInput(this.RelativeDayAdditionalDays, "RelativeDayAdditionalDays", 0, 100);
            if (result != null)
            {
                errors.Add(result);
            }
        }

        private void ValidateSharedParameters(ICollection<ValidationResult> errors)
        {
            if (this.RandomizedOffset.HasValue)
            {
                // Minutes are truncated, so 90 seconds counts as 1 and passes, while 30 seconds
                // counts as 0 and fails the 1 to 100 range.
                ValidationResult result = Validator.ValidateInput((int)this.RandomizedOffset.Value.TotalMinutes, "RandomizedOffset", 1, 100);
                if (result != null)
                {
                    errors.Add(result);
                }
            }

            // StartupOffset is only checked when AtStartup is true; with AtStartup false or null
            // any StartupOffset is accepted. Its range starts at 0, so no delay is allowed.
            if (this.AtStartup.HasValue && this.AtStartup.Value && this.StartupOffset.HasValue)
            {
                ValidationResult result = Validator.ValidateInput((int)this.StartupOffset.Value.TotalMinutes, "StartupOffset", 0, 100);
                if (result != null)
                {
                    errors.Add(result);
                }
            }
        }

        /// <summary>
        /// Same rules as InitialStartTime in ValidateHourlyParameters: required, under one day and
        /// not negative.
        /// </summary>
        private void ValidateTimeOfDayParameters(ICollection<ValidationResult> errors)
        {
            if (this.TimeOfDay.HasValue)
            {
                if (this.TimeOfDay.Value.Days != 0)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "TimeOfDay", this.TimeOfDay)));
                }

                if (TimeOfDay.Value.TotalMilliseconds < 0)
                {
                    errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "TimeOfDay", this.TimeOfDay)));
                }
            }
            else
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "TimeOfDay")));
            }
        }
    }
}
