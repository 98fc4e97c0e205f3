/*
 * Exposes the service and user interface tracing levels as properties and turns a chosen level
 * into the value written to the files. Reads and writes go straight to TracingConfiguration with
 * nothing cached, so each getter parses a file again. The Set methods add ActivityTracing to every
 * level except All and Off before assigning. The service setter skips the write when the current
 * combined level already matches.
 */
using System;
using System.Diagnostics;

using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class TracingLevelController
    {
        public static bool DiagnosticScansEnabled { get { return Protect.DiagnosticScansEnabled; } set { Protect.DiagnosticScansEnabled = value; } }
        public static SourceLevels ServicesSourceLevels
        {
            get
            {
                return TracingConfiguration.FindServiceTraceSwitchLevel();
            }

            set
            {
                // Returning early avoids the configuration save and keeps
                // ConsoleServiceController.RequiresRestart unset when nothing would change; the
                // user interface setter below writes on every assignment.
                if (value == TracingConfiguration.FindServiceTraceSwitchLevel())
                {
                    return;
                }

                TracingConfiguration.UpdateServiceTraceSwitchLevel(value);
            }
        }

        public static SourceLevels UISourceLevels
        {
            get
            {
                return TracingConfiguration.FindUITraceSwitchLevel();
            }

            set
            {
                TracingConfiguration.UpdateUITraceSwitchLevel(value);
            }
        }

        public static bool UITracingIsAtLeastVerbose
        {
            
            get
            {
                var level = UISourceLevels;
                // Whole values are compared, so a level carrying extra flags equals neither All
                // nor Verbose.
                return level == SourceLevels.All || level == SourceLevels.Verbose;
            }
        }
        
        public static SourceLevels[] GetSupportedLevels()
        {
            return new[]
                       {
                           SourceLevels.All,
                           SourceLevels.Information
                       };
        }

        /// <summary>
        /// Only the seven single named levels map to text. Any combined value, such as Information
        /// with ActivityTracing, reaches the default branch and throws.
        /// </summary>
        public static string MapLevel(SourceLevels level)
        {
            switch (level)
            {
                case SourceLevels.All:
                    return Resources.TraceAll;
                case SourceLevels.Critical:
                    return Resources.TraceCritical;
                case SourceLevels.Error:
                    return Resources.TraceError;
                case SourceLevels.Information:
                    return Resources.TraceInformation;
                case SourceLevels.Off:
                    return Resources.TraceOff;
                case SourceLevels.Verbose:
                    return Resources.TraceVerbose;
                case SourceLevels.Warning:
                    return Resources.TraceWarning;
                default:
                    throw new ArgumentOutOfRangeException("level", level, Resources.InvalidSourceLevel);
            }
        }

        public static void SetServicesSourceLevels(SourceLevels desiredSourceLevels)
        {
            ServicesSourceLevels = SetSourceLevelsInternal(desiredSourceLevels);
        }

        public static void SetUISourceLevels(SourceLevels desiredSourceLevels)
        {
            UISourceLevels = SetSourceLevelsInternal(desiredSourceLevels);
        }

        private static SourceLevels SetSourceLevelsInternal(SourceLevels desiredSourceLevels)
        {
            // All already has every bit set and Off must stay zero, so both pass through
            // unchanged.
            if (desiredSourceLevels == SourceLevels.All || desiredSourceLevels == SourceLevels.Off)
            {
                return desiredSourceLevels;
            }

            // Example: Information is 0x0F and ActivityTracing is 0xFF00, so the result is 0xFF0F.
            return desiredSourceLevels | SourceLevels.ActivityTracing;
        }
    }
}
