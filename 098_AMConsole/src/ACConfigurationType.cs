namespace AMConsole
{
    /// <summary>
    /// Enumeration of what ACE configuration we are using.
    /// </summary>
    public enum ACConfigurationType
    {
        /// <summary>
        /// Design Studio is being used to create the configuration.
        /// </summary>
        ISEC,
        /// <summary>
        /// UWM Location Manager is being used to create the configuration.
        /// </summary>
        UWM,
        /// <summary>
        /// The configuration is invalid.
        /// </summary>
        Invalid,
        // The names the console (089) uses for the same three values.
        Default = ISEC,
        Uwm = UWM,
        Unsupported = Invalid
    }


}
