namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// The type of policy item.
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// An task.
        /// </summary>
        Operation,

        /// <summary>
        /// A schedule.
        /// </summary>
        Schedule
    }
}
