namespace MELRERO.Data.Protect.Policies
{
    public enum TargetPowerState
    {
        /// <summary>
        /// StayOnline is zero, so an unset value leaves the target powered on.
        /// </summary>
        StayOnline = 0,
        Sleep = 1,
        Hibernate = 2,
        Shutdown = 3,
        Restart = 4,
        RestartThenSleep = 5,
        RestartThenHibernate = 6,
        RestartThenShutdown = 7,
        // The names the web API uses.
        DoNotAddToIt = 8,
        DoNotPowerOff = 9,
        ShutDown = 10,
        SuspendToRam = 11,
        SuspendToDisk = 12,
        // The names the console's forms use.
        AlwaysOnShutdownAfterPatching = 13,
        Halt = 14,
        OffSuspendToDiskAfterPatching = 15,
        PowerOffNow = 16,
        PoweredOff = 17,
        RebootNow = 18,
        RestartThenShutDown = 19,
        ShutdownAndPowerDown = 20,
        StandBy = 21,
        Stopped = 22,
        // The name the deployment templates use: leave the power state as it is.
        DoNotModify = StayOnline,
        // The deployment rules' name for no power state at all (the zero value).
        None = StayOnline,
    }
}
