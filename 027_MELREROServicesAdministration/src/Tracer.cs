using System;
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Administration
{
    /// <summary>
    /// Writes one trace event through the assembly's <see cref="Trace"/> source, from the line that
    /// created the tracer. Each method returns a scope so callers can wrap the work that follows
    /// the message in a using block; disposing the scope writes nothing more.
    /// </summary>
    internal sealed class Tracer
    {
        private readonly TraceInfo _out;

        public Tracer([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            _out = Trace.Out(filePath, lineNumber);
        }

        public IDisposable Info(string message)
        {
            _out.Information(message);
            return Scope.Instance;
        }

        public IDisposable InfoFormat(string format, params object[] args)
        {
            _out.Information(format, args);
            return Scope.Instance;
        }

        public IDisposable VerboseFormat(string format, params object[] args)
        {
            _out.Verbose(format, args);
            return Scope.Instance;
        }

        public IDisposable WarningFormat(string format, params object[] args)
        {
            _out.Warning(format, args);
            return Scope.Instance;
        }

        public IDisposable Error(Exception exception)
        {
            _out.Error(exception);
            return Scope.Instance;
        }

        private sealed class Scope : IDisposable
        {
            internal static readonly Scope Instance = new Scope();

            public void Dispose()
            {
            }
        }
    }
}
