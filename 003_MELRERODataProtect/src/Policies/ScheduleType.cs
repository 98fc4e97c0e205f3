namespace MELRERO.Data.Protect.Policies
{
    public enum ScheduleType
    {
        /// <summary>
        /// Immediately is zero, so an unset schedule type means run at once.
        /// </summary>
        Immediately = 0,
        SpecifiedTime = 1,
        SpecifiedDateAndTime = 2,
        // The names the console's forms use.
        AtDateTime = 3,
        AtTime = 4,
        Daily = 5,
        FromTime = 6,
        OneTime = 7,
        RelativeDateTime = 8,
        Weekly = 9,
        WithinTimeSpan = 10,
        // The names the business objects use.
        Immediate = Immediately,
        AtSpecifiedTime = SpecifiedTime,
        AtDeviceSpecifiedTime = SpecifiedDateAndTime,
        ExactDateTime = SpecifiedDateAndTime,
    }
}
