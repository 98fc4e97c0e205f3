/*
 * Names the kinds of events and tree sections under which configuration nodes sit. Members take
 * implicit int values from 0 in declaration order.
 */
namespace UEM
{
    public enum EventType
    {
        /// <summary>
        /// None is 0, so it is the value an unassigned field holds. Inserting a member mid-list
        /// renumbers every member after it.
        /// </summary>
        None,
        Product,
        Library,
        ReusableNodes,
        ReusableConditions,
        Computer,
        User,
        Events,
        ComputerStartup,
        ComputerShutdown,
        ComputerProcessStarted,
        ComputerProcessStopped,
        ComputerNetworkDisconnected,
        ComputerNetworkConnected,
        UserLogOn,
        UserLogOff,
        UserProcessStarted,
        UserProcessStopped,
        UserNetworkDisconnected,
        UserNetworkConnected,
        UserSessionDisconnected,
        UserSessionReconnected,
        UserSessionLocked,
        UserSessionUnlocked,
        AllConditions,
        ComputerConditions,
        UserPostLogOn,
        UserPreLogOff,
        UserLogOnParent,
        UserEarlyLogOn,
        ComputerNetworkAvailable
    }
}
