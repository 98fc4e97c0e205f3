namespace MELRERO.Core.Diagnostics {
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// A trace listener writing one line per event to a log file: local time, process id, thread
    /// id, event type, source and message. Created from configuration with the file name as
    /// initializeData; a relative name is placed in the log folder of the "st/st.diagnostics"
    /// section (environment variables are expanded). The file is opened for each write and shared,
    /// so several processes may log to it.
    /// </summary>
    public class TraceListener2 : TraceListener {

        private readonly Object _lock = new Object();
        private String _filePath;

        /// <summary>Writes to "&lt;process name&gt;.log".</summary>
        public TraceListener2()
            : this(null) {
        }

        /// <summary>Writes to the given file.</summary>
        public TraceListener2(String fileName) {
            FileName = String.IsNullOrWhiteSpace(fileName) ? Process.GetCurrentProcess().ProcessName + ".log" : fileName;
        }

        /// <summary>The file name as given.</summary>
        public String FileName { get; }

        /// <summary>The full path of the log file.</summary>
        public String FilePath {
            get {
                if (_filePath == null) {
                    String fileName = Environment.ExpandEnvironmentVariables(FileName);

                    if (!Path.IsPathRooted(fileName)) {
                        fileName = Path.Combine(GetLogDirectory(), fileName);
                    }

                    _filePath = fileName;
                }

                return _filePath;
            }
        }

        /// <inheritdoc/>
        public override Boolean IsThreadSafe {
            get { return true; }
        }

        /// <inheritdoc/>
        public override void TraceEvent(TraceEventCache eventCache, String source, TraceEventType eventType, Int32 id, String message) {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, message, null, null, null)) {
                return;
            }

            WriteLine(FormatEvent(source, eventType, message));
        }

        /// <inheritdoc/>
        public override void TraceEvent(TraceEventCache eventCache, String source, TraceEventType eventType, Int32 id, String format, params Object[] args) {
            String message = args == null || args.Length == 0 ? format : String.Format(CultureInfo.InvariantCulture, format, args);

            TraceEvent(eventCache, source, eventType, id, message);
        }

        /// <inheritdoc/>
        public override void Write(String message) {
            Append(message);
        }

        /// <inheritdoc/>
        public override void WriteLine(String message) {
            Append(message + Environment.NewLine);
        }

        /// <summary>
        /// "2026-01-02 10:11:12.123 [pid:tid] Error source: message".
        /// </summary>
        protected virtual String FormatEvent(String source, TraceEventType eventType, String message) {
            return String.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}:{2}] {3} {4}: {5}",
                DateTime.Now,
                Process.GetCurrentProcess().Id,
                Thread.CurrentThread.ManagedThreadId,
                eventType,
                source,
                message);
        }

        private void Append(String text) {
            lock (_lock) {
                try {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));

                    using (var stream = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                    using (var writer = new StreamWriter(stream, new UTF8Encoding(false))) {
                        writer.Write(text);
                    }
                }
                catch (IOException) {
                    // Tracing must never break the traced code.
                }
                catch (UnauthorizedAccessException) {
                }
            }
        }

        private static String GetLogDirectory() {
            try {
                var section = ConfigurationSection();

                if (section != null) {
                    return section.LogDirectoryExpanded;
                }
            }
            catch (System.Configuration.ConfigurationErrorsException) {
            }

            return AppDomain.CurrentDomain.BaseDirectory;
        }

        private static Configuration.STDiagnosticsSection ConfigurationSection() {
            return System.Configuration.ConfigurationManager.GetSection("st/st.diagnostics") as Configuration.STDiagnosticsSection;
        }
    }
}
