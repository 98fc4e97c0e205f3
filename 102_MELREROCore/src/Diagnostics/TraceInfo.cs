namespace MELRERO.Core.Diagnostics {
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// One trace entry point: the source and the caller's file and line. Each method writes one
    /// event through the source, the message formatted with the invariant culture and prefixed by
    /// the caller's file name and line.
    /// </summary>
    public sealed class TraceInfo {

        private readonly TraceSource _source;
        private readonly String _filePath;
        private readonly Int32 _lineNumber;

        public TraceInfo(TraceSource source, String filePath, Int32 lineNumber) {
            Argument.NotNull(source, nameof(source));

            _source = source;
            _filePath = filePath;
            _lineNumber = lineNumber;
        }

        /// <summary>The source the events are written to.</summary>
        public TraceSource Source {
            get { return _source; }
        }

        /// <summary>The caller's source file path.</summary>
        public String FilePath {
            get { return _filePath; }
        }

        /// <summary>The caller's line number.</summary>
        public Int32 LineNumber {
            get { return _lineNumber; }
        }

        public void Critical(String format, params Object[] args) {
            Write(TraceEventType.Critical, null, format, args);
        }

        public void Critical(Exception exception) {
            Write(TraceEventType.Critical, exception, null, null);
        }

        public void Critical(Exception exception, String format, params Object[] args) {
            Write(TraceEventType.Critical, exception, format, args);
        }

        public void Error(String format, params Object[] args) {
            Write(TraceEventType.Error, null, format, args);
        }

        public void Error(Exception exception) {
            Write(TraceEventType.Error, exception, null, null);
        }

        public void Error(Exception exception, String format, params Object[] args) {
            Write(TraceEventType.Error, exception, format, args);
        }

        public void Warning(String format, params Object[] args) {
            Write(TraceEventType.Warning, null, format, args);
        }

        public void Warning(Exception exception) {
            Write(TraceEventType.Warning, exception, null, null);
        }

        public void Warning(Exception exception, String format, params Object[] args) {
            Write(TraceEventType.Warning, exception, format, args);
        }

        public void Information(String format, params Object[] args) {
            Write(TraceEventType.Information, null, format, args);
        }

        public void Information(Exception exception) {
            Write(TraceEventType.Information, exception, null, null);
        }

        public void Information(Exception exception, String format, params Object[] args) {
            Write(TraceEventType.Information, exception, format, args);
        }

        public void Verbose(String format, params Object[] args) {
            Write(TraceEventType.Verbose, null, format, args);
        }

        public void Verbose(Exception exception) {
            Write(TraceEventType.Verbose, exception, null, null);
        }

        public void Verbose(Exception exception, String format, params Object[] args) {
            Write(TraceEventType.Verbose, exception, format, args);
        }

        /// <summary>
        /// Starts a logical operation named after the caller (or the given name): writes a Start
        /// event, and on dispose a Stop event with the elapsed time. The operation is on
        /// <see cref="System.Diagnostics.Trace.CorrelationManager"/> while it runs.
        /// </summary>
        public IDisposable Operation([CallerMemberName] String operationName = null) {
            return new TraceOperation(this, operationName);
        }

        /// <summary>
        /// True when the source would write an event of the given type.
        /// </summary>
        public Boolean IsEnabled(TraceEventType eventType) {
            return _source.Switch.ShouldTrace(eventType);
        }

        /// <summary>
        /// Formats the text: "file(line): message", then the exception on the next line. A format
        /// without args is written as is; a format that does not match its args is written with
        /// the args appended rather than thrown.
        /// </summary>
        public static String FormatMessage(String filePath, Int32 lineNumber, Exception exception, String format, Object[] args) {
            String message = null;

            if (format != null) {
                if (args == null || args.Length == 0) {
                    message = format;
                }
                else {
                    try {
                        message = String.Format(CultureInfo.InvariantCulture, format, args);
                    }
                    catch (FormatException) {
                        message = format + " " + String.Join(", ", Array.ConvertAll(args, arg => Convert.ToString(arg, CultureInfo.InvariantCulture)));
                    }
                }
            }

            if (exception != null) {
                message = message == null ? exception.ToString() : message + Environment.NewLine + exception;
            }

            if (String.IsNullOrEmpty(filePath)) {
                return message;
            }

            // The path may come from another platform, so both separators end the folder part.
            String fileName = filePath.Substring(filePath.LastIndexOfAny(new[] { '\\', '/' }) + 1);

            return String.Format(CultureInfo.InvariantCulture, "{0}({1}): {2}", fileName, lineNumber, message);
        }

        private void Write(TraceEventType eventType, Exception exception, String format, Object[] args) {
            if (!_source.Switch.ShouldTrace(eventType)) {
                return;
            }

            _source.TraceEvent(eventType, 0, FormatMessage(_filePath, _lineNumber, exception, format, args));
        }

        /// <summary>
        /// The scope <see cref="Operation"/> returns.
        /// </summary>
        private sealed class TraceOperation : IDisposable {

            private readonly TraceInfo _trace;
            private readonly String _name;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
            private Boolean _disposed;

            internal TraceOperation(TraceInfo trace, String name) {
                _trace = trace;
                _name = name ?? String.Empty;

                System.Diagnostics.Trace.CorrelationManager.StartLogicalOperation(_name);

                if (_trace._source.Switch.ShouldTrace(TraceEventType.Start)) {
                    _trace._source.TraceEvent(TraceEventType.Start, 0, FormatMessage(_trace._filePath, _trace._lineNumber, null, "Operation '{0}' started.", new Object[] { _name }));
                }
            }

            public void Dispose() {
                if (_disposed) {
                    return;
                }

                _disposed = true;
                _stopwatch.Stop();

                if (_trace._source.Switch.ShouldTrace(TraceEventType.Stop)) {
                    _trace._source.TraceEvent(TraceEventType.Stop, 0, FormatMessage(_trace._filePath, _trace._lineNumber, null, "Operation '{0}' stopped after {1} ms.", new Object[] { _name, _stopwatch.ElapsedMilliseconds }));
                }

                System.Diagnostics.Trace.CorrelationManager.StopLogicalOperation();
            }
        }
    }
}
