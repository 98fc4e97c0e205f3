/*
 * Converts cleanup settings into a UTC cutoff: null when days-to-keep is disabled, otherwise now
 * minus DaysToKeep days, so 30 gives thirty days ago.
 */
using System;

using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class SettingsInterpreter
    {
        internal static DateTime? CalculateCutoffDate(EntitySettings cleanupSettings)
        {
            if (!cleanupSettings.DaysToKeepEnabled)
            {
                return null;
            }

            return DateTime.UtcNow.AddDays(-cleanupSettings.DaysToKeep);
        }
    }

}
