namespace MELRERO.Data.Protect
{
    // If this Enum value is altered then a schema change is needed
    public enum SchedulerType
    {
        /// <summary>
        /// Value 1 is skipped, so code must not assume the values are contiguous.
        /// </summary>
        Microsoft = 0,
        Calvavex = 2,
        // The names the console's forms use.
        MicrosoftOnly = 3,
        Protect = 4,
    }
}
