namespace MELRERO.Engines.Policy.Capabilities.Patch {
    public enum PatchSeverity {
        None = 0,
        /// <summary>
        /// Lower numbers are more severe; None is zero.
        /// </summary>
        Critical = 1,
        Important = 2,
        Moderate = 3,
        Low = 4,
        // The names the data layer uses for no severity given.
        NoneNotSpecified = None,
        NotSet = None,
        // The name the web API uses.
        NotSpecified = None,
        Unassigned = None,
        // The name the reports use.
        NotRated = None,
        // The names the console's images use: no rating, and the least severe.
        NA = None,
        Optional = Low,
    }
}
