using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace AM.Utilities
{
    /// <summary>
    /// Decides which caught exceptions must not be swallowed: those that leave the process in a
    /// state no handler can repair.
    /// </summary>
    public static class ExceptionHandler
    {
        public static bool ShouldRethrow(Exception exception)
        {
            return exception is OutOfMemoryException
                || exception is StackOverflowException
                || exception is ThreadAbortException
                || exception is AccessViolationException
                || exception is SEHException;
        }
    }
}
