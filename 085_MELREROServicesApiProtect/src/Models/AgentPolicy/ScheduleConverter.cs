#pragma warning disable 0618

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Newtonsoft.Json;

    using MELRERO.Core;
    using MELRERO.Services.Api.Protect.Properties;

    /// <summary>
    /// A Json converter that helps when deserializing/serializing <see cref="Schedule"/>.
    /// </summary>
    internal abstract class ScheduleConverter : JsonConverter
    {
        protected abstract DaysOfWeek DefaultDaysOfWeek { get; }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Schedule);
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Argument.NotNull(reader, "reader");

            // Only a JSON object is accepted; any other token, including null, falls through to
            // the JsonException below.
            if (reader.TokenType == JsonToken.StartObject)
            {
                // This will allow case-insensitive deserialization of PropertyNames.
                IReadOnlyDictionary<string, string> caseInsensitiveDictionary = ConverterExtensions.ConvertToCaseInsensitiveDictionary(reader);

                string intervalTypeValue = ConverterExtensions.ReadValue(caseInsensitiveDictionary, "IntervalType");
                Schedule instance;

                // A missing or empty IntervalType means the subclass default replaces the whole
                // object and every other property in the JSON is ignored.
                if (!string.IsNullOrEmpty(intervalTypeValue))
                {
                    ScheduleIntervalType intervalType;

                    // Enum.TryParse ignores case and also accepts numeric strings, even ones with
                    // no named member: "99" succeeds, reaches no case below, and leaves a Schedule
                    // with only IntervalType set, which Validate later rejects. When parsing fails
                    // intervalType holds the enum's zero value, so the second test only matters if
                    // Invalid is that value.
                    if (Enum.TryParse(intervalTypeValue, true, out intervalType) ||
                        intervalType == ScheduleIntervalType.Invalid)
                    {
                        // Properties are read per type after this, so ones that do not belong to
                        // the chosen type, such as DayOfMonth in an hourly schedule, never reach
                        // the instance. None and Invalid match no case and keep all other settings
                        // null.
                        instance = new Schedule { IntervalType = intervalType };

                        // Have to make sure that the json object has the required properties
                        switch (intervalType)
                        {
                            case ScheduleIntervalType.HoursFromSpecifiedTime:
                                InitializeHourlyParameters(caseInsensitiveDictionary, instance);
                                InitializeSharedParameters(caseInsensitiveDictionary, instance);
                                break;
                            case ScheduleIntervalType.DailyOnSpecifiedDays:
                                InitializeTimeOfDayParameters(caseInsensitiveDictionary, instance);
                                this.InitializeWeekdaysParameters(caseInsensitiveDictionary, instance);
                                InitializeSharedParameters(caseInsensitiveDictionary, instance);
                                break;
                            case ScheduleIntervalType.MonthlyOnSpecificDayOfMonth:
                                InitializeTimeOfDayParameters(caseInsensitiveDictionary, instance);
                                InitializeDayOfMonth(caseInsensitiveDictionary, instance);
                                InitializeSharedParameters(caseInsensitiveDictionary, instance);
                                break;
                            case ScheduleIntervalType.MonthlyOnWeekOfMonth:
                                InitializeTimeOfDayParameters(caseInsensitiveDictionary, instance);
                                this.InitializeWeekdaysParameters(caseInsensitiveDictionary, instance);
                                InitializeRelativeDayOfMonth(caseInsensitiveDictionary, instance);
                                InitializeSharedParameters(caseInsensitiveDictionary, instance);
                                break;
                        }
                    }
                    else
                    {
                        // Unrecognised text is kept as Invalid rather than thrown, so Validate
                        // reports it alongside other errors.
                        instance = new Schedule { IntervalType = ScheduleIntervalType.Invalid };
                    }
                }
                else
                {
                    instance = this.CreateDefaultSchedule();
                }

                return instance;
            }

            throw new JsonException(string.Format(CultureInfo.CurrentCulture, Resources.UnexpectedJsonToken_1, reader.Value));
        }

        /// <summary>
        /// Writes the Schedule with the serializer's normal handling; nothing here mirrors the
        /// per-type filtering done on read.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Argument.NotNull(serializer, "serializer");

            // Basic case: just write out the values
            serializer.Serialize(writer, value);
        }

        protected abstract Schedule CreateDefaultSchedule();

        private static void InitializeDayOfMonth(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            // The second argument of each ParseValue call is its default; 1 lies within the 1 to
            // 31 range ValidateDayOfMonth accepts.
            schedule.DayOfMonth = ConverterExtensions.ParseValue("DayOfMonth", (short)1, caseInsensitiveDictionary);
        }

        private static void InitializeHourlyParameters(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            // Defaults of four hours and zero sit inside the ranges ValidateHourlyParameters
            // accepts.
            schedule.Interval = ConverterExtensions.ParseValue("Interval", TimeSpan.FromHours(4), caseInsensitiveDictionary);
            schedule.InitialStartTime = ConverterExtensions.ParseValue("InitialStartTime", TimeSpan.Zero, caseInsensitiveDictionary);
        }

        private static void InitializeRelativeDayOfMonth(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            // The default ConvertDayOffsetToApiIndex(0) is 1, the first API week index.
            schedule.WeekOfMonth = ConverterExtensions.ParseValue("WeekOfMonth", Schedule.ConvertDayOffsetToApiIndex(0), caseInsensitiveDictionary);
            schedule.RelativeDayAdditionalDays = ConverterExtensions.ParseValue("RelativeDayAdditionalDays", 0, caseInsensitiveDictionary);
        }

        private static void InitializeSharedParameters(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            // With AtStartup defaulting to false, Validate skips the StartupOffset check even
            // though it defaults to one minute.
            schedule.RandomizedOffset = ConverterExtensions.ParseValue("RandomizedOffset", TimeSpan.FromMinutes(1), caseInsensitiveDictionary);
            schedule.AtStartup = ConverterExtensions.ParseValue("AtStartup", false, caseInsensitiveDictionary);
            schedule.StartupOffset = ConverterExtensions.ParseValue("StartupOffset", TimeSpan.FromMinutes(1), caseInsensitiveDictionary);
        }

        private static void InitializeTimeOfDayParameters(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            schedule.TimeOfDay = ConverterExtensions.ParseValue("TimeOfDay", TimeSpan.FromMilliseconds(0), caseInsensitiveDictionary);
        }

        private void InitializeWeekdaysParameters(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, Schedule schedule)
        {
            // Invalid is handed over alongside the subclass default, and
            // ValidateDaysOfWeekParameters rejects Invalid, so a DaysOfWeek value that
            // ParseEnumValue maps to Invalid surfaces as a validation error.
            schedule.DaysOfWeek = ConverterExtensions.ParseEnumValue("DaysOfWeek", this.DefaultDaysOfWeek, DaysOfWeek.Invalid, caseInsensitiveDictionary);
        }
    }
}
