using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Lets a plain message be written to the forms' trace source: <c>"text".Trace().Verbose()</c>.
    /// </summary>
    internal static class TraceExtensions
    {
        internal static TraceMessage Trace(this string message, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceMessage(Forms.Trace.Out(filePath, lineNumber), message);
        }
    }

    /// <summary>
    /// A message bound to the calling site, written at the level the caller picks.
    /// </summary>
    internal struct TraceMessage
    {
        private readonly TraceInfo _info;
        private readonly string _message;

        internal TraceMessage(TraceInfo info, string message)
        {
            _info = info;
            _message = message;
        }

        internal void Verbose() => _info.Verbose("{0}", _message);

        internal void Information() => _info.Information("{0}", _message);

        internal void Warning() => _info.Warning("{0}", _message);
    }
}
