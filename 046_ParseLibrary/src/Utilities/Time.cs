/*
 * Time of day with optional seconds, read and written with DateTimeUtilities.TimeFormat or
 * HoursMinutesFormat. SecondsIncluded records which constructor built the value, so ToString()
 * writes back the format that was parsed. Parse and TryParse try the format with seconds first and
 * fall back to hours and minutes.
 */
namespace ParseLibrary.Utilities
{
    using System;

    public class Time
    {
        public Time(int hour, int minute, int second)
        {
            this.Hour = hour;
            this.Minute = minute;
            this.Second = second;
            this.SecondsIncluded = true;
        }

        /// <summary>
        /// Seconds are set to 0 and marked absent, so ToString() omits them.
        /// </summary>
        public Time(int hour, int minute)
        {
            this.Hour = hour;
            this.Minute = minute;
            this.Second = 0;
            this.SecondsIncluded = false;
        }

        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
        bool SecondsIncluded { get; set; }

        public static Time Parse(string s)
        {
            if (DateTime.TryParseExact(s, DateTimeUtilities.TimeFormat, null, System.Globalization.DateTimeStyles.None, out DateTime dt))
            {
                return new Time(dt.Hour, dt.Minute, dt.Second);
            }

            // Throws FormatException when neither format matches.
            dt = DateTime.ParseExact(s, DateTimeUtilities.HoursMinutesFormat, null);
            return new Time(dt.Hour, dt.Minute);
        }

        public static bool TryParse(string s, out Time t)
        {
            if (DateTime.TryParseExact(s, DateTimeUtilities.TimeFormat, null, System.Globalization.DateTimeStyles.None, out DateTime dt))
            {
                t = new Time(dt.Hour, dt.Minute, dt.Second);
                return true;
            }

            if (DateTime.TryParseExact(s, DateTimeUtilities.HoursMinutesFormat, null, System.Globalization.DateTimeStyles.None, out dt))
            {
                t = new Time(dt.Hour, dt.Minute);
                return true;
            }

            // On failure, t is midnight with seconds included, not null.
            t = new Time(0, 0, 0);
            return false;
        }

        /// <summary>
        /// Places the time on DateTime.MinValue's date only so that DateTime formatting can be
        /// used. Fields outside valid ranges, such as hour 24, throw ArgumentOutOfRangeException
        /// here.
        /// </summary>
        DateTime AsDateTime
        {
            get
            {
                var dt = DateTime.MinValue;
                return new DateTime(dt.Year, dt.Month, dt.Day, this.Hour, this.Minute, this.Second);
            }
        }

        public override string ToString()
        {
            return ToString(this.SecondsIncluded);
        }

        public string ToString(bool includeSeconds)
        {
            if (includeSeconds)
            {
                return this.AsDateTime.ToString(DateTimeUtilities.TimeFormat);
            }
            else
            {
                return this.AsDateTime.ToString(DateTimeUtilities.HoursMinutesFormat);
            }
        }

        public static Time MinValue
        {
            get
            {
                var dt = DateTime.MinValue;
                return new Time(dt.Hour, dt.Minute, dt.Second);
            }
        }

        /// <summary>
        /// SecondsIncluded is ignored, so Time(10, 30) equals Time(10, 30, 0).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            Time other = (Time)obj;
            return other.Hour == this.Hour && other.Minute == this.Minute && other.Second == this.Second;
        }

        public override int GetHashCode()
        {
            // Equal times give equal hash codes, matching Equals.
            return this.Hour.GetHashCode() | this.Minute.GetHashCode() | this.Second.GetHashCode();
        }
    }
}
