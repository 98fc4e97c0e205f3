namespace MELRERO.Data.Protect.PowerStatus
{
    /// <summary>
    /// The values of this enumeration represent the power status of a machine.
    /// </summary>
    public enum PowerState
    {
        /// <summary>
        /// Power status couldn't be determined.
        /// </summary>
        Error = 0,

        /// <summary>
        /// Device is not plugged in and is operating on battery power.
        /// </summary>
        Offline = 1,

        /// <summary>
        /// Device is plugged into external power.
        /// </summary>
        Online = 2,
        Unknown,
        Unkown,
        // The names the console's forms use.
        TurnedOff = 5,
        TurnedOn = 6,
        ShutDown = TurnedOff,
    }
} //End namespace MELRERO.Data.Protect.PowerStatus
