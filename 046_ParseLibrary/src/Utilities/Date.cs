/*
 * Calendar date of year, month and day, read and written with DateTimeUtilities.DateFormat. Parse
 * and TryParse use exact DateTime parsing and keep only the date parts. ToString rebuilds a
 * DateTime from the fields, so values no DateTime can hold, such as month 13, throw
 * ArgumentOutOfRangeException there.
 */
namespace ParseLibrary.Utilities
{
    using System;

    public class Date
    {
        public Date(int year, int month, int day)
        {
            this.Year = year;
            this.Month = month;
            this.Day = day;
        }

        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }

        public static Date Parse(string s)
        {
            // ParseExact throws FormatException when s does not match the format, and
            // ArgumentNullException on null.
            DateTime dt = DateTime.ParseExact(s, DateTimeUtilities.DateFormat, null);
            return new Date(dt.Year, dt.Month, dt.Day);
        }

        public static bool TryParse(string s, out Date d)
        {
            DateTime dt;
            if (!DateTime.TryParseExact(s, DateTimeUtilities.DateFormat, null, System.Globalization.DateTimeStyles.None, out dt))
            {
                // On failure, d is year 1, month 1, day 1, the same value as MinValue, rather than
                // null.
                d = new Date(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day);
                return false;
            }

            d = new Date(dt.Year, dt.Month, dt.Day);
            return true;
        }

        DateTime AsDateTime
        {
            get
            {
                return new DateTime(this.Year, this.Month, this.Day);
            }
        }

        public static Date MinValue
        {
            get
            {
                var dt = DateTime.MinValue;
                return new Date(dt.Year, dt.Month, dt.Day);
            }
        }

        public override string ToString()
        {
            return this.AsDateTime.ToString(DateTimeUtilities.DateFormat);
        }

        /// <summary>
        /// Requires an exact type match, so a subclass instance never equals a Date.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            Date other = (Date)obj;
            return other.Year == this.Year && other.Month == this.Month && other.Day == this.Day;
        }

        public override int GetHashCode()
        {
            // Equal dates give equal hash codes, consistent with Equals.
            return this.Year.GetHashCode() | this.Month.GetHashCode() | this.Day.GetHashCode();
        }
    }
}
