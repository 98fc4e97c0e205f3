namespace UEM
{
    /// <summary>
    /// Derived static access methods for Reusable Library.
    /// </summary>
    internal class ReusableLibrarySubClass : ReusableLibrary
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        protected ReusableLibrarySubClass()
        {
        }

        /// <summary>
        /// Static method for initialising this derived object.
        /// </summary>
        /// <returns>An instance of this derived object.</returns>
        public static ReusableLibrary ManufactureInstance()
        {
            // Callers receive the base type, but the instance is the subclass so that its
            // ResetObjects override runs whenever the object is reset.
            return new ReusableLibrarySubClass();
        }

        /// <summary>
        /// Reset collection members to their default values.
        /// </summary>
        protected override void ResetObjects()
        {
            // The base reset runs first so that the event kinds set below are not overwritten by
            // the base defaults.
            base.ResetObjects();

            // Now do the things that are specific to Reusable Library
            ReusableConditions.EventType = EventType.ReusableConditions;
            // Each collection records its own event kind, so code that holds only the collection
            // can still tell which library list it belongs to.
            ReusableNodes.EventType = EventType.ReusableNodes;
        }
    }

    /// <summary>
    /// Derived static access methods for User Events
    /// </summary>
    internal class UserEventsSubClass : UserEvents
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        protected UserEventsSubClass()
        {
        }

        /// <summary>
        /// Static method for initialising this derived object.
        /// </summary>
        /// <returns>An instance of this derived object.</returns>
        public static UserEvents ManufactureInstance()
        {
            // The protected constructor leaves this factory as the only way to build the subclass
            // from outside the type.
            return new UserEventsSubClass();
        }

        /// <summary>
        /// Reset collection members to their default values.
        /// </summary>
        protected override void ResetObjects()
        {
            // The base reset runs first, and the user event kinds below are then set over its
            // defaults.
            base.ResetObjects();

            // Now do the things that are specific to User
            Logon.EventType = EventType.UserLogOn;
            // The pre-logon collection maps to the early log-on event kind, not to the ordinary
            // log-on kind.
            UserPreLogon.EventType = EventType.UserEarlyLogOn;
            PostLogon.EventType = EventType.UserPostLogOn;
            Logoff.EventType = EventType.UserLogOff;
            PostLogon.EventType = EventType.UserPostLogOn;
            ProcessStarted.EventType = EventType.UserProcessStarted;
            ProcessStopped.EventType = EventType.UserProcessStopped;
            NetworkDisconnected.EventType = EventType.UserNetworkDisconnected;
            // A network reconnection maps to the connected event kind.
            NetworkReconnected.EventType = EventType.UserNetworkConnected;
            SessionDisconnected.EventType = EventType.UserSessionDisconnected;
            SessionReconnected.EventType = EventType.UserSessionReconnected;
            SessionLocked.EventType = EventType.UserSessionLocked;
            SessionUnlocked.EventType = EventType.UserSessionUnlocked;
        }
    }

    /// <summary>
    /// Derived static access methods for Computer Events
    /// </summary>
    internal class ComputerEventsSubClass : ComputerEvents
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        protected ComputerEventsSubClass()
        {
        }

        /// <summary>
        /// Static method for initialising this derived object.
        /// </summary>
        /// <returns>An instance of this derived object.</returns>
        public static ComputerEvents ManufactureInstance()
        {
            // The caller receives the base type while the subclass override of ResetObjects stays
            // in effect.
            return new ComputerEventsSubClass();
        }

        /// <summary>
        /// Reset collection members to their default values.
        /// </summary>
        protected override void ResetObjects()
        {
            // The base reset runs first, and the computer event kinds below are then set over its
            // defaults.
            base.ResetObjects();

            // Now do the things that are specific to Computer
            Startup.EventType = EventType.ComputerStartup;
            NetworkAvailable.EventType = EventType.ComputerNetworkAvailable;
            Shutdown.EventType = EventType.ComputerShutdown;
            ProcessStarted.EventType = EventType.ComputerProcessStarted;
            ProcessStopped.EventType = EventType.ComputerProcessStopped;
            NetworkDisconnected.EventType = EventType.ComputerNetworkDisconnected;
            // Computer reconnection maps to the computer connected event kind, which is separate
            // from the user kinds.
            NetworkReconnected.EventType = EventType.ComputerNetworkConnected;
        }
    }
}
