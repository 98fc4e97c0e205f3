namespace MELRERO.Core {
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Extension methods for exceptions.
    /// </summary>
    public static class ExceptionExtensions {

        /// <summary>
        /// True for exceptions after which the process state cannot be trusted and that must never
        /// be swallowed: out of memory (but not insufficient memory), stack overflow, access
        /// violation, thread abort and SEH failures.
        /// An aggregate or target invocation exception is critical when an inner one is.
        /// </summary>
        public static Boolean IsCritical(this Exception exception) {
            if (exception == null) {
                return false;
            }

            if (exception is OutOfMemoryException) {
                return !(exception is InsufficientMemoryException);
            }

            if (exception is StackOverflowException
                || exception is AccessViolationException
                || exception is ThreadAbortException
                || exception is SEHException) {
                return true;
            }

            var aggregate = exception as AggregateException;
            if (aggregate != null) {
                foreach (var inner in aggregate.InnerExceptions) {
                    if (inner.IsCritical()) {
                        return true;
                    }
                }

                return false;
            }

            if (exception is System.Reflection.TargetInvocationException || exception is TypeInitializationException) {
                return exception.InnerException.IsCritical();
            }

            return false;
        }
    }
}
