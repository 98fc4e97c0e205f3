/*
 * Returns the names of the event logs installed on a given machine, as reported by
 * System.Diagnostics.EventLog.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace AM.Dialogs.Helper_Classes
{
    internal static class InstalledEventLogsHelper
    {
        public static List<string> GetEventLogNames(string machineName)
        {
            var logNames = new List<string>();

            // Machine names follow EventLog conventions, so "." means the local computer; errors
            // from an unreachable machine are not caught here.
            var logs = EventLog.GetEventLogs(machineName);
            foreach( var currentLog in logs )
                logNames.Add(currentLog.Log);

            return logNames;
        }
    }
}
