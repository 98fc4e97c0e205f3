/*
 * Sends this assembly's diagnostic output through one shared trace source. Out records the
 * caller's file and line so each message shows where it was logged, and the short helpers forward
 * to it. CurrentPrivateWorkingSet reads the process's private working set, logs it with a
 * caller-supplied context, and publishes it as a telemetry metric.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using MELRERO.BusinessObjects;
using MELRERO.Core.Diagnostics;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.Protect.Forms");

        internal static void CurrentPrivateWorkingSet(string context)
        {
            try
            {
                // The counter instance is chosen by process name; an InvalidOperationException
                // while reading it is logged as an error instead of being thrown.
                using (PerformanceCounter pc = new PerformanceCounter("Process", "Working Set - Private", Process.GetCurrentProcess().ProcessName))
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "Current private working set: {0} at {1}", BytesToUnitSymbol.FormatBytes(pc.RawValue), context);
                    Out().Information(message);
                    StateEventAggregator.Publish(new TelemetryMetricMessage(context, pc.RawValue));
                }
            }
            catch (InvalidOperationException ex)
            {
                Out().Error(ex);
            }
        }

        /// <summary>
        /// The compiler fills in the defaults at each call site; the helpers below call Out from
        /// inside this file, so their messages report this file's location, not their own caller's.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }

        internal static void Error(string format, params object[] args) => Out().Error(format, args);

        internal static void Error(Exception exception) => Out().Error(exception);

        internal static void Warning(string format, params object[] args) => Out().Warning(format, args);

        internal static void Warning(Exception exception) => Out().Warning(exception);

        internal static void Verbose(string format, params object[] args) => Out().Verbose(format, args);

        internal static void Verbose(Exception exception) => Out().Verbose(exception);
    }
}
