using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.ApplicationControl
{
    // NOTE: ToString values are passed from Console Services via REST API. DO NOT CHANGE ToString() VALUES
    public enum FixedTimePeriodType
    {
        /// <summary>
        /// None is the zero default for an unset period; the other names cross a REST boundary as
        /// text.
        /// </summary>
        None = 0,

        // DO NOT CHANGE THE ToString() VALUES
        Last10Minutes = 1,

        // DO NOT CHANGE THE ToString() VALUES
        LastHour = 2,

        // DO NOT CHANGE THE ToString() VALUES
        Last6Hours = 3,
        /// <summary>
        /// These two carry no warning of their own, yet their names are sent as text just like the
        /// others.
        /// </summary>
        Last24Hours = 4,
        LastWeek = 5,

        // DO NOT CHANGE THE ToString() VALUES
        LastMonth = 6
    }
}
