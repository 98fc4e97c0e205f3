/*
 * Adds a Result passthrough to the proxy; it stays null until a monitor is attached and has
 * reported a value.
 */
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.PSModule.Protect
{
    public class AsyncOperationResultMonitorProxy<TMonitor, TResult> : AsyncOperationMonitorProxy<TMonitor>
        where TMonitor : AsyncOperationResultMonitor<TResult>
        where TResult : class
    {
        public TResult Result
        {
            get { return Monitor?.Result; }
        }
    }
}
