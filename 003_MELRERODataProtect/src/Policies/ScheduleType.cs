namespace MELRERO.Data.Protect.Policies
{
    public enum ScheduleType
    {
        /// <summary>
        /// Immediately is zero, so an unset schedule type means run at once.
        /// </summary>
        Immediately = 0,
        SpecifiedTime = 1,
        SpecifiedDateAndTime = 2
    }
}
